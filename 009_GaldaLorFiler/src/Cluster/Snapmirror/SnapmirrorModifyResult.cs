using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
    /// <summary>
    /// This is for accepting/parsing snapmirror-modify command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public partial class SnapmirrorModifyResult : global::GaldaLor.ApiResult
    {
        private string ResultOperationIdField;
        /// <summary>
        /// This parameter contains the operation identifier created for modifying the specified snapmirror. The operation identifier can be monitored using the snapmirror-watch-progress API. The monitoring provides details from the destination location's perspective.
        /// </summary>
        [XmlElement("result-operation-id")]
        public string ResultOperationId
        {
            // Keep this id to follow the change through snapmirror-watch-progress. Progress is
            // reported from the destination side.
            get { return ResultOperationIdField; }
            set { ResultOperationIdField = value; }
        }
    }
}
