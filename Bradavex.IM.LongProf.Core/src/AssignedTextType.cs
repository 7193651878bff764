namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Druh textu, který se právě přiřazuje k lomům; jeho název se vypisuje v chybových hlášeních.
    /// </summary>
    public enum AssignedTextType
    {
        Lom_ozn,
        RT,
        Průtok,
        Dno,
        UT,
        Poklop,
        Materiál,
        Křížení,
        Chránička,
        Povrch,
        Katastr
    }
}
