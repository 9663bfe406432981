/*
 * Groups four lists of address-info entries under connected, favored, other and preferred address
 * elements. Each list is serialized as its own wrapper element holding address-info items.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cifs
{
    [XmlRoot("connection-info")]
    public partial class ConnectionInfo : NaSerializable
    {
        /// <summary>
        /// An absent wrapper element leaves the array null rather than empty, so readers must check
        /// for null.
        /// </summary>
        private AddressInfo[] ConnectedAddressField;
        private AddressInfo[] FavoredAddressField;
        private AddressInfo[] OtherAddressField;
        private AddressInfo[] PreferredAddressField;
        /// <summary>
        /// XmlArray names the wrapper element and XmlArrayItem names each child. The order of the
        /// two attributes makes no difference, as the other three properties show.
        /// </summary>
        [XmlArray("connected-address")]
        [XmlArrayItemAttribute("address-info")]
        public AddressInfo[] ConnectedAddress
        {
            get { return this.ConnectedAddressField; }
            set { this.ConnectedAddressField = value; }
        }

        [XmlArrayItem("address-info")]
        [XmlArray("favored-address")]
        public AddressInfo[] FavoredAddress
        {
            get { return this.FavoredAddressField; }
            set { this.FavoredAddressField = value; }
        }

        [XmlArrayItem("address-info")]
        [XmlArray("other-address")]
        public AddressInfo[] OtherAddress
        {
            get { return this.OtherAddressField; }
            set { this.OtherAddressField = value; }
        }

        [XmlArrayItem("address-info")]
        [XmlArray("preferred-address")]
        public AddressInfo[] PreferredAddress
        {
            get { return this.PreferredAddressField; }
            set { this.PreferredAddressField = value; }
        }
    }
}
