//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Ldap
{
    using System = global::System;

    [XmlRoot("ldap-config")]
    public partial class LdapConfig : NaSerializable 
    {
        private string ClientConfigField;
        private System.Nullable<bool> ClientEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClientEnabledSpecified;
        private string VserverField;
        
        /// <summary>
        /// ClientConfig and Vserver are plain strings, and any left null are omitted when
        /// serialized.
        /// </summary>
        [XmlElement("client-config")]
        public string ClientConfig
        {
            get { return this.ClientConfigField; }
            set { this.ClientConfigField = value; }
        }
        
        /// <summary>
        /// Assigning ClientEnabled sets ClientEnabledSpecified, even when the value is null. The
        /// setter never resets the flag.
        /// </summary>
        [XmlElement("client-enabled")]
        public System.Nullable<bool> ClientEnabled
        {
            get { return this.ClientEnabledField; }
            set { this.ClientEnabledField = value; this.ClientEnabledSpecified = true; }
        }
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
