/*
 * Keeps application-wide settings and license data, and encrypts or decrypts an XML document's
 * root element with an AES key derived from a SecureString password. Encryption replaces the root
 * with an EncryptedData element; decryption expects that element as root and restores the
 * plaintext in place, so both must use the same password.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security;
using System.Text;
using System.Xml;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using System.Windows;

namespace RALVIDOR.Flowster.Designer.Classes
{
    internal static class Globals
    {
        public static LicenseInfo License { get; internal set; }

        /// <summary>
        /// Default accent looked up by DesignerThemeManager; it must match an available accent name
        /// there, or theming throws.
        /// </summary>
        internal static string AccentName = "Green";
        internal static string EngineGuid = "";
        internal static string ExternalId = "";
        internal static string ExternalToken = "";

        #region Methods

        /// <summary>
        /// Reinterprets each byte pair as one UTF-16 char in platform byte order, so 6 bytes become
        /// 3 characters appended to the SecureString.
        /// </summary>
        internal static SecureString GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString secure = new SecureString();

            foreach (char c in chars)
                secure.AppendChar(c);

            return secure;
        }

        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        public static void RijndaelSymetricKeyDecrypt(XmlDocument Doc, SecureString tokenXAML)
        {
            RijndaelManaged Key = new RijndaelManaged();

            // The salt is fixed, so the same password always yields the same IV and key.
            Rfc2898DeriveBytes passwordDeriveBytes = new Rfc2898DeriveBytes(SecureStringToString(tokenXAML), Encoding.UTF8.GetBytes("AnotherString")); ;

            // Successive GetBytes calls continue one derived stream: the first 16 bytes (128-bit
            // block) become the IV and the next 32 (default 256-bit key) the key, so encryption
            // must request them in this same order.
            Key.IV = passwordDeriveBytes.GetBytes(Key.BlockSize / 8);

            Key.Key = passwordDeriveBytes.GetBytes(Key.KeySize / 8);

            if (Doc == null)
                throw new ArgumentNullException("Doc");

            XmlElement element = Doc.DocumentElement;

            if (element == null)
                throw new XmlException("The EncryptedData element was not found.");

            EncryptedData ed = new EncryptedData();

            ed.LoadXml(element);

            EncryptedXml exml = new EncryptedXml();

            // DecryptData uses the supplied key rather than any key information in the XML, and
            // ReplaceData swaps the root for the parsed plaintext.
            byte[] rgbOutput = exml.DecryptData(ed, Key);

            exml.ReplaceData(element, rgbOutput);
        }

        private static string SecureStringToString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                // The unmanaged copy is zeroed before being freed in finally, even if conversion
                // throws; the returned managed string stays in memory.
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }

        public static void RijndaelSymetricKeyEncrypt(XmlDocument Doc, SecureString tokenXAML)
        {
            RijndaelManaged Key = new RijndaelManaged();

            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(SecureStringToString(tokenXAML), Encoding.UTF8.GetBytes("AnotherString"));

            Key.IV = password.GetBytes(Key.BlockSize / 8);

            Key.Key = password.GetBytes(Key.KeySize / 8);

            if (Doc == null)
                throw new ArgumentNullException("Doc");

            XmlElement element = Doc.DocumentElement;

            if (element == null)
                throw new XmlException("The specified element was not found");

            EncryptedXml eXml = new EncryptedXml();

            // false encrypts the whole element, tags included, not just its content.
            byte[] rgbOutput = eXml.EncryptData(element, Key, false);

            EncryptedData ed = new EncryptedData();

            ed.Type = EncryptedXml.XmlEncElementUrl;

            // Create an EncryptionMethod element so that the
            // receiver knows which algorithm to use for decryption.
            // Determine what kind of algorithm is being used and
            // supply the appropriate URL to the EncryptionMethod element.
            string encryptionMethod = null;

            if (Key != null)
            {
                // With the default 256-bit key this picks the AES-256 identifier, which goes into
                // EncryptionMethod so a decryptor knows the algorithm.
                switch (Key.KeySize)
                {
                    case 128:
                        encryptionMethod = EncryptedXml.XmlEncAES128Url;
                        break;
                    case 192:
                        encryptionMethod = EncryptedXml.XmlEncAES192Url;
                        break;
                    case 256:
                        encryptionMethod = EncryptedXml.XmlEncAES256Url;
                        break;
                }
            }
            else
            {
                throw new CryptographicException("The specified algorithm is not supported for XML Encryption.");
            }

            ed.EncryptionMethod = new EncryptionMethod(encryptionMethod);

            // Create a CipherData element.
            ed.CipherData.CipherValue = rgbOutput;
            EncryptedXml.ReplaceElement(element, ed, false);
        }


        #endregion
    }
}
