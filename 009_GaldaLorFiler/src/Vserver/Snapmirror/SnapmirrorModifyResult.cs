namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Snapmirror;
    
    /// <summary>
    /// Modify the attributes of a bidirectional SnapMirror relationship. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: snapmirror-modify</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorModifyResult : ApiResult
    {
        private string ResultOperationIdField;
        
        /// <summary>
        /// The operation-id invoked by this asynchronous ZAPI. If the operation goes to a job, this job-id can be used with 
        /// the job APIs to watch the progress. <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("result-operation-id")]
        public string ResultOperationId
        {
            get
            {
                // ResultOperationId is null when the response has no result-operation-id. Because
                // the call is asynchronous, keep this id to follow the job, since the result alone
                // does not show that the change has finished.
                return ResultOperationIdField;
            }
            set
            {
                ResultOperationIdField = value;
            }
        }
    }
}
