namespace Bradavex.IM.LongProf.Common
{
    /// <summary>
    /// Údaje společné všem částem programu: název a verze aplikace.
    /// </summary>
    public static class CommonData
    {
        public static string AppName
        {
            get { return "AgM Podélné profily"; }
        }

        public static string AppVersion
        {
            get { return typeof(CommonData).Assembly.GetName().Version.ToString(); }
        }
    }
}
