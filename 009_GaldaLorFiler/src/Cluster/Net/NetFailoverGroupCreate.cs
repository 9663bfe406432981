namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;result&gt;
    ///    &lt;failover-group&gt;Name of the failover group in which an interface
    /// is allowed to fail over.&lt;/failover-group&gt;
    ///    &lt;targets&gt;
    ///      &lt;net-qualified-port-name&gt;Network port in node. This is component in
    /// the form of node:port.&lt;/net-qualified-port-name&gt;
    ///      &lt;net-qualified-port-name&gt;Network port in node. This is component in
    /// the form of node:port.&lt;/net-qualified-port-name&gt;
    ///    &lt;/targets&gt;
    ///    &lt;vserver&gt;Name of the Vserver of the failover
    /// group.&lt;/vserver&gt;
    ///  &lt;/result&gt;
    ///&lt;/results&gt;
    ///
    /// Esta API crea un grupo de failover basado en los argumentos proporcionados. Grupo de failover que especifica los
    /// puertos de destino en los que se permiten realizar el failover de las interfaces de red. Las interfaces de red sólo
    /// pueden hacer failover a los puertos que hayan sido añadidos a este grupo. Los puertos pueden especificarse utilizando
    /// el argumento 'targets'.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("net-failover-group-create")]
    public partial class NetFailoverGroupCreate : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetFailoverGroupCreateResult> {
        private string FailoverGroupField;
        private global::System.Nullable<bool> ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string[] TargetsField;
        private string VserverField;
        
        /// <summary>
        /// Failover group name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("failover-group")]
        public string FailoverGroup {
            // The result echoes the group name together with its Vserver, so read the two as a
            // pair.
            get {
                return this.FailoverGroupField;
            }
            set {
                this.FailoverGroupField = value;
            }
        }
        
        /// <summary>
        /// Return the newly created failover group configuration
        /// if true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("return-record")]
        public System.Nullable<bool> ReturnRecord {
            // Only when this is true does the result carry the created group. Otherwise
            // NetFailoverGroupCreateResult.Result stays null.
            get {
                return this.ReturnRecordField;
            }
            set {
                this.ReturnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }
        
        /// <summary>
        /// List of the network ports to be added to the failover
        /// group. Each port entry is expressed in
        /// node:port format.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("targets")]
        [System.Xml.Serialization.XmlArrayItemAttribute("net-qualified-port-name")]
        public string[] Targets {
            // Interfaces may fail over only to ports listed here. Each entry is node:port, e.g.
            // "node1:e0c". Each is written as its own net-qualified-port-name element.
            get {
                return this.TargetsField;
            }
            set {
                this.TargetsField = value;
            }
        }
        
        /// <summary>
        /// Vserver that this failover group is being added to.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            // The Vserver that owns the group. The same group name under another Vserver refers to
            // a different group.
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    
    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;result&gt;
    ///    &lt;failover-group&gt;Name of the failover group in which an interface
    /// is allowed to fail over.&lt;/failover-group&gt;
    ///    &lt;targets&gt;
    ///      &lt;net-qualified-port-name&gt;Network port in node. This is component in
    /// the form of node:port.&lt;/net-qualified-port-name&gt;
    ///      &lt;net-qualified-port-name&gt;Network port in node. This is component in
    /// the form of node:port.&lt;/net-qualified-port-name&gt;
    ///    &lt;/targets&gt;
    ///    &lt;vserver&gt;Name of the Vserver of the failover
    /// group.&lt;/vserver&gt;
    ///  &lt;/result&gt;
    ///&lt;/results&gt;
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetFailoverGroupCreateResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Net.NetFailoverGroupInfo ResultField;
        
        /// <summary>
        /// Information about a failover group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("result")]
        public GaldaLor.Filer.Cluster.Net.NetFailoverGroupInfo Result {
            // Populated only when ReturnRecord was true. It holds the group name, targets and
            // Vserver as the server recorded them.
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
