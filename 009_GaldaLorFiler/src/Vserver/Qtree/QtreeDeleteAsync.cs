/*
 * Describes the qtree-delete-async request and its results reply for XmlSerializer. The request
 * names a qtree and an optional Force flag, which is written only when ForceSpecified is set. The
 * reply carries a status string, a job id and error details.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Qtree;

namespace GaldaLor.Filer.Vserver.Qtree
{
    [XmlRoot("qtree-delete-async")]
    public partial class QtreeDeleteAsync : NaApi<QtreeDeleteAsyncResult>
    {
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string QtreeField;
        [XmlElement("force")]
        public bool? Force
        {
            get { return this.ForceField; }
            // Setting Force, even to null, raises ForceSpecified, which is what lets XmlSerializer
            // write the force element.
            set { this.ForceField = value; this.ForceSpecified = true; }
        }

        [XmlElement("qtree")]
        public string Qtree
        {
            get { return this.QtreeField; }
            set { this.QtreeField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class QtreeDeleteAsyncResult : ApiResult
    {
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        /// <summary>
        /// Unlike ResultErrorCode, the job id has no companion Specified flag, and its setter only
        /// stores the value.
        /// </summary>
        private decimal? ResultJobidField;
        private string ResultStatusField;
        /// <summary>
        /// ResultErrorCodeSpecified becomes true once the setter runs, including when XmlSerializer
        /// fills it from a reply.
        /// </summary>
        [XmlElement("result-error-code")]
        public long? ResultErrorCode
        {
            get { return this.ResultErrorCodeField; }
            set { this.ResultErrorCodeField = value; this.ResultErrorCodeSpecified = true; }
        }

        [XmlElement("result-error-message")]
        public string ResultErrorMessage
        {
            get { return this.ResultErrorMessageField; }
            set { this.ResultErrorMessageField = value; }
        }

        [XmlElement("result-jobid")]
        public decimal? ResultJobid
        {
            get { return this.ResultJobidField; }
            set { this.ResultJobidField = value; }
        }

        [XmlElement("result-status")]
        public string ResultStatus
        {
            get { return this.ResultStatusField; }
            set { this.ResultStatusField = value; }
        }
    }
}
