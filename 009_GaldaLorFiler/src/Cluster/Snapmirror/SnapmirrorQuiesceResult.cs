using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
    /// <summary>
    /// This is for accepting/parsing snapmirror-quiesce command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public partial class SnapmirrorQuiesceResult : global::GaldaLor.ApiResult
    {
        private string ResultOperationIdField;
        /// <summary>
        /// This parameter contains the operation identifier created for quiescing the specified snapmirror. The operation identifier can be monitored using the snapmirror-watch-progress API. The monitoring provides details from the destination location's perspective.
        /// </summary>
        [XmlElement("result-operation-id")]
        public string ResultOperationId
        {
            // Keep this id to follow the quiesce through snapmirror-watch-progress. Progress is
            // reported from the destination side.
            get { return ResultOperationIdField; }
            set { ResultOperationIdField = value; }
        }
    }
}
