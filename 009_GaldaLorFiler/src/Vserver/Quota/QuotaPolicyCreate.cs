using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Quota
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_quota-policy-create.1.html">na_quota-policy-create</a></para>
    /// </summary>
    [XmlRoot("quota-policy-create")]
    public partial class QuotaPolicyCreate : NaApi<QuotaPolicyCreateResult>
    {
        private string PolicyNameField;
        private string VserverField;
        /// <summary>
        /// <para>Name of the quota-policy.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("policy-name")]        
        public string PolicyName
        {
            // Required; no check is made on null or empty text.
            get { return this.PolicyNameField; }
            set { this.PolicyNameField = value; }
        }

        /// <summary>
        /// <para>Vserver Name for the target Vserver.</para>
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
        [XmlElement("vserver")]        
        public string Vserver
        {
            // Optional; null omits the vserver element.
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public QuotaPolicyCreate() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class QuotaPolicyCreateResult : ApiResult
    {
        /// <summary>
        /// No members; success carries no data beyond ApiResult.
        /// </summary>
        public QuotaPolicyCreateResult() : base() {}
    }

    /// <summary>
    /// <para>Information about quota error.</para>
    /// </summary>
    [XmlRoot("quota-error")]
    public partial class QuotaError : NaSerializable
    {
        private string DetailField;
        private Nullable<long> ErrnoField;
        private string ReasonField;
        /// <summary>
        /// <para>Detailed description of quota error.</para>
        /// </summary>
        [XmlElement("detail")]        
        public string Detail
        {
            // Longer human-readable text; Reason holds the short cause.
            get { return this.DetailField; }
            set { this.DetailField = value; }
        }

        /// <summary>
        /// <para>Error number corresponding to quota rule.</para>
        /// </summary>
        [XmlElement("errno")]        
        public Nullable<long> Errno
        {
            // This setter sets no Specified flag. The value is null when errno is absent.
            get { return this.ErrnoField; }
            set { this.ErrnoField = value; }
        }

        /// <summary>
        /// <para>Reason for the quota error.</para>
        /// </summary>
        [XmlElement("reason")]        
        public string Reason
        {
            // Short cause of the error; see Detail for the full description.
            get { return this.ReasonField; }
            set { this.ReasonField = value; }
        }

        public QuotaError() : base() {}
    }
}
