namespace GaldaLor.Filer.Ic {
    using System = global::System;
    using global::System.Xml;
    using GaldaLor;
    
    /// <summary>
    /// Represents an NvramPerPortCountersInfo
    /// <para>
    /// 
    /// </para>
    /// Contains the following elements: 
    /// <para>
    /// "counter-list": Port performance counters. Optional field.
    /// </para>
    /// <para>
    /// "port-number": Port Id. Optional field.
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("nvram-per-port-counters-info")]
    public partial class  NvramPerPortCountersInfo : GaldaLor.NaSerializable {
        private GaldaLor.Filer.Ic.IcCounter[] CounterListField;
        private global::System.Nullable<long> PortNumberField;
        #region Properties
        #region CounterList
        ///<summary>
        ///Gets/Sets CounterList
        ///</summary>
        [System.Xml.Serialization.XmlArray("counter-list")]
        [System.Xml.Serialization.XmlArrayItem("ic-counter")]
        public GaldaLor.Filer.Ic.IcCounter[] CounterList  {
            // Counters use the ic-counter item type also used by
            // IcGetPerfStatsResult.IcPerfDetails, so one routine can handle both per-port and
            // overall counters.
            get {
                return this.CounterListField;
            }
            set {
                this.CounterListField = value;
            }
        }
        #endregion
        #region PortNumber
        ///<summary>
        ///Gets/Sets PortNumber
        ///</summary>
        [System.Xml.Serialization.XmlElement("port-number")]
        public System.Nullable<long> PortNumber  {
            // The port number is a nullable long. Null means no port-number value has been set.
            get {
                return this.PortNumberField;
            }
            set {
                this.PortNumberField = value;
            }
        }
        #endregion
        #endregion
    }
}
