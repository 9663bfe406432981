// Decrypts the token fields of the AI configuration JSON kept in the common designer settings.
using System;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes
{
    public static class EncryptionHelper
    {
        public static string Decrypt(string encryptedText)
        {
            if (string.IsNullOrEmpty(encryptedText)) return encryptedText;
            
            try
            {
                // Try to decode as Base64 first, if that fails assume it's already XML
                string xmlText;
                try
                {
                    byte[] encryptedBytes = Convert.FromBase64String(encryptedText);
                    xmlText = Encoding.UTF8.GetString(encryptedBytes);
                }
                catch
                {
                    // Not Base64, assume it's already XML
                    xmlText = encryptedText;
                }
                
                var doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
                doc.LoadXml(xmlText);
                
                if (doc.GetElementsByTagName("EncryptedData").Count > 0)
                {
                    Globals.RijndaelSymetricKeyDecrypt(doc, Globals.GetString(Globals.msb));
                }
                
                var xnList = doc.GetElementsByTagName("EncryptedValue");
                if (xnList.Count > 0)
                    return xnList[0].InnerText;
                    
                return encryptedText; // Return as-is if no EncryptedValue found
            }
            catch
            {
                return encryptedText; // Return original if decryption fails
            }
        }
        
        public static string DecryptTokenInJson(string jsonConfig)
        {
            if (string.IsNullOrEmpty(jsonConfig)) return jsonConfig;
            
            try
            {
                // Only decrypt tokens/passwords in the JSON, leaving other data intact
                return DecryptJsonField(DecryptJsonField(DecryptJsonField(jsonConfig, "apiKey"), "token"), "accessToken");
            }
            catch
            {
                return jsonConfig; // Return original if decryption fails
            }
        }
        
        private static string DecryptJsonField(string json, string fieldName)
        {
            var regex = new System.Text.RegularExpressions.Regex($@"""{fieldName}""\s*:\s*""([^""]+)""");
            return regex.Replace(json, match =>
            {
                var value = match.Groups[1].Value;
                var decrypted = Decrypt(value);
                return $@"""{fieldName}"": ""{decrypted}""";
            });
        }
    }

    internal static class Globals
    {
        internal readonly static byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
        internal readonly static byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        internal static SecureString GetString(byte[] bytes)
        {
            var chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
           
            var ss = new SecureString();
            foreach (var c in chars) ss.AppendChar(c);
            
            return ss;
        }

        public static void RijndaelSymetricKeyDecrypt(XmlDocument Doc, SecureString tokenXAML)
        {
            var m_Rijndael = new RijndaelManaged();

            // Init the Symmetric Algorithm
            var key = new Rfc2898DeriveBytes(SecureStringToString(tokenXAML), Encoding.UTF8.GetBytes("REPLACE_WITH_SALT"));
            m_Rijndael.IV = key.GetBytes(m_Rijndael.BlockSize / 8);
            m_Rijndael.Key = key.GetBytes(m_Rijndael.KeySize / 8);

            if (Doc == null)
                throw new ArgumentNullException(nameof(Doc));
            var elementToDecrypt = Doc.DocumentElement;
            if (elementToDecrypt == null)
                throw new XmlException("The EncryptedData element was not found.");

            var edElement = new EncryptedData();
            edElement.LoadXml(elementToDecrypt);
            var exml = new EncryptedXml();
            var rgbOutput = exml.DecryptData(edElement, m_Rijndael);
            exml.ReplaceData(elementToDecrypt, rgbOutput);
        }

        private static string SecureStringToString(SecureString value)
        {
            var valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(value);
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }
    }
}
