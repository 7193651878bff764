using DeviceId;
using System;
using System.Net.Http;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Dotaz na licenční server a identifikace počítače.
    /// </summary>
    static partial class LicenseManager
    {
        /// <summary>
        /// Licenční server (adresa v nastavení LicenceServer).
        /// </summary>
        static class Server
        {
            /// <summary>
            /// Vrátí odpověď serveru pro dané zařízení; odmítnutí serveru je výjimka.
            /// </summary>
            public static string Get(string deviceId)
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = client.GetAsync(Properties.Settings.Default.LicenceServer + Uri.EscapeDataString(deviceId)).Result;
                    response.EnsureSuccessStatusCode();
                    return response.Content.ReadAsStringAsync().Result;
                }
            }
        }

        /// <summary>
        /// Identifikace počítače z multiplatformních údajů (jméno počítače, uživatel, verze OS).
        /// </summary>
        static string GetDeviceId()
        {
            return new DeviceIdBuilder()
                .AddMachineName()
                .AddUserName()
                .AddOsVersion()
                .ToString();
        }
    }
}
