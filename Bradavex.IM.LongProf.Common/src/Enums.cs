using System;

namespace Bradavex.IM.LongProf.Common
{
    /// <summary>
    /// Stav CAD programu zjištěný před prací s výkresem.
    /// </summary>
    public enum CadState
    {
        Ready,
        NotRunning,
        MoreThenOneIsRunning,
        NotLoadDesignFiles,
        AnotherDesignFileLoaded,
        ModelReferenceIsReadOnly
    }

    /// <summary>
    /// Druh sítě: kanalizace (soubory .sxml) nebo vodovod (soubory .vxml).
    /// </summary>
    public enum ProjectType
    {
        Sewer,
        Water
    }

    /// <summary>
    /// Operace, které se při tvorbě podélných profilů načítají z výkresu.
    /// </summary>
    [Flags]
    public enum Operations
    {
        Refractions = 1,
        Terrains = 2,
        ModifTerrains = 4,
        Covers = 8,
        Elevations = 16,
        Dn = 32,
        Supplies = 64,
        Crossing = 128,
        ProtectionPipe = 256,
        Agriculture = 512,
        Cadasters = 1024,
        Connections = 2048,
        CrossingReciprocital = 4096
    }

    /// <summary>
    /// Zaokrouhlení výšek: na decimetry nebo centimetry.
    /// </summary>
    public enum Precision
    {
        OneDecimalPlace,
        TwoDecimalPlaces
    }

    /// <summary>
    /// Co se v projektu změnilo od posledního sestavení správce, stromu a seznamu profilů.
    /// </summary>
    [Flags]
    public enum ProjectChanges
    {
        None = 0,
        Situation = 1,
        DestinationFolder = 2,
        ProjectType = 4,
        Templates = 8,
        Dictionaries = 16,
        File = Situation | DestinationFolder | ProjectType
    }

    /// <summary>
    /// Chybějící nebo neplatné údaje projektu.
    /// </summary>
    [Flags]
    public enum ProjectErrors
    {
        None = 0,
        EmptySituation = 1,
        EmptyDestibationFolder = 2,
        EmptyTemplateFile = 4,
        EmptyCrossingFolder = 8,
        EmptyMaterialFolder = 16,
        EmptyAgricultureFolder = 32,
        EmptyAltTemplate = 64
    }
}
