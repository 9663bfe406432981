using System;
using System.Text; 
using System.Net;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using log4net;

namespace GaldaLor
{
    /// <summary>
    /// Represents a Response to the NaXmlAPI query request.
    /// </summary>
    public class NaResponse : XmlDocument
    {
        private HttpWebResponse Response;
        private string ResponseString;
        private XmlReader xmlReader;
        private UTF8Encoding encoding = new UTF8Encoding();
        
        /// <summary>
        /// Construct. the response from the given response stream.
        /// </summary>
        /// <param name="response">the HttpWebResponse from the server</param>
      
        public NaResponse(HttpWebResponse response)
        {            
            // Reads the whole body at once. A leading XML declaration, DOCTYPE and opening
            // galdalor tag are dropped when they appear on the expected lines; any other first
            // lines are kept as they are.
            Response = response;         
            Stream responseStream = response.GetResponseStream();
            StreamReader srReader = new StreamReader(responseStream);
            StringBuilder sb = new StringBuilder();            
            string responseLine = null;
            string xmlLine = null;
                        
            responseLine = srReader.ReadLine();

            if (responseLine.StartsWith("<?xml"))
            {
                // <?xml>
                xmlLine = responseLine;
                // <!DOCTYPE galdalor>
                // <galdalor>
                responseLine = srReader.ReadLine();
                // A one-line reply must hold both the DOCTYPE and the root tag, or NaException is
                // thrown. Only text after the root tag's '>' is kept, so root attributes are lost.
                if (responseLine == null)
                {
                    responseLine = xmlLine;
                    int doctypeIdx = responseLine.IndexOf("<!DOCTYPE galdalor");
                    int galdalorIdx = responseLine.IndexOf("<galdalor");
                    if (doctypeIdx < 0)
                    {
                        throw new NaException("No <!DOCTYPE galdalor tag in reply.");
                    }   
                    if (galdalorIdx < 0)
                    {
                        throw new NaException("No <galdalor> tag in reply.");
                    }                
                    int gt = responseLine.IndexOf('>', galdalorIdx);                    
                    responseLine = responseLine.Substring(gt + 1);                
               }
               else if  (responseLine.StartsWith("<!DOCTYPE galdalor"))
               {
                    responseLine = srReader.ReadLine();
                    // If the line after the DOCTYPE is not the root tag, it is kept unchanged.
                    if (responseLine.StartsWith("<galdalor"))
                    {                       
                        int gt = responseLine.IndexOf('>');
                        responseLine = responseLine.Substring(gt +1);
                    }
               }
            }

            // ReadLine dropped the line break, so the remaining text is appended directly after
            // this line.
            sb.Append(responseLine);
            const int CHUNK_SIZE = 1024;
            char[] charBuff = new char[CHUNK_SIZE];
            int ct;
            while (true)
            {
                // Read returns 0 only at end of stream; getting fewer than 1024 characters does
                // not mean the end.
                ct = srReader.Read(charBuff, 0, CHUNK_SIZE);
                if (ct == 0)
                {
                    break;
                }
                sb.Append(charBuff, 0, ct);
            }
            
            string resp = sb.ToString();
            int last = resp.LastIndexOf("</galdalor>");
            // A closing tag found at index 0 is not cut.
            if (last > 0)
            {
                resp = resp.Substring(0, last);                
            }

            StringReader reader = new StringReader(resp);
            this.xmlReader = XmlReader.Create(reader);
            // ResponseString keeps the closing root tag; parseResponse(Type) cuts it again.
            this.ResponseString = sb.ToString();            
        }
        
        /// <summary>
        /// A method to parse the response xml and set into the given xml document object.
        /// </summary>
        /// <param name="document">The XmlDocument object to be set</param>
        public void parseResponse(XmlDocument document)
        {            
            // Loads ResponseString as it stands, which parseResponse(Type) may already have
            // rewritten.
            document.LoadXml(this.ResponseString); 
        }
        
        /// <summary>
        /// A method to parse the response xml and return output in the given type.
        /// </summary>
        /// <param name="t">Output type</param>
        /// <returns></returns>
        public object parseResponse(Type t)
        {
            XmlSerializer serializer = new XmlSerializer(t);

            //Check if result is available, if not throw exception
            int results = ResponseString.IndexOf("<results");

            if (results < 0)
            {
                throw new NaException("No <results> tag in reply.");
            }

            //Format XML Response from DFM dashed name format to proper serializable formats
            PropertyInfo[] properties = t.GetProperties();
            
            foreach (PropertyInfo property in properties)
            {
                Type propertyType = property.PropertyType;
                string typeName = propertyType.Name;
                string propName = property.Name;
                // Undoes the wrapping added by NaServer.send. For a property of class type
                // VolumeAttributes, "<volume-attributes>", its closing tag and
                // "<volume-attributes/>" are removed everywhere, leaving the children directly
                // under the property element.
                if (!(propertyType.IsArray) && propertyType.IsClass && !typeName.Equals(propName) && !typeName.Equals("String"))
                {
                    typeName = UpperCamelCaseToDashedName(typeName);
                    string toBeReplaced = "<" + typeName + ">";
                    // ResponseString is overwritten, so ToString and later calls see the stripped
                    // text.
                    ResponseString = ResponseString.Replace(toBeReplaced, "");
                    toBeReplaced = "</" + typeName + ">";
                    ResponseString = ResponseString.Replace(toBeReplaced, "");
                    toBeReplaced = "<" + typeName + "/>";
                    ResponseString = ResponseString.Replace(toBeReplaced, "");
                }
            }

            int last = ResponseString.LastIndexOf("</galdalor>");
            if (last > 0)
            {                
                ResponseString = ResponseString.Substring(0, last);                                
            }
            
            StringReader reader = new StringReader(ResponseString.ToString());                       
            this.xmlReader = XmlReader.Create(reader);                             
            return serializer.Deserialize(xmlReader);
        }

        /// <summary>
        /// Must stay identical to the copy in NaServer.
        /// </summary>
        private string UpperCamelCaseToDashedName(String upperCamelCaseString)
        {
            for (int i = 1; i < upperCamelCaseString.Length; i++)
            {
                char x = upperCamelCaseString[i];
                if (x >= 65 && x <= 90)
                {
                    upperCamelCaseString = upperCamelCaseString.Remove(i, 1);
                    string y = x.ToString();
                    y = y.ToLower();
                    upperCamelCaseString = upperCamelCaseString.Insert(i, y);
                    upperCamelCaseString = upperCamelCaseString.Insert(i++, "-");
                }
            }
            upperCamelCaseString = upperCamelCaseString.ToLower();
            return upperCamelCaseString;
        }

        /// <summary>
        /// A method to return the response xml formatted in string.
        /// </summary>
        /// <returns>Response</returns>
        public override string ToString()
        {
            return this.ResponseString;
        }
    }
}
