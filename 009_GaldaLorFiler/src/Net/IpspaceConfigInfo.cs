namespace GaldaLor.Filer.Net
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("ipspace-config-info", Namespace="", IsNullable=false)]
    public partial class IpspaceConfigInfo : NaSerializable {
        private string[] InterfaceListField;
        private string IpspaceNameField;
        [XmlArray("interface-list")]
        [XmlArrayItem("string", typeof(string), IsNullable=false)]
        public  string[] InterfaceList {  get { return this.InterfaceListField; } set { this.InterfaceListField = value; } }
        [XmlElement("ipspace-name", typeof(string))]
        public  string IpspaceName {  get { return this.IpspaceNameField; } set { this.IpspaceNameField = value; } }
    }
}
