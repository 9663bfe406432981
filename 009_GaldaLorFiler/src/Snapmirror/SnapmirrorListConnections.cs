namespace GaldaLor.Filer.Snapmirror
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-list-connections", Namespace="", IsNullable=false)]
    public partial class SnapmirrorListConnections : NaApi<SnapmirrorListConnectionsResult> {
        private string ConnectionField;
        [XmlElement("connection", typeof(string))]
        public  string Connection {  get { return this.ConnectionField; } set { this.ConnectionField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapmirrorListConnectionsResult : ApiResult {
        private GaldaLor.Filer.Snapmirror.SnapmirrorConnectionInfo[] SnapmirrorConnectionsField;
        [XmlArray("snapmirror-connections")]
        [XmlArrayItem("snapmirror-connection-info", typeof(GaldaLor.Filer.Snapmirror.SnapmirrorConnectionInfo), IsNullable=false)]
        public  GaldaLor.Filer.Snapmirror.SnapmirrorConnectionInfo[] SnapmirrorConnections {  get { return this.SnapmirrorConnectionsField; } set { this.SnapmirrorConnectionsField = value; } }
    }
}
