using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cf
{
    using System = global::System;
    [XmlRootAttribute("options-related-info-modify")]
    public partial class OptionsRelatedInfoModify : NaSerializable
    {
        private global::System.Nullable<bool> AutoGivebackEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoGivebackEnabledSpecified;
        private global::System.Nullable<bool> FailoverEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FailoverEnabledSpecified;
        private string HaModeField;
        private string NodeField;
        private AdvancedOptionsModify SfoAdvancedOptionsInfoModifyField;
        private GivebackOptionsModify SfoGivebackOptionsInfoModifyField;
        private TakeoverOptionsModify SfoTakeoverOptionsInfoModifyField;

        #region Properties

        /// <summary>
        /// When automatic giveback is enabled
        /// for all HA pairs in the cluster,
        /// automatic giveback (auto-giveback-enabled)
        /// is enabled for individual nodes.
        /// </summary>
        [XmlElementAttribute("auto-giveback-enabled")]
        public System.Nullable<bool> AutoGivebackEnabled {
            get { return AutoGivebackEnabledField; }
            // Assigning any value, null included, marks auto-giveback-enabled to be written.
            set { AutoGivebackEnabledField = value; AutoGivebackEnabledSpecified = true; }
        }
        
        /// <summary>
        /// When enabled, storage failover (SFO) is
        /// triggered on a node when a takeover
        /// scenario is determined. SFO is
        /// enabled
        /// on a node, when the node is
        /// part of an HA pair and in a
        /// Data ONTAP cluster.
        /// </summary>
        [XmlElementAttribute("failover-enabled")]
        public System.Nullable<bool> FailoverEnabled {
            get { return FailoverEnabledField; }
            // Same rule as above: any assignment marks failover-enabled for output. A null here is
            // not the same as false.
            set { FailoverEnabledField = value; FailoverEnabledSpecified = true; }
        }
        
        /// <summary>
        /// High availability mode for the local
        /// HA pair. The possible values for
        /// ha-mode
        /// are "non-CFO,
        /// CFO,
        /// SFO, and
        /// SFO_GIVEBACK.
        /// </summary>
        [XmlElementAttribute("ha-mode")]
        public string HaMode {
            // ha-mode is sent exactly as given. The values listed above are not checked on this
            // side.
            get { return HaModeField; }
            set { HaModeField = value; }
        }
        
        /// <summary>
        /// Null leaves the node element out.
        /// </summary>
        [XmlElementAttribute("node")]
        public string Node {
            get { return NodeField; }
            set { NodeField = value; }
        }
        
        /// <summary>
        /// Nested option objects have no Specified flag. A null reference omits the whole element,
        /// and a non-null instance is written with whatever it holds.
        /// </summary>
        [XmlElementAttribute("sfo-advanced-options-info-modify")]
        public AdvancedOptionsModify SfoAdvancedOptionsInfoModify {
            get { return SfoAdvancedOptionsInfoModifyField; }
            set { SfoAdvancedOptionsInfoModifyField = value; }
        }
        
        /// <summary>
        /// Advanced giveback production options
        /// related to an node in an HA pair.
        /// </summary>
        [XmlElementAttribute("sfo-giveback-options-info-modify")]
        public GivebackOptionsModify SfoGivebackOptionsInfoModify {
            get { return SfoGivebackOptionsInfoModifyField; }
            set { SfoGivebackOptionsInfoModifyField = value; }
        }
        
        /// <summary>
        /// Advanced takeover production options
        /// related to an node in an HA pair.
        /// </summary>
        [XmlElementAttribute("sfo-takeover-options-info-modify")]
        public TakeoverOptionsModify SfoTakeoverOptionsInfoModify {
            get { return SfoTakeoverOptionsInfoModifyField; }
            set { SfoTakeoverOptionsInfoModifyField = value; }
        }

        #endregion
    }
}
