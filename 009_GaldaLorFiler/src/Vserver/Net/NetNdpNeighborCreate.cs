using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Net {
    /// <summary>
    /// Create Neighbor to the IP6 neighbor cache leaving the state in
    /// permanent mode.  On successful invocation, the discard flag will
    /// always be clear even if there is an existing neighbor cache entry
    /// that was marked discard.
    ///
    /// Difference between create and set: create will always clear the
    /// discard state on success.  Create will fail on destination mismatch,
    /// attributes mismatch, or state mismatch (permanent vs. temp).
    /// Setting neighbor attributes requires discard to be clear.
    /// </summary>
    [XmlRootAttribute("net-ndp-neighbor-create")]
    public partial class NetNdpNeighborCreate : NaApi<NetNdpNeighborCreateResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        // Mac-address of target
        private string MacAddressField;
        /// <summary>
        /// Create fails if an entry already exists with different attributes or state. It never
        /// overwrites one.
        /// </summary>
        [XmlElementAttribute("mac-address")]
        public string MacAddress {
            get {
                return MacAddressField;
            }
            set {
                MacAddressField = value;
            }
        }

        // Network address of destination.
private string NeighborAddressField;
        /// <summary>
        /// Written as the address itself, not as a name.
        /// </summary>
        [XmlElementAttribute("neighbor-address")]
        public string NeighborAddress {
            get {
                return NeighborAddressField;
            }
            set {
                NeighborAddressField = value;
            }
        }

        // Return the neighbor-info record.
        // Default: false
        private Nullable<bool> ReturnRecordField;
        /// <summary>
        /// With the default false, no record is returned. Assigning, even false, flags
        /// ReturnRecordSpecified, so the element is sent explicitly.
        /// </summary>
        [XmlElementAttribute("return-record")]
        public Nullable<bool> ReturnRecord {
            get {
                return ReturnRecordField;
            }
            set {
                ReturnRecordField = value;
                ReturnRecordSpecified = true;
            }
        }
    }
}
