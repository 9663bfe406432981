/*
 * Result wrapping a single JobScheduleIntervalInfo under an attributes element; the property is
 * null when the response omits that element.
 */
namespace GaldaLor.Filer.Cluster.Job
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class JobScheduleIntervalGetResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Cluster.Job.JobScheduleIntervalInfo AttributesField;
        [XmlElement( "attributes" )]
            public GaldaLor.Filer.Cluster.Job.JobScheduleIntervalInfo Attributes
            { get { return AttributesField; } set { AttributesField = value; } }
    }
}
