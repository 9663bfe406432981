/*
 * Reads the results of ic-get-error-stats into nine properties. Four are arrays of IcCounter, one
 * of NvramPerPortCountersInfo and one of PerLinkParametersInfo. The rest are a connection state
 * string and two nullable longs. Each array comes from a wrapper element whose children are read
 * one per entry, and an absent wrapper leaves that array null, so check before iterating. Only
 * ActiveLogicalLink has a Specified flag.
 */
using System;

namespace GaldaLor.Filer.Ic {
    using System = global::System;
    using GaldaLor.Filer.Ic;
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class IcGetErrorStatsResult : ApiResult {
	 private global::System.Nullable<long> ActiveLogicalLinkField;
	 /// <summary>
	 /// Set true when active-logical-link is read or assigned, which tells an absent element apart
	 /// from a present one. A response without the element leaves this false and ActiveLogicalLink
	 /// null.
	 /// </summary>
	 [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ActiveLogicalLinkSpecified;
	 /// <summary>
	 /// Four arrays share the ic-counter item name under different wrappers. The wrapper element
	 /// alone decides which array an entry lands in.
	 /// </summary>
	 private GaldaLor.Filer.Ic.IcCounter[] NvramHardwareErrorStatsField;
	 private GaldaLor.Filer.Ic.IcCounter[] NvramHardwarePerfStatsField;
	 private GaldaLor.Filer.Ic.NvramPerPortCountersInfo[] NvramPerPortCountersField;
	 private GaldaLor.Filer.Ic.IcCounter[] NvramSoftwareCountersField;
	 private GaldaLor.Filer.Ic.IcCounter[] PeerConnectStatsField;
	 private GaldaLor.Filer.Ic.PerLinkParametersInfo[] PerLinkParametersField;
	 private global::System.String SfoConnectionStateField;
	 private global::System.Nullable<long> SfoNicUsedField;

	 [System.Xml.Serialization.XmlElementAttribute("active-logical-link")]
        public System.Nullable<long> ActiveLogicalLink {
            get {
              return this.ActiveLogicalLinkField;
            }
            set {
              this.ActiveLogicalLinkField = value;
	      this.ActiveLogicalLinkSpecified = true;
            }
        }

	 /// <summary>
	 /// A response whose nvram-hardware-error-stats element holds two ic-counter children yields an
	 /// array of length 2 here.
	 /// </summary>
	 [System.Xml.Serialization.XmlArrayAttribute("nvram-hardware-error-stats")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("ic-counter")]
        public GaldaLor.Filer.Ic.IcCounter[] NvramHardwareErrorStats {
            get {
              return this.NvramHardwareErrorStatsField;
            }
            set {
              this.NvramHardwareErrorStatsField = value;
            }
        }

	 [System.Xml.Serialization.XmlArrayAttribute("nvram-hardware-perf-stats")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("ic-counter")]
        public GaldaLor.Filer.Ic.IcCounter[] NvramHardwarePerfStats {
            get {
              return this.NvramHardwarePerfStatsField;
            }
            set {
              this.NvramHardwarePerfStatsField = value;
            }
        }

	 /// <summary>
	 /// Items are nvram-per-port-counters-info elements, not ic-counter, so ic-counter children are
	 /// never placed in this array.
	 /// </summary>
	 [System.Xml.Serialization.XmlArrayAttribute("nvram-per-port-counters")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("nvram-per-port-counters-info")]
        public GaldaLor.Filer.Ic.NvramPerPortCountersInfo[] NvramPerPortCounters {
            get {
              return this.NvramPerPortCountersField;
            }
            set {
              this.NvramPerPortCountersField = value;
            }
        }

	 [System.Xml.Serialization.XmlArrayAttribute("nvram-software-counters")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("ic-counter")]
        public GaldaLor.Filer.Ic.IcCounter[] NvramSoftwareCounters {
            get {
              return this.NvramSoftwareCountersField;
            }
            set {
              this.NvramSoftwareCountersField = value;
            }
        }

	 [System.Xml.Serialization.XmlArrayAttribute("peer-connect-stats")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("ic-counter")]
        public GaldaLor.Filer.Ic.IcCounter[] PeerConnectStats {
            get {
              return this.PeerConnectStatsField;
            }
            set {
              this.PeerConnectStatsField = value;
            }
        }

	 /// <summary>
	 /// Each per-link-parameters-info child becomes one PerLinkParametersInfo entry.
	 /// </summary>
	 [System.Xml.Serialization.XmlArrayAttribute("per-link-parameters")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("per-link-parameters-info")]
        public GaldaLor.Filer.Ic.PerLinkParametersInfo[] PerLinkParameters {
            get {
              return this.PerLinkParametersField;
            }
            set {
              this.PerLinkParametersField = value;
            }
        }

	 /// <summary>
	 /// Read as raw text; no set of allowed states is checked here.
	 /// </summary>
	 [System.Xml.Serialization.XmlElementAttribute("sfo-connection-state")]
        public System.String SfoConnectionState {
            get {
              return this.SfoConnectionStateField;
            }
            set {
              this.SfoConnectionStateField = value;
            }
        }

	 /// <summary>
	 /// There is no Specified flag here, unlike ActiveLogicalLink. A missing sfo-nic-used leaves
	 /// the value null.
	 /// </summary>
	 [System.Xml.Serialization.XmlElementAttribute("sfo-nic-used")]
        public System.Nullable<long> SfoNicUsed {
            get {
              return this.SfoNicUsedField;
            }
            set {
              this.SfoNicUsedField = value;
            }
        }  }
}
