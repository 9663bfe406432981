namespace GaldaLor.Filer.Nameservice
{
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("nameservice-map-user-name-to-uid", Namespace="", IsNullable=false)]
    public partial class NameserviceMapUserNameToUid : NaApi<NameserviceMapUserNameToUidResult> {
        private string UserField;
        [XmlElement("user", typeof(string))]
        public  string User {  get { return this.UserField; } set { this.UserField = value; } }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NameserviceMapUserNameToUidResult : ApiResult {
        private long? UidField;
        [XmlElement("uid", typeof(long?))]
        public  long? Uid { 
            get { return this.UidField; }
            set { this.UidField = value; }
        }
    }
}
