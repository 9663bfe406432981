using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Sis
{
    [XmlRoot("sis-stop-async")]
    public partial class SisStopAsync : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Sis.SisStopAsyncResult>
    {
        private bool? AllOperationsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllOperationsSpecified;
        private string VolumeNameField;
        /// <summary>
        /// <para>Error out if all the operations could not be
        /// stopped.</para>
        /// </summary>
        
        [XmlElement("all-operations")]
        public bool? AllOperations
        {
            // When this is true, the request errors out if any operation cannot be stopped,
            // instead of stopping only some.
            get { return this.AllOperationsField; }
            set { this.AllOperationsField = value; AllOperationsSpecified=true; }
        }
        
        /// <summary>
        /// <para>The name of the volume on which a stop operation is
        /// to be issued. This should be a flexible volume.</para>
        /// </summary>
        
        [XmlElement("volume-name")]
        public string VolumeName
        {
            // This names the volume without a path. The summary asks for a flexible volume.
            get { return this.VolumeNameField; }
            set { this.VolumeNameField = value; }
        }
    }
    [XmlRoot("results")]
    public partial class SisStopAsyncResult : GaldaLor.ApiResult
    {
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultStatusField;
        /// <summary>
        /// <para>Both job-id and error-code will be returned for the
        /// cases where deduplication could not be stopped for one or
        /// more operations, that is, the stop operation is in
        /// partially completed state.</para>
        /// </summary>
        
        [XmlElement("result-error-code")]
        public long? ResultErrorCode
        {
            // When this code and ResultJobid are both present, the stop only partly completed.
            get { return this.ResultErrorCodeField; }
            set { this.ResultErrorCodeField = value; ResultErrorCodeSpecified=true; }
        }
        
        /// <summary>
        /// This carries the text that goes with ResultErrorCode, and is read together with it.
        /// </summary>
        [XmlElement("result-error-message")]
        public string ResultErrorMessage
        {
            get { return this.ResultErrorMessageField; }
            set { this.ResultErrorMessageField = value; }
        }
        
        /// <summary>
        /// <para>Job id corresponding to deduplication stop operation
        /// under process.</para>
        /// </summary>
        
        [XmlElement("result-jobid")]
        public decimal? ResultJobid
        {
            // This identifies the job still stopping deduplication. It stays null when the element
            // is absent.
            get { return this.ResultJobidField; }
            set { this.ResultJobidField = value; ResultJobidSpecified=true; }
        }
        
        /// <summary>
        /// <para>It will be set to the value "in_progress" if the
        /// operation which to stop dedupe is running is background
        /// mode, "passed" otherwise.</para>
        /// </summary>
        
        [XmlElement("result-status")]
        public string ResultStatus
        {
            // A value of "in_progress" means the stop continues in the background under
            // ResultJobid. A value of "passed" means it finished.
            get { return this.ResultStatusField; }
            set { this.ResultStatusField = value; }
        }
    }
}
