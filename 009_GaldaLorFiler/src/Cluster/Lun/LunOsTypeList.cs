using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Lun
{
    /// <summary>
    /// This API has been deprecated starting  Cluster-Mode Data ONTAP 8.1. Use lun-attributes-get-iter instead.
    /// 
    /// This API returns list of different OS types for which lun can be created.
    ///
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.20"&gt;
    ///     &lt;lun-os-type-list /&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    ///
    /// <para>Example response:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.2-cdot-dev37469781"&gt;
    ///     &lt;results status="passed"&gt;
    ///         &lt;ostypes&gt;
    ///             &lt;system-api-enum-value-info&gt;
    ///                 &lt;description&gt;hpux;&lt;/description&gt;
    ///                 &lt;value&gt;0&lt;/value&gt;
    ///             &lt;/system-api-enum-value-info&gt;
    ///             &lt;system-api-enum-value-info&gt;
    ///                 &lt;description&gt;vmware;&lt;/description&gt;
    ///                 &lt;value&gt;3&lt;/value&gt;
    ///             &lt;/system-api-enum-value-info&gt;
    ///         &lt;/ostypes&gt;
    ///     &lt;/results&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("lun-os-type-list")]
    public class LunOsTypeList : NaApi<LunOsTypeListResult>
    {
        /// <summary>
        /// The request has no members of its own, so it serializes to an empty lun-os-type-list
        /// element, as in the example. XmlSerializer needs this parameterless constructor.
        /// </summary>
        public LunOsTypeList() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the lun-os-type-list api.
    /// </summary>
    [XmlRoot("results")]
    public partial class LunOsTypeListResult : ApiResult
    {
        private SystemApiEnumValueInfo[] OstypesField;
        /// <summary>
        /// Each OS type arrives as a system-api-enum-value-info element inside ostypes, in reply
        /// order. When ostypes is absent, Ostypes is not assigned, so allow for null.
        /// </summary>
        [ XmlArray("ostypes")]
        [XmlArrayItem("system-api-enum-value-info")]
        public SystemApiEnumValueInfo[] Ostypes 
        {
            get { return OstypesField; }
            set {OstypesField = value; }
        }
        
    }
}
