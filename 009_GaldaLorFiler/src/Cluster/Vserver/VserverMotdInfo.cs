/*
 * Carries a vserver's message-of-the-day data for XmlSerializer, as a nullable flag plus two
 * strings, each mapped to a child element of vserver-motd-info.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Vserver {
    using System = global::System;
    [XmlRoot("vserver-motd-info")]
    public partial class VserverMotdInfo : NaSerializable{
        private bool? IsClusterMessageEnabledField;
        /// <summary>
        /// XmlSerializer reads this public Specified field to decide whether to write the flag's
        /// element, and XmlIgnore keeps the field itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsClusterMessageEnabledSpecified;
        private string MessageField;
        private string VserverField;

        [System.Xml.Serialization.XmlElementAttribute("is-cluster-message-enabled")]
        public bool? IsClusterMessageEnabled {
            get {
                return this.IsClusterMessageEnabledField;
            }
            set {
                // The setter marks the value as specified even when null is assigned, and only
                // resetting the field directly clears it.
                this.IsClusterMessageEnabledField = value;
                this.IsClusterMessageEnabledSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("message")]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
