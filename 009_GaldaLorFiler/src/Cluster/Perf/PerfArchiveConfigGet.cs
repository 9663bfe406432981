using System.Linq;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Perf
{
    /// <summary>
    /// Gets the configuration that controls the data to be collected from the performance archive.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.21-cdot-dev"&gt;
    ///     &lt;perf-archive-config-get /&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("perf-archive-config-get")]
    public partial class PerfArchiveConfigGet : NaApi<PerfArchiveConfigGetResult>
    {
        private ArchiveConfigInfo DesiredAttributesField;
        /// <summary>
        /// DesiredAttributes uses the same ArchiveConfigInfo type as the result's Attributes. A
        /// null value is left out of the request by XmlSerializer, so the bare request shown above
        /// is what gets sent.
        /// </summary>
        [ XmlElement("desired-attributes") ]
        public ArchiveConfigInfo DesiredAttributes 
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        public PerfArchiveConfigGet() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the perf-archive-config-get api.
    /// </summary>
    [XmlRoot("results")]
    public partial class PerfArchiveConfigGetResult : ApiResult
    {
        private ArchiveConfigInfo AttributesField;
        /// <summary>
        /// Attributes is assigned only when the reply holds an attributes element; otherwise it
        /// keeps the field's current value.
        /// </summary>
        [ XmlElement("attributes") ]
        public ArchiveConfigInfo Attributes 
        {
            get { return AttributesField; }
            set {AttributesField = value; }
        }
        
    }
}
