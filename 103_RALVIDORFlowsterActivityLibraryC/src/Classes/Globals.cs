/*
 * Supplies key material as SecureStrings and encrypts or decrypts a whole XML document root under
 * a password-derived AES key. GetString turns the UTF-16 bytes of lsb or msb back into a
 * SecureString, which FTPService passes to Encrypt.TripleDES and Decrypt.TripleDES. The two
 * Rijndael methods derive IV and key from the token and a fixed salt with Rfc2898DeriveBytes in
 * the same order, so output from one can be read by the other only while order, salt and key size
 * stay the same. Encryption swaps the root for an EncryptedData element, and decryption expects
 * that element as the root.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Security;
using System.Runtime.InteropServices;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes
{
  internal static class Globals
  {
    /// <summary>
    /// Stored as UTF-16 bytes so GetString can rebuild the same characters.
    /// </summary>
    internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");

    internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

    /// <summary>
    /// Reinterprets each pair of bytes as one UTF-16 char; the length must be even, since an odd
    /// count makes BlockCopy run one byte past the char array, and it throws.
    /// </summary>
    internal static SecureString GetString(byte[] bytes)
    {
      //Create a Char array half the size of the byte array
      char[] chars = new char[bytes.Length / 2];

      //BlockCopy the bytes to the char array
      Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

      //Add each char to a new SecureString
      SecureString returnString = new SecureString();
      foreach (char c in chars)
        returnString.AppendChar(c);

      //Return the new SecureString
      return returnString;
    }

    public static void RijndaelSymetricKeyDecrypt(XmlDocument Doc, SecureString tokenXAML)
    {
      RijndaelManaged rijndaelCSP = new RijndaelManaged();

      Rfc2898DeriveBytes rfc2898Key = new Rfc2898DeriveBytes(SecureStringToString(tokenXAML), Encoding.UTF8.GetBytes("AnotherString"));
      // With RijndaelManaged defaults the IV takes the first 16 derived bytes and the key the next
      // 32; swapping these two lines would change both.
      rijndaelCSP.IV = rfc2898Key.GetBytes(rijndaelCSP.BlockSize / 8);
      rijndaelCSP.Key = rfc2898Key.GetBytes(rijndaelCSP.KeySize / 8);

      //Check the arguments.
      if (Doc == null)
        throw new ArgumentNullException("Doc");
      if (Doc.DocumentElement == null)
        throw new XmlException("The EncryptedData element was not found.");

      //Find the EncryptedData element in the XmlDocument.
      XmlElement encryptedElement = Doc.DocumentElement;

      //Create an EncryptedData object and populate it.
      EncryptedData ed = new EncryptedData();
      ed.LoadXml(encryptedElement);

      //Create a new EncryptedXml object.
      EncryptedXml exml = new EncryptedXml();

      //Decrypt the element.
      byte[] rgbOutput = exml.DecryptData(ed, rijndaelCSP);

      //Replace the encryptedData object with the plaintext data.
      exml.ReplaceData(encryptedElement, rgbOutput);
    }

    /// <summary>
    /// Copies into unmanaged UTF-16 memory just long enough to build the managed string, and
    /// zero-fills that memory in finally even if reading fails.
    /// </summary>
    private static string SecureStringToString(SecureString value)
    {
      IntPtr valuePtr = IntPtr.Zero;
      try
      {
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
      RijndaelManaged rijndaelCSP = new RijndaelManaged();

      Rfc2898DeriveBytes rfc2898Key = new Rfc2898DeriveBytes(SecureStringToString(tokenXAML), Encoding.UTF8.GetBytes("AnotherString"));
      rijndaelCSP.IV = rfc2898Key.GetBytes(rijndaelCSP.BlockSize / 8);
      rijndaelCSP.Key = rfc2898Key.GetBytes(rijndaelCSP.KeySize / 8);

      if (Doc == null)
        throw new ArgumentNullException("Doc");
      if (Doc.DocumentElement == null)
        throw new XmlException("The specified element was not found");

      EncryptedXml exml = new EncryptedXml();
      // false encrypts the whole root element including its tags, matching the Element type set
      // below.
      byte[] rgbOutput = exml.EncryptData(Doc.DocumentElement, rijndaelCSP, false);

      EncryptedData ed = new EncryptedData();
      ed.Type = "http://www.w3.org/2001/04/xmlenc#Element";

      string encryptionMethod = null;
      if (rijndaelCSP != null)
      {
        // The default 256-bit key size selects aes256-cbc.
        switch (rijndaelCSP.KeySize)
        {
          case 128:
            encryptionMethod = "http://www.w3.org/2001/04/xmlenc#aes128-cbc";
            break;
          case 192:
            encryptionMethod = "http://www.w3.org/2001/04/xmlenc#aes192-cbc";
            break;
          case 256:
            encryptionMethod = "http://www.w3.org/2001/04/xmlenc#aes256-cbc";
            break;
        }
      }
      else
        throw new CryptographicException("The specified algorithm is not supported for XML Encryption.");

      ed.EncryptionMethod = new EncryptionMethod(encryptionMethod);
      ed.CipherData.CipherValue = rgbOutput;

      EncryptedXml.ReplaceElement(Doc.DocumentElement, ed, false);
    }
  }

}
