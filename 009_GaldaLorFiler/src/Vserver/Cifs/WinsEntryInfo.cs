/*
 * Holds one WINS server entry for XML serialization, mapping its address and connection state to
 * child elements of wins-entry-info; both stay null until set or deserialized.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    [XmlRoot("wins-entry-info")]
    public partial class WinsEntryInfo : NaSerializable
    {
        /// <summary>
        /// As strings, these fields need no Specified flag: XmlSerializer omits an element whose
        /// value is null.
        /// </summary>
        private string WinsAddressField;
        private string WinsStateField;
        /// <summary>
        /// IP address of WINS server.
        /// </summary>
        [XmlElement("wins-address")]
        public string WinsAddress
        {
            get { return WinsAddressField; }
            set { WinsAddressField = value; }
        }

        /// <summary>
        /// State of connection to server.
        /// </summary>
        [XmlElement("wins-state")]
        public string WinsState
        {
            get { return WinsStateField; }
            set { WinsStateField = value; }
        }
    }
}
