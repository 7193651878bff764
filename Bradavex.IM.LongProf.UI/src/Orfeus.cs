using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Bradavex.IM.LongProf.UI
{
    public class Orfeus
    {
        /// <summary>
        /// Decrypts Base64 text with Rijndael, taking key and IV from resources, and reads the
        /// plaintext as UTF-16.
        /// </summary>
        public static string Decrypt(string encryptedData)
        {
            // Create a new instance of the Rijndael object.
            Rijndael RijndaelAlg = Rijndael.Create();

            // Create a decryptor to perform the stream transform.
            RijndaelAlg.Key = StringToByteArray(Properties.Resources.EnDeK);
            RijndaelAlg.IV = StringToByteArray(Properties.Resources.EnDeIV);

            // Invalid Base64 throws here; LicenseManager.Initialize catches every exception.
            byte[] bEncryptedMessage = Convert.FromBase64String(encryptedData);

            // Create the streams used for decryption.            
            MemoryStream msDecrypt = new MemoryStream(bEncryptedMessage);
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, RijndaelAlg.CreateDecryptor(), CryptoStreamMode.Read);

            // Read the decrypted bytes from the decrypting stream and place them in a string.
            byte[] bDecryptedMessage = new byte[bEncryptedMessage.Length];
            csDecrypt.Read(bDecryptedMessage, 0, bEncryptedMessage.Length);

            // Clean up.
            csDecrypt.Close();
            msDecrypt.Close();

            UnicodeEncoding byteConverter = new UnicodeEncoding();

            return byteConverter.GetString(bDecryptedMessage).Replace("\0", "");
        }

        /// <summary>
        /// Parses space-separated decimal bytes, e.g. "1 2 3" gives {1, 2, 3}; a token outside
        /// 0..255 throws.
        /// </summary>
        private static byte[] StringToByteArray(String str)
        {
            string[] sarr = str.Split(' ');
            byte[] barr = new byte[sarr.Length];
            for (int i = 0; i < sarr.Length; i++)
            {
                barr[i] = byte.Parse(sarr[i]);
            }
            return barr;
        }
    }
}
