namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Výstup zápisu: soubory podélných profilů, tabulka větví (XLS) nebo soubor CSV.
    /// </summary>
    public enum Output
    {
        LongProfs,
        BranchTable,
        CsvFile
    }
}
