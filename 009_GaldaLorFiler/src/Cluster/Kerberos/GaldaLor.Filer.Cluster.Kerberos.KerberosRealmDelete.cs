/*
 * Maps the kerberos-realm-delete request to two string elements, config-name and realm, and names
 * KerberosRealmDeleteResult as its reply type.
 */
namespace GaldaLor.Filer.Cluster.Kerberos {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("kerberos-realm-delete")]
    public partial class KerberosRealmDelete : GaldaLor.NaApi <GaldaLor.Filer.Cluster.Kerberos.KerberosRealmDeleteResult>{
        /// <summary>
        /// Neither string is checked or flagged. Any string left null is omitted from the request
        /// XML rather than sent as an empty element.
        /// </summary>
        private string ConfigNameField;
        private string RealmField;
        [System.Xml.Serialization.XmlElementAttribute("config-name")]
        public string ConfigName {
            get {
                return this.ConfigNameField;
            }
            set {
                this.ConfigNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("realm")]
        public string Realm {
            get {
                return this.RealmField;
            }
            set {
                this.RealmField = value;
            }
        }
    }
}
