/*
 * At startup, sends a device id to a server and derives a static licence state from the reply. A
 * literal "null" reply means a trial whose expiry comes from an encrypted resource decrypted by
 * Orfeus. Any other reply is parsed as LicInfo for expiry, firm and name. Any exception shows an
 * error and ends the process. Initialize must run before the properties are read.
 */
using DeviceId;
using System;
using System.Net.Http;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.UI.Licence;
using Bradavex.IM.LongProf.UI.Properties;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Provádí online validaci licence.
    /// </summary>
    static partial class LicenseManager
    {
        /// <summary>
        /// Until Initialize assigns it, this holds the enum default, Trial.
        /// </summary>
        static LicenseType license;

        /// <summary>
        /// First holds the raw yyyy-MM-dd text from the JSON, then the "dd. MM. yyyy" display form.
        /// </summary>
        static string expDate;
        static string name;
        static string firm;

        public static void Initialize()
        {
            try
            {
                // Server vrátí json s poli expDate(datum expirace), firm(název firmy), name(jméno)
                // pokud je null, licence je zkušební, nelze získat username ani nic jiného

                // parametr slouží k identifikaci na serveru
                string json = Server.Get(GetDeviceId());

                // jde o testovací verzi?
                string expFmt = "yyyy-MM-dd";
                System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
                DateTime expDat;
                if (json == "null")
                {
                    expDat = DateTime.ParseExact(Orfeus.Decrypt(Properties.Resources.ExpDate), expFmt, invariantCulture);
                    // The trial stays Trial through its expiry day and becomes Temporary from the
                    // next day on.
                    license = expDat >= DateTime.Today ? LicenseType.Trial : LicenseType.Temporary;
                }
                else
                {
                    GetLicInfo(json);   // získá se expDate, firm, name
                    expDat = DateTime.ParseExact(expDate, expFmt, invariantCulture);
                    // A server licence is still Full on its expiry day and becomes Expired from
                    // the next day on.
                    license = expDat < DateTime.Today ? LicenseType.Expired : LicenseType.Full;
                }
                expDate = expDat.ToString("dd. MM. yyyy");
            }
            catch
            {
                MessageBox.Show(Properties.Resources.LicenceCheckErrorMsg, Bradavex.IM.LongProf.Common.CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Ends the process with exit code 0 after the message is closed.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// A field missing from the JSON stays null; the ParseExact that follows then throws, and
        /// Initialize catches that.
        /// </summary>
        private static void GetLicInfo(string json)
        {
            LicInfo li = Newtonsoft.Json.JsonConvert.DeserializeObject<LicInfo>(json);
            expDate = li.expDate;
            firm = li.firm;
            name = li.name;
        }
        
        /// <summary>
        /// Ok is true only for Trial and Full; Temporary, Expired, NotFound and Autorization are
        /// all treated as not valid.
        /// </summary>
        public static LicenseType License { get { return license; } }

        public static string ExpDate { get { return expDate; } }
        
        /// <summary>
        /// Je licence v pořádku?
        /// </summary>
        public static bool Ok { get { return license == LicenseType.Trial || license == LicenseType.Full; } }
        
        public static string Name { get { return name; } }

        public static string Firm { get { return firm; } }
    }
}
