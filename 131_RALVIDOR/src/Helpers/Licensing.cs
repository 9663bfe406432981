/*
 * Writes a license file of two lines, the encrypted license and then its signature, replacing any
 * existing file at the path. Any failure while opening or writing returns false instead of
 * throwing.
 */
using System.Security.Cryptography;

namespace RALVIDOR.Helpers
{
    public static class Licensing
    {
        public static bool GenerateLicenseFile(string outputFilePath, string cryptedLicense, string signature)
        {
            try
            {
                System.IO.TextWriter tw = new System.IO.StreamWriter(outputFilePath);
                tw.WriteLine(cryptedLicense);
                tw.WriteLine(signature);
                tw.Close();
                return true;
            }
            catch
            {
                return false;
            }

        }
    }
}
