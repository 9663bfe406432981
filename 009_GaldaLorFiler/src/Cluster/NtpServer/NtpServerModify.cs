/*
 * Builds a request that modifies an NTP server entry, sending a server name, a version string and
 * an optional preferred flag. The paired result class adds nothing to ApiResult. The sample sets
 * only version; ServerName left null and IsPreferred never assigned are then both omitted.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.NtpServer
{
    /// <summary>
    /// Modifies a pre-existing NTP server.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.21-cdot-dev"&gt;
    ///     &lt;ntp-server-modify&gt;
    ///         &lt;version&gt;auto&lt;/version&gt;
    ///     &lt;/ntp-server-modify&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("ntp-server-modify")]
    public partial class NtpServerModify : NaApi<NtpServerModifyResult>
    {
        private bool? IsPreferredField;
        /// <summary>
        /// Raised by the IsPreferred setter, so assigning false still sends is-preferred with text
        /// false, while never assigning it sends nothing.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPreferredSpecified;
        private string ServerNameField;
        /// <summary>
        /// Version is free text; the sample passes auto and nothing here restricts the value.
        /// </summary>
        private string VersionField;
        [ XmlElement("is-preferred") ]
        public bool? IsPreferred 
        {
            get { return IsPreferredField; }
            set { IsPreferredField = value; IsPreferredSpecified = true; }
        }
        
        [ XmlElement("server-name") ]
        public string ServerName 
        {
            get { return ServerNameField; }
            set { ServerNameField = value; }
        }
        
        [ XmlElement("version") ]
        public string Version 
        {
            get { return VersionField; }
            set { VersionField = value; }
        }
        
        public NtpServerModify() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the ntp-server-modify api.
    /// </summary>
    [XmlRoot("results")]
    public class NtpServerModifyResult : ApiResult
    {
        
    }
}
