/*
 * Gives named, static read/write access to level-name strings kept in the application's
 * Settings.Default, one property per setting. Getters and setters go straight to that settings
 * object with no caching or checks, so a value set here is seen at once by every other reader of
 * the same setting. Nothing here calls Save, so whether a change outlasts the process depends on
 * code outside this class.
 */
namespace Bradavex.IM.LongProf.Core
{
    public static class Levels
    {
        public static string Trasa
        {
            get { return Properties.Settings.Default.lvTrasa; }
            set { Properties.Settings.Default.lvTrasa = value; }
        }
        /// <summary>
        /// TrasaOzn, LomOzn and PripojkyOzn are settings of their own; changing Trasa or Pripojky
        /// leaves them as they were.
        /// </summary>
        public static string TrasaOzn
        {
            get { return Properties.Settings.Default.lvTrasaOzn; }
            set { Properties.Settings.Default.lvTrasaOzn = value; }
        }
        public static string LomOzn
        {
            get { return Properties.Settings.Default.lvLomOzn; }
            set { Properties.Settings.Default.lvLomOzn = value; }
        }
        public static string RT
        {
            get { return Properties.Settings.Default.lvRT; }
            set { Properties.Settings.Default.lvRT = value; }
        }
        public static string UT
        {
            get { return Properties.Settings.Default.lvUT; }
            set { Properties.Settings.Default.lvUT = value; }
        }
        public static string Poklop
        {
            get { return Properties.Settings.Default.lvPoklop; }
            set { Properties.Settings.Default.lvPoklop = value; }
        }
        public static string Dno
        {
            get { return Properties.Settings.Default.lvDno; }
            set { Properties.Settings.Default.lvDno = value; }
        }
        public static string Krizeni
        {
            get { return Properties.Settings.Default.lvKrizeni; }
            set { Properties.Settings.Default.lvKrizeni = value; }
        }
        public static string Chranicky
        {
            get { return Properties.Settings.Default.lvChranicky; }
            set { Properties.Settings.Default.lvChranicky = value; }
        }
        public static string Pripojky
        {
            get { return Properties.Settings.Default.lvPripojky; }
            set { Properties.Settings.Default.lvPripojky = value; }
        }
        public static string PripojkyOzn
        {
            get { return Properties.Settings.Default.lvPripojkyOzn; }
            set { Properties.Settings.Default.lvPripojkyOzn = value; }
        }
        /// <summary>
        /// Dn reads and writes the lvMatProf setting; there is no setting named after Dn behind it.
        /// </summary>
        public static string Dn
        {
            get { return Properties.Settings.Default.lvMatProf; }
            set { Properties.Settings.Default.lvMatProf = value; }
        }
        public static string Prutok
        {
            get { return Properties.Settings.Default.lvPrutok; }
            set { Properties.Settings.Default.lvPrutok = value; }
        }
        public static string Povrch
        {
            get { return Properties.Settings.Default.lvPovrch; }
            set { Properties.Settings.Default.lvPovrch = value; }
        }
        public static string Katastr
        {
            get { return Properties.Settings.Default.lvKatastr; }
            set { Properties.Settings.Default.lvKatastr = value; }
        }
        /// <summary>
        /// AllLevels is stored separately; nothing here builds it from the other properties, so it
        /// can disagree with them.
        /// </summary>
        public static string AllLevels
        {
            get { return Properties.Settings.Default.lvAll; }
            set { Properties.Settings.Default.lvAll = value; }
        }

    }
}
