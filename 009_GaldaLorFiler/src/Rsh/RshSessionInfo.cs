/*
 * Holds one session entry from a statistics reply: text fields for audit data, the command, the
 * client address and a vfiler, and nullable longs for three time readings and a session id. Every
 * property is a plain field wrapper with no parsing. The time values keep whatever units the reply
 * uses, and the address stays a string.
 */
namespace GaldaLor.Filer.Rsh {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The rsh-session-info root applies only when serialized alone; inside RshGetStatsResult the
    /// item name comes from that class's XmlArrayItem attribute, which uses the same name.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("rsh-session-info")]
    public class RshSessionInfo : NaSerializable {
        
        private string auditLogField;
        
        private string auditShellField;
        
        private string commandField;
        
        /// <summary>
        /// The three time fields are separate nullable values with no relation enforced between
        /// them; an absent element reads as null.
        /// </summary>
        private long? commandTimeField;
        
        private long? connectionTimeField;
        
        private long? getHostTimeField;
        
        /// <summary>
        /// Stored as text, so any address form passes through unparsed and unvalidated.
        /// </summary>
        private string ipAddrField;
        
        /// <summary>
        /// Nothing here checks that ids are unique across entries.
        /// </summary>
        private long? sessionIdField;

        private string vfilerField;

        [System.Xml.Serialization.XmlElementAttribute("audit-log")]
        public string AuditLog {
            get {
                return this.auditLogField;
            }
            set {
                this.auditLogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("audit-shell")]
        public string AuditShell {
            get {
                return this.auditShellField;
            }
            set {
                this.auditShellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("command")]
        public string Command {
            get {
                return this.commandField;
            }
            set {
                this.commandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("command-time")]
        public long? CommandTime {
            get {
                return this.commandTimeField;
            }
            set {
                this.commandTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connection-time")]
        public long? ConnectionTime {
            get {
                return this.connectionTimeField;
            }
            set {
                this.connectionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("get-host-time")]
        public long? GetHostTime {
            get {
                return this.getHostTimeField;
            }
            set {
                this.getHostTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ip-addr")]
        public string IpAddr {
            get {
                return this.ipAddrField;
            }
            set {
                this.ipAddrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("session-id")]
        public long? SessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vfiler")]
        public string Vfiler {
            get {
                return this.vfilerField;
            }
            set {
                this.vfilerField = value;
            }
        }
    }
}
