/*
 * Encrypts an XAML document that contains an Activity element and returns it as XML text. Any
 * failure is logged against the HTTP context, and an empty string is returned.
 */
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Http;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Web.Helper
{
    /// <summary>
    /// Class EncryptXAMLSource.
    /// </summary>
    public static class EncryptXAMLSource
    {
        /// <summary>
        /// Encrypts the source.
        /// </summary>
        /// <param name="xamlSource">The xaml source.</param>
        /// <param name="context">The context.</param>
        /// <returns>Task&lt;System.String&gt;.</returns>
        public static async Task<string> EncryptSource(this string xamlSource, HttpContext context)
        {
            // Parse errors, including a null xamlSource, end in the catch and fall through to the
            // empty-string return.
            try
            {
                // Whitespace is kept so the output keeps the input's layout. A null XmlResolver
                // stops external resources from being fetched during loading.
                XmlDocument xmlDoc = new XmlDocument() { PreserveWhitespace = true, XmlResolver = null };
                xmlDoc.LoadXml(xamlSource.ToString());
                if ((xmlDoc.GetElementsByTagName("Activity")[0]) != null && (xmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity"))
                {
                    // The key string comes from Globals.GetString(Globals.msb). xmlDoc is read
                    // again after this call, so the returned text shows whatever this call left in
                    // it.
                    Encrypt.RijndaelSymetricKeyEncrypt(xmlDoc, Globals.GetString(Globals.msb));
                }
                // Without an Activity element nothing is encrypted, and the source is still
                // returned after passing through XElement.
                XElement encryptedSource = XElement.Load(new XmlNodeReader(xmlDoc));
                return encryptedSource?.ToString();
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(context);
            }

            return string.Empty;
        }
    }
}
