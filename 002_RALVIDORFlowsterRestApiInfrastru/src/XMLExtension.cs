/*
 * Converts between an XElement and its string form. A null element yields an empty string. A null,
 * empty or whitespace string yields null, as does text that XElement.Parse rejects, after the
 * exception is written to the console.
 */
using System;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure
{
    public static class XMLExtension
    {
        public static string ConvertFromXMLToString(this XElement el)
        {
            if(el != null)
            {
                return el.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        public static XElement ConvertToXML(this string el)
        {
            try
            {

                if (string.IsNullOrWhiteSpace(el)) return null;
                return XElement.Parse(el); ;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            return null;
        }

    }
}
