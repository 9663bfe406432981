using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Metrocluster
{
    /// <summary>
    /// Get the status of the latest metrocluster check capture performed on a cluster.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.21-cdot-dev"&gt;
    ///     &lt;metrocluster-check-capture-status-get/&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("metrocluster-check-capture-status-get")]
    public partial class MetroclusterCheckCaptureStatusGet : NaApi<MetroclusterCheckCaptureStatusGetResult>
    {
        private MetroclusterCheckCaptureStatusInfo DesiredAttributesField;
        /// <summary>
        /// DesiredAttributes shares the MetroclusterCheckCaptureStatusInfo type with the result's
        /// Attributes. When null it is omitted, giving the bare request in the example.
        /// </summary>
        [ XmlElement("desired-attributes") ]
        public MetroclusterCheckCaptureStatusInfo DesiredAttributes 
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Keep it.
        /// </summary>
        public MetroclusterCheckCaptureStatusGet() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the metrocluster-check-capture-status-get api.
    /// </summary>
    [XmlRoot("results")]
    public partial class MetroclusterCheckCaptureStatusGetResult : ApiResult
    {
        private MetroclusterCheckCaptureStatusInfo AttributesField;
        /// <summary>
        /// Attributes is assigned only if the reply contains an attributes element.
        /// </summary>
        [ XmlElement("attributes") ]
        public MetroclusterCheckCaptureStatusInfo Attributes 
        {
            get { return AttributesField; }
            set {AttributesField = value; }
        }
        
    }
}
