/*
 * Result of the image validation call, read from a results element that holds a list of report
 * entries.
 */
namespace GaldaLor.Filer.Cluster.ClusterImage
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class ClusterImageValidateResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Cluster.ClusterImage.ClusterImageValidationReportListInfo[] ClusterImageValidationReportListField;
        /// <summary>
        /// Entries sit as cluster-image-validation-report-list-info children inside the list
        /// element; a response without the list leaves the array null rather than empty.
        /// </summary>
        [XmlArray( "cluster-image-validation-report-list" ), XmlArrayItem( "cluster-image-validation-report-list-info" )]
            public GaldaLor.Filer.Cluster.ClusterImage.ClusterImageValidationReportListInfo[] ClusterImageValidationReportList
            { get { return ClusterImageValidationReportListField; } set { ClusterImageValidationReportListField = value; } }
    }
}
