/*
 * One shelf-environ-channel-info element: a channel name, monitor and failure flags, an address
 * map list, a list of shelf details, and a count of shelves present. None of its members use
 * Specified markers, so each is sent or skipped by its own value.
 */
using GaldaLor.Filer.Ses;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses
{
    [XmlRoot("shelf-environ-channel-info")]
    public partial class ShelfEnvironChannelInfo : NaSerializable
    {
        private string ChannelNameField;
        /// <summary>
        /// Nullable bools without markers: null is the absent case, distinct from false.
        /// </summary>
        private bool? IsChannelMonitorEnabledField;
        private bool? IsShelfChannelFailureField;
        /// <summary>
        /// Each shelf-environ-channel-address-map child becomes one entry under the
        /// shelf-environ-channel-address wrapper; null means the wrapper was absent.
        /// </summary>
        private ShelfEnvironChannelAddressMap[] ShelfEnvironChannelAddressField;
        private ShelfEnvironShelfInfo[] ShelfEnvironShelfListField;
        /// <summary>
        /// Read separately from the shelf list; nothing here ties this count to the length of
        /// ShelfEnvironShelfList.
        /// </summary>
        private int? ShelvesPresentField;
        [XmlElement("channel-name")]
        public string ChannelName
        {
            get
            {
                return ChannelNameField;
            }
            set
            {
                ChannelNameField = value;
            }
        }

        [XmlElement("is-channel-monitor-enabled")]
        public bool? IsChannelMonitorEnabled
        {
            get
            {
                return IsChannelMonitorEnabledField;
            }
            set
            {
                IsChannelMonitorEnabledField = value;
            }
        }

        [XmlElement("is-shelf-channel-failure")]
        public bool? IsShelfChannelFailure
        {
            get
            {
                return IsShelfChannelFailureField;
            }
            set
            {
                IsShelfChannelFailureField = value;
            }
        }

        /// <summary>
        /// Attribute order does not matter: XmlArray names the wrapper and XmlArrayItem names each
        /// child.
        /// </summary>
        [XmlArrayItem("shelf-environ-channel-address-map")]
        [XmlArray("shelf-environ-channel-address")]
        public ShelfEnvironChannelAddressMap[] ShelfEnvironChannelAddress
        {
            get
            {
                return ShelfEnvironChannelAddressField;
            }
            set
            {
                ShelfEnvironChannelAddressField = value;
            }
        }

        [XmlArray("shelf-environ-shelf-list")]
        [XmlArrayItem("shelf-environ-shelf-info")]
        public ShelfEnvironShelfInfo[] ShelfEnvironShelfList
        {
            get
            {
                return ShelfEnvironShelfListField;
            }
            set
            {
                ShelfEnvironShelfListField = value;
            }
        }

        [XmlElement("shelves-present")]
        public int? ShelvesPresent
        {
            get
            {
                return ShelvesPresentField;
            }
            set
            {
                ShelvesPresentField = value;
            }
        }
    }
}
