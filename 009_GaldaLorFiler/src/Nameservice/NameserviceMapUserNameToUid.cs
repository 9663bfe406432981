namespace GaldaLor.Filer.Nameservice
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("nameservice-map-user-name-to-uid", Namespace="", IsNullable=false)]
    public partial class NameserviceMapUserNameToUid : NaApi<NameserviceMapUserNameToUidResult> {
        private string UserField;
        [XmlElement("user", typeof(string))]
        public  string User {  get { return this.UserField; } set { this.UserField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NameserviceMapUserNameToUidResult : ApiResult {
        private long? UidField;
        [XmlElement("uid", typeof(long?))]
        public  long? Uid { 
            get { return this.UidField; }
            set { this.UidField = value; }
        }
    }
}
