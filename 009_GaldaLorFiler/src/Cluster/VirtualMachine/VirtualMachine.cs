namespace GaldaLor.Filer.Cluster.VirtualMachine {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    /// Returns the instance information of the specified virtual machine.
    ///</para>
    ///</summary>
    ///
    /// <result>
    ///<para>
    ///The result element block contains child elements of<br/>
    /// <br/>
    /// VmInstanceInfo as defined by the virtual-machine-get-info API.
    ///</para>
    ///</result>
    [global::System.Xml.Serialization.XmlRootAttribute("virtual-machine-get-info")]
    public partial class VirtualMachineGetInfo : GaldaLor.NaApi<VirtualMachineGetInfoResult> {
        private GaldaLor.Filer.Cluster.VirtualMachine.VmInstanceInfo DesiredAttributesField;
        private string NodeField;
        /// <summary>
        /// VmInstanceInfo serves both as the attribute selector here and as the record returned in
        /// VirtualMachineGetInfoResult.Attributes.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.VirtualMachine.VmInstanceInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    ///Details of the virtual machine instance information.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VirtualMachineGetInfoResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.VirtualMachine.VmInstanceInfo AttributesField;
        /// <summary>
        /// The root name "results" is shared by every result type, so the class must be chosen by
        /// the request sent, not by the XML. Attributes stays null when the reply has no attributes
        /// element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Cluster.VirtualMachine.VmInstanceInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
