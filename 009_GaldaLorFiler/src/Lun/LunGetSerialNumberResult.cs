/*
 * Reply of lun-get-serial-number, holding the serial-number element of the results as a plain
 * string.
 */
using GaldaLor.Filer.Lun;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("results")]
    public partial class LunGetSerialNumberResult : ApiResult
    {
        /// <summary>
        /// Stays null if serial-number is absent; no format is checked.
        /// </summary>
        private string SerialNumberField;
        /// <summary>
        /// <para>LUN serial number.</para>
        ///
        /// </summary>
        [XmlElement("serial-number")]
        public string SerialNumber
        {
            get
            {
                return SerialNumberField;
            }
            set
            {
                SerialNumberField = value;
            }
        }
    }
}
