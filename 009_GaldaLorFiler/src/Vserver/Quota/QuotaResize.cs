using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Quota
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_quota-resize.1.html">na_quota-resize</a></para>
    /// </summary>
    [XmlRoot("quota-resize")]
    public partial class QuotaResize : NaApi<QuotaResizeResult>
    {
        private string VolumeField;
        /// <summary>
        /// <para>Name of the volume on which to resize quotas.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("volume")]        
        public string Volume
        {
            // Optional; null leaves the volume element out of the request.
            get { return this.VolumeField; }
            set { this.VolumeField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public QuotaResize() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class QuotaResizeResult : ApiResult
    {
        private Nullable<long> ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        private Nullable<decimal> ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultStatusField;
        /// <summary>
        /// <para>Errors encountered during the job</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("result-error-code")]        
        public Nullable<long> ResultErrorCode
        {
            // Assigning it sets ResultErrorCodeSpecified, so a copied result serializes the code
            // back out. It is null when the response has no such element.
            get { return this.ResultErrorCodeField; }
            set { this.ResultErrorCodeField = value; ResultErrorCodeSpecified = true; }
        }

        /// <summary>
        /// <para>Error description, if the job failed.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("result-error-message")]        
        public string ResultErrorMessage
        {
            // Error text that accompanies ResultErrorCode when the job failed.
            get { return this.ResultErrorMessageField; }
            set { this.ResultErrorMessageField = value; }
        }

        /// <summary>
        /// <para>The job identifier. The field is set only if the
        /// operation is vetoed by a job (status of 'vetoed').</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("result-jobid")]        
        public Nullable<decimal> ResultJobid
        {
            // Set only when the operation is vetoed by a job, so null is expected otherwise.
            // Decimal holds job identifiers beyond the range of long.
            get { return this.ResultJobidField; }
            set { this.ResultJobidField = value; ResultJobidSpecified = true; }
        }

        /// <summary>
        /// <para>Status of the job</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("result-status")]        
        public string ResultStatus
        {
            // Raw status text; compare it with "vetoed" before relying on ResultJobid.
            get { return this.ResultStatusField; }
            set { this.ResultStatusField = value; }
        }

        public QuotaResizeResult() : base() {}
    }
}
