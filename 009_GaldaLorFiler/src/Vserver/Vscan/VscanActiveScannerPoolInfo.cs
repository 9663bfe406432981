/*
 * Maps the vscan-active-scanner-pool-info element to and from an object holding the settings in
 * effect for a Vserver's active scanner pools. Numeric settings are nullable longs, each paired
 * with an ignored Specified flag that XmlSerializer consults to decide whether to write the
 * element. The setter raises that flag on every assignment, including null. Lists are string
 * arrays wrapped in a container element, and the single string Vserver is left out when null.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
namespace GaldaLor.Filer.Vserver.Vscan
{
    [XmlRoot("vscan-active-scanner-pool-info")]
    public partial class VscanActiveScannerPoolInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// XmlSerializer reads a public bool named after a member plus Specified to decide whether
        /// that member is written, and XmlIgnore keeps the flag itself out of the XML. Assigning
        /// MaxSessionSetupRetries sets the flag, and nothing here clears it.
        /// </summary>
        private long? MaxSessionSetupRetriesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSessionSetupRetriesSpecified;
        /// <summary>
        /// Three string arrays hold list elements. A null array writes no wrapper, while an empty
        /// array writes an empty wrapper element.
        /// </summary>
        private string[] PrivilegedUsersField;
        private long? RequestTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestTimeoutSpecified;
        private long? ScanQueueTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanQueueTimeoutSpecified;
        private string[] ScannerPoolsField;
        private string[] ServersField;
        private long? SessionSetupTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionSetupTimeoutSpecified;
        private long? SessionTeardownTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionTeardownTimeoutSpecified;
        private string VserverField;
        /// <summary>
        /// <para>Maximum number of session setup retries over all active servers.</para>
        /// </summary>
        
        [XmlElement("max-session-setup-retries")]
        public long? MaxSessionSetupRetries
        {
            get { return this.MaxSessionSetupRetriesField; }
            // Setting the property, even to null, marks the element for output, so dropping it
            // again means resetting the flag by hand.
            set { this.MaxSessionSetupRetriesField = value; MaxSessionSetupRetriesSpecified=true; }
        }
        
        /// <summary>
        /// <para>List of privileged users.</para>
        /// </summary>
        [XmlArrayItem("privileged-user")]
        [XmlArray("privileged-users")]
        public string[] PrivilegedUsers
        {
            // Each user is written as a privileged-user child inside privileged-users; for
            // example, two names produce a privileged-users element with two privileged-user
            // children.
            get { return this.PrivilegedUsersField; }
            set { this.PrivilegedUsersField = value; }
        }
        
        /// <summary>
        /// <para>Maximum over all request timeouts among all active servers.</para>
        /// </summary>
        
        [XmlElement("request-timeout")]
        public long? RequestTimeout
        {
            get { return this.RequestTimeoutField; }
            set { this.RequestTimeoutField = value; RequestTimeoutSpecified=true; }
        }
        
        /// <summary>
        /// <para>Maximum over all scan-queue-timeout among all active servers.</para>
        /// </summary>
        
        [XmlElement("scan-queue-timeout")]
        public long? ScanQueueTimeout
        {
            get { return this.ScanQueueTimeoutField; }
            set { this.ScanQueueTimeoutField = value; ScanQueueTimeoutSpecified=true; }
        }
        
        /// <summary>
        /// <para>List of scanner pools.</para>
        /// </summary>
        [XmlArrayItem("scanner-pool")]
        [XmlArray("scanner-pools")]
        public string[] ScannerPools
        {
            get { return this.ScannerPoolsField; }
            set { this.ScannerPoolsField = value; }
        }
        
        /// <summary>
        /// <para>List of servers.</para>
        /// </summary>
        [XmlArrayItem("ip-address")]
        [XmlArray("servers")]
        public string[] Servers
        {
            // Server entries use the item name ip-address rather than a singular of servers, so
            // each value is written as an ip-address child of servers.
            get { return this.ServersField; }
            set { this.ServersField = value; }
        }
        
        /// <summary>
        /// <para>Maximum over all session-setup-timeouts among all active servers.</para>
        /// </summary>
        
        [XmlElement("session-setup-timeout")]
        public long? SessionSetupTimeout
        {
            get { return this.SessionSetupTimeoutField; }
            set { this.SessionSetupTimeoutField = value; SessionSetupTimeoutSpecified=true; }
        }
        
        /// <summary>
        /// <para>Maximum over all session-teardown-timeout among all active servers.</para>
        /// </summary>
        
        [XmlElement("session-teardown-timeout")]
        public long? SessionTeardownTimeout
        {
            get { return this.SessionTeardownTimeoutField; }
            set { this.SessionTeardownTimeoutField = value; SessionTeardownTimeoutSpecified=true; }
        }
        
        /// <summary>
        /// <para>The name of the Vserver</para>
        /// </summary>
        
        [XmlElement("vserver")]
        public string Vserver
        {
            // Vserver has no Specified flag, so the element appears only when the string is
            // non-null.
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
