namespace GaldaLor.Filer.Cifs {
    using System.Xml.Serialization;
    using System;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("volumes-list-info", Namespace="", IsNullable=false)]
    public partial class VolumesListInfo : GaldaLor.NaSerializable {
        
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
