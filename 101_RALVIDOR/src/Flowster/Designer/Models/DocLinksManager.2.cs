/*
 * Downloads a web page and extracts a list of ActivityLink name and link pairs from its navigation
 * table of contents. GetActivityLinks sends an HTTP GET and reads the body, using the response's
 * declared character set when there is one. It then parses the body as XML and follows a fixed
 * chain of elements down to the link anchors. Any exception, a non-OK status or an empty body ends
 * in an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.Models
{
    public static partial class DocLinksManager
    {
        /// <summary>
        /// Never throws: the empty catch swallows every exception, so network, decoding and parsing
        /// failures all return an empty list.
        /// </summary>
        private static List<ActivityLink> GetActivityLinks(string urlAddress)
        {
            try
            {
                HttpWebResponse response = (HttpWebResponse)((HttpWebRequest)WebRequest.Create(urlAddress)).GetResponse();
                string metadata = "";
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Stream receiveStream = response.GetResponseStream();
                    StreamReader readStream = null;
                    // With no declared charset, StreamReader falls back to its default UTF-8
                    // decoding with byte-order-mark detection.
                    if (response.CharacterSet == null)
                    {
                        readStream = new StreamReader(receiveStream);
                    }
                    else
                    {
                        readStream = new StreamReader(receiveStream, Encoding.GetEncoding(response.CharacterSet));
                    }
                    metadata = readStream.ReadToEnd();
                    response.Close();
                    readStream.Close();
                }
                else
                    return new List<ActivityLink>();

                // XElement.Parse needs well-formed XML, so HTML with unclosed tags throws and
                // yields the empty list; likewise, any step below whose FirstOrDefault or
                // LastOrDefault finds nothing returns null, and the following Elements call
                // throws.
                if (metadata != "")
                {
                    // Each filter checks only the first attribute, so a matching id or class that
                    // is not first is skipped. Names are cut before "(" or at the first space:
                    // "Assign (Activity)" gives "assign " with a trailing space, "Delay Activity"
                    // gives "delay", and "Sequence" stays "Sequence", not lowercased.
                    return XElement.Parse(metadata)
                                .Elements()
                                .LastOrDefault()
                                .Elements()
                                .FirstOrDefault()
                                .Elements()
                                .Where(a => a.FirstAttribute != null && a.FirstAttribute.Name.LocalName == "id" && a.FirstAttribute.Value == "body")
                                .Elements()
                                .Where(a => a.FirstAttribute != null && a.FirstAttribute.Name.LocalName == "id" && a.FirstAttribute.Value == "leftNav")
                                .Elements()
                                .FirstOrDefault(a => a.FirstAttribute != null && a.FirstAttribute.Name.LocalName == "id" && a.FirstAttribute.Value == "tocnav")
                                .Elements()
                                .LastOrDefault(a => a.FirstAttribute != null && a.FirstAttribute.Name.LocalName == "class" && a.FirstAttribute.Value == "tocunselected")
                                .Elements()
                                .Where(a => a.FirstAttribute != null && a.FirstAttribute.Name.LocalName == "class" && a.FirstAttribute.Value.Contains("toclevel"))
                                .Elements()
                                .Select(a => a)
                                .Select(a => new ActivityLink() { Link = a.Attribute("href").Value, Name = a.Value.IndexOf("(") >= 1 ? a.Value.Substring(0, a.Value.IndexOf("(")).ToLower() : a.Value.ToString().ToLower().IndexOf(" ") >= 1 ? a.Value.Substring(0, a.Value.IndexOf(" ")).ToLower() : a.Value.ToString() })
                                .ToList();
                }
            }
            catch { }
            return new List<ActivityLink>();
        }
    }
}
