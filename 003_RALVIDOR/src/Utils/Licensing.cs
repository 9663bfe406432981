/*
 * Licensing writes and reads license files that hold two lines: the encrypted license text, then
 * its Base64 signature. Both readers verify the signature against the given certificate with
 * Signature.Verify before decrypting with Decrypt.TripleDES and the token. They report a bad
 * signature differently: the file reader returns null, while the string reader throws
 * BadImageFormatException.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using RALVIDOR.Base;
using RALVIDOR.Utils.Cryptography;

namespace RALVIDOR.Utils
{
    public static class Licensing
    {
        /// <summary>
        /// Any existing file at the path is overwritten. Any write failure returns false rather
        /// than throwing.
        /// </summary>
        public static bool generateLicenseFile(string outputFilePath, string cryptedLicense, string signature)
        {
            try
            {
                // The line order, encrypted text first and signature second, must match what the
                // two readers expect.
                StreamWriter file = new StreamWriter(outputFilePath);
                file.WriteLine(cryptedLicense);
                file.WriteLine(signature);
                file.Close();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public static string getLicenseFromFile(string PathToLicenseFile, X509Certificate2 x509_2, SecureString token)
        {
            //license plain data
            string licenseBody = string.Empty;
            try
            {
                // Only the first two lines are read; anything after them is ignored.
                FileStream f = new FileStream(PathToLicenseFile.ToString(), FileMode.Open, FileAccess.Read);
                StreamReader tmp = new StreamReader(f);
                string crypted = tmp.ReadLine();
                string signature = tmp.ReadLine();
                tmp.Close();
                f.Close();




                //Verify Sing
                if (Signature.Verify(crypted, Convert.FromBase64String(signature), x509_2).Equals(false))
                {
                    // A failed signature check gives null without attempting decryption.
                    licenseBody = null;
                }
                else
                {
                    licenseBody = Decrypt.TripleDES(crypted, token);
                }

            }
            catch (Exception exMessage)
            {
                // Missing files, short files and bad Base64 all end here as null.
                licenseBody = null;
            }
            return licenseBody;
        }

        public static string getLicenseFromString(string licenseBody, X509Certificate2 x509_2, SecureString token)
        {
            string licenseContent = string.Empty;
            try
            {
                // Lines are split on '\n' only. Fewer than two parts throws
                // IndexOutOfRangeException, which the general catch turns into null.
                string[] arrayText = licenseBody.Split('\n');
                string crypted = arrayText[0];
                string signature = arrayText[1];

                //Verify Sing
                if (Signature.Verify(crypted, Convert.FromBase64String(signature), x509_2).Equals(false))
                {
                    licenseContent = null;
                    // A signature failure is the one error the caller sees as an exception; the
                    // catch below rethrows it.
                    throw new BadImageFormatException("Signature failed");
                }

                licenseContent = Decrypt.TripleDES(crypted, token);


            }
            catch(BadImageFormatException)
            {
                throw;
            }
            catch (Exception exMessage)
            {
                // Every other failure, such as bad Base64 or a decryption error, returns null.
                licenseContent = null;
            }
            return licenseContent;
        }
    }
}
