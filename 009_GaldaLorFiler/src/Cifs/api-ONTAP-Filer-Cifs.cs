namespace GaldaLor.Filer.Cifs {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("volumes-list-info", Namespace="", IsNullable=false)]
    public partial class VolumesListInfo : GaldaLor.NaSerializable {
        private string VolumeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("cifs-share-delete", Namespace="", IsNullable=false)]
    public partial class CifsShareDelete : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsShareDeleteResult> {
        private string ShareNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("share-name")]
        public string ShareName {
            get {
                return this.ShareNameField;
            }
            set {
                this.ShareNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CifsShareDeleteResult : GaldaLor.ApiResult {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("cifs-share-acl-list-iter-next", Namespace="", IsNullable=false)]
    public partial class CifsShareAclListIterNext : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsShareAclListIterNextResult> {
        private global::System.Nullable<long> MaximumField;
        private string TagField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("maximum")]
        public System.Nullable<long> Maximum {
            get {
                return this.MaximumField;
            }
            set {
                this.MaximumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CifsShareAclListIterNextResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cifs.CifsShareAclInfo[] CifsShareAclsField;
        private global::System.Nullable<long> RecordsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("cifs-share-acls")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-share-acl-info")]
        public GaldaLor.Filer.Cifs.CifsShareAclInfo[] CifsShareAcls {
            get {
                return this.CifsShareAclsField;
            }
            set {
                this.CifsShareAclsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("records")]
        public System.Nullable<long> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("cifs-share-ace-set", Namespace="", IsNullable=false)]
    public partial class CifsShareAceSet : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsShareAceSetResult> {
        private string AccessRightsField;
        private global::System.Nullable<bool> IsUnixgroupField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnixgroupSpecified;
        private string ShareNameField;
        private string UnixGroupNameField;
        private string UserNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("access-rights")]
        public string AccessRights {
            get {
                return this.AccessRightsField;
            }
            set {
                this.AccessRightsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-unixgroup")]
        public System.Nullable<bool> IsUnixgroup {
            get {
                return this.IsUnixgroupField;
            }
            set {
                this.IsUnixgroupField = value;
                this.IsUnixgroupSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("share-name")]
        public string ShareName {
            get {
                return this.ShareNameField;
            }
            set {
                this.ShareNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("unix-group-name")]
        public string UnixGroupName {
            get {
                return this.UnixGroupNameField;
            }
            set {
                this.UnixGroupNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("user-name")]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CifsShareAceSetResult : GaldaLor.ApiResult {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("cifs-session-list-iter-next", Namespace="", IsNullable=false)]
    public partial class CifsSessionListIterNext : GaldaLor.NaApi<GaldaLor.Filer.Cifs.CifsSessionListIterNextResult> {
        private global::System.Nullable<long> MaximumField;
        private string TagField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("maximum")]
        public System.Nullable<long> Maximum {
            get {
                return this.MaximumField;
            }
            set {
                this.MaximumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CifsSessionListIterNextResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cifs.CifsSessionInfo[] CifsSessionsField;
        private global::System.Nullable<long> RecordsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("cifs-sessions")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-session-info")]
        public GaldaLor.Filer.Cifs.CifsSessionInfo[] CifsSessions {
            get {
                return this.CifsSessionsField;
            }
            set {
                this.CifsSessionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("records")]
        public System.Nullable<long> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }
}
