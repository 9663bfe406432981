using System;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Helpers
{
    public class RijndaelHelper
    {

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

        public static void RijndaelSymetricKeyDecrypt(XmlDocument Doc, SecureString tokenXAML)
        {

            var RijndaelAlg = new RijndaelManaged();

            // Create a decryption key from a password. This method uses the Cipher Block Chaining
            // (CBC) mode for decryption. 
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(SecureStringToString(tokenXAML), Encoding.UTF8.GetBytes("AnotherString"));

            // Derive the IV and the key.
            RijndaelAlg.IV = pdb.GetBytes(RijndaelAlg.BlockSize / 8);
            RijndaelAlg.Key = pdb.GetBytes(RijndaelAlg.KeySize / 8);


            if (Doc == null)
            {
                throw new ArgumentNullException("Doc");
            }
            // The document element is the EncryptedData element.
            var encryptedElement = Doc.DocumentElement;

            if (encryptedElement == null)
            {
                throw new XmlException("The EncryptedData element was not found.");
            }

            // Create an EncryptedData object and populate it.
            var edElement = new System.Security.Cryptography.Xml.EncryptedData();
            edElement.LoadXml(encryptedElement);

            // Create a new EncryptedXml object.
            var exml = new System.Security.Cryptography.Xml.EncryptedXml();

            // Decrypt the element using the symmetric key.
            var rgbOutput = exml.DecryptData(edElement, RijndaelAlg);

            // Replace the encryptedData element with the plaintext XML element.
            exml.ReplaceData(encryptedElement, rgbOutput);
        }
    }
}
