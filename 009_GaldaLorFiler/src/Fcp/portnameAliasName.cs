/*
 * Wraps a single portname-alias string as its own serializable portname-alias-name element; the
 * property passes the value straight to its field, so null or empty strings are kept exactly as
 * given.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("portname-alias-name", Namespace="", IsNullable=false)]
    public partial class PortnameAliasName : NaSerializable {
        private string PortnameAliasField;
        [System.Xml.Serialization.XmlElement("portname-alias", typeof(string))]
        public string PortnameAlias
        {
            get { return PortnameAliasField; }
            set { PortnameAliasField = value; }
        }
    }
}
