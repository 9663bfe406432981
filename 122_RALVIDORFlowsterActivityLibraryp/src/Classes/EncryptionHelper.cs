using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.psv7.Classes
{
    /// <summary>
    /// Decrypts the tokens of the AI configuration JSON: each value of apiKey, token and
    /// accessToken is Base64 of an XML-encrypted EncryptedValue element (Globals, msb key).
    /// A value that doesn't decrypt is kept as it is.
    /// </summary>
    public static class EncryptionHelper
    {
        public static string DecryptTokenInJson(string jsonConfig)
        {
            if (string.IsNullOrEmpty(jsonConfig))
                return jsonConfig;
            foreach (string field in new[] { "apiKey", "token", "accessToken" })
            {
                jsonConfig = new Regex("\"" + field + "\"\\s*:\\s*\"([^\"]+)\"").Replace(jsonConfig,
                    match => "\"" + field + "\": \"" + DecryptValue(match.Groups[1].Value) + "\"");
            }
            return jsonConfig;
        }

        private static string DecryptValue(string encryptedText)
        {
            try
            {
                var doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
                doc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(encryptedText)));
                if (doc.GetElementsByTagName("EncryptedData").Count > 0)
                    Decrypt.RijndaelSymetricKeyDecrypt(doc, Globals.GetString(Globals.msb));
                var values = doc.GetElementsByTagName("EncryptedValue");
                return values.Count > 0 ? values[0].InnerText : encryptedText;
            }
            catch (Exception)
            {
                return encryptedText;
            }
        }
    }
}
