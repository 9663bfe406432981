namespace GaldaLor.Filer.Vserver.Igroup {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Create a new initiator group.
    ///</summary>
    [XmlRoot("igroup-create")]
    public partial class IgroupCreate : NaApi<IgroupCreateResult> {
        private string BindPortsetField;
        private string InitiatorGroupNameField;
        private string InitiatorGroupTypeField;
        private string OsTypeField;
        
        /// <summary>
        ///PortSet binding for the current initiator group is set
        ///to this portset. This can only be  specified during creation of
        ///new igroup. To change portset binding for an existing igroup
        ///use <code>igroup-bind-portset</code> action.
        ///
        ///Note: Set of initiators and portset which is bound to the
        ///initiator group cannot be changed in the same API call.
        ///</summary>
        [XmlElement("bind-portset")]
        public string BindPortset {
            // The portset can be bound only here, at creation. A null value leaves the
            // bind-portset element out of the request. To rebind an existing igroup, use
            // igroup-bind-portset, and don't change its initiators in the same call.
            get {
                return this.BindPortsetField;
            }
            set {
                this.BindPortsetField = value;
            }
        }
        
        /// <summary>
        ///The name of the initiator group to be associated with target LUNs.<br></br>
        ///<br></br>
        ///Cluster-Mode Parameter Name: "initiator-group-name"
        ///</summary>
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName {
            // The value is stored and serialized as given, without checks. LUNs are associated
            // through this name.
            get {
                return this.InitiatorGroupNameField;
            }
            set {
                this.InitiatorGroupNameField = value;
            }
        }
        
        /// <summary>
        ///The type of the initiator group to be associated with target LUNs. Possible values: "fcp", "iscsi", "mixed"<br></br>
        ///<br></br>
        ///Cluster-Mode Parameter Name: "initiator-group-type"
        ///</summary>
        [XmlElement("initiator-group-type")]
        public string InitiatorGroupType {
            // This is a plain string, not an enum. Only "fcp", "iscsi" or "mixed" are meaningful,
            // and a misspelled value is passed through unchanged.
            get {
                return this.InitiatorGroupTypeField;
            }
            set {
                this.InitiatorGroupTypeField = value;
            }
        }
        
        /// <summary>
        ///The os-type of the initiator group to be associated with target LUNs. Possible values: "hpux", "hyper_v", "linux",
        ///"netware", "openvms", "solaris", "vmware", "windows", "windows_gpt", "windows_2008", "windows_lic", "windows_gpt_lic",
        ///"xen".<br></br>
        ///<br></br>
        ///Cluster-Mode Parameter Name: "os-type"
        ///</summary>
        [XmlElement("os-type")]
        public string OsType {
            // The value is sent verbatim, for example "windows_gpt". Nothing here checks it
            // against the listed os-types.
            get {
                return this.OsTypeField;
            }
            set {
                this.OsTypeField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>igroup-create</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class IgroupCreateResult : ApiResult {
    }
}
