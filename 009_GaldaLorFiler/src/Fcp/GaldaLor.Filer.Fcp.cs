/*
 * Defines three FCP wire shapes. The first is a WWPN alias set request with an empty reply, and
 * the second is a port-name record. The third is an iteration-end request that takes a tag and
 * returns an empty reply. Requests derive from NaApi with their reply class as the type argument,
 * while the record derives from NaSerializable and has no paired reply.
 */
namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.Xml.Serialization.XmlRootAttribute("fcp-wwpnalias-set")]
    public partial class FcpWwpnaliasSet : GaldaLor.NaApi<GaldaLor.Filer.Fcp.FcpWwpnaliasSetResult> {
        /// <summary>
        /// Only Force has a presence flag. The force setter raises it, so setting Force = null on a
        /// new instance still marks the element as specified until the flag is cleared.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string aliasField;

        private System.Nullable<bool> forceField;

        private string wwpnField;
        
        [System.Xml.Serialization.XmlElementAttribute("alias")]
        public string Alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("force")]
        public System.Nullable<bool> Force {
            get {
                return this.forceField;
            }
            set {
                this.forceField = value;
                this.ForceSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wwpn")]
        public string Wwpn {
            get {
                return this.wwpnField;
            }
            set {
                this.wwpnField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class FcpWwpnaliasSetResult : GaldaLor.ApiResult {
    }

    /// <summary>
    /// IsUsed is nullable and has no flag, so a missing is-used element reads back as null rather
    /// than false.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("fcp-port-name-info")]
    public class FcpPortNameInfo : GaldaLor.NaSerializable {
        private string fcpAdapterField;

        private System.Nullable<bool> isUsedField;

        private string portNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("fcp-adapter")]
        public string FcpAdapter {
            get {
                return this.fcpAdapterField;
            }
            set {
                this.fcpAdapterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-used")]
        public System.Nullable<bool> IsUsed {
            get {
                return this.isUsedField;
            }
            set {
                this.isUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port-name")]
        public string PortName {
            get {
                return this.portNameField;
            }
            set {
                this.portNameField = value;
            }
        }
    }

    /// <summary>
    /// Same shape as the other iter-end requests: a single tag string, and a reply with no members
    /// beyond ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("fcp-adapter-topology-list-iter-end")]
    public class FcpAdapterTopologyListIterEnd : GaldaLor.NaApi<GaldaLor.Filer.Fcp.FcpAdapterTopologyListIterEndResult> {
        private string tagField;
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class FcpAdapterTopologyListIterEndResult : GaldaLor.ApiResult {
    }
}
