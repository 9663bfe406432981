/*
 * Request for lun-get-serial-number: the LUN path goes out as the path element and the reply is
 * read as LunGetSerialNumberResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-get-serial-number")]
    public partial class LunGetSerialNumber : NaApi<LunGetSerialNumberResult>
    {
        /// <summary>
        /// Left out of the XML when null.
        /// </summary>
        private string PathField;
        /// <summary>
        /// <para>LUN pathname.</para>
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get
            {
                return PathField;
            }
            set
            {
                PathField = value;
            }
        }
    }
}
