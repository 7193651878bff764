namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Editor upravuje a ukládá slovník, Writer vkládá vybranou položku do výkresu.
    /// </summary>
    public enum DictionaryMode
    {
        Editor,
        Writer
    }
}
