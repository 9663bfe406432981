/*
 * Describes a bulk modify call over login roles as XML. The request carries two
 * SecurityLoginRoleInfo objects, one under query and one under attributes, plus a tag string and
 * five optional nullable switches and limits. The reply reads failed and succeeded counts,
 * failure-list and success-list arrays of SecurityLoginRoleModifyIterInfo, and a next-tag string
 * from a results root. Each nullable member pairs with a public XxxSpecified flag that
 * XmlSerializer checks before writing: the element is written only while its flag is true, and
 * each nullable setter raises its flag.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Security
{
	using System = global::System;
	[XmlRootAttribute("security-login-role-modify-iter")]
    public partial class SecurityLoginRoleModifyIter : NaApi<SecurityLoginRoleModifyIterResult>
    {
        /// <summary>
        /// Attributes and Query have no Specified flag. As reference types, they are left out of
        /// the XML while null.
        /// </summary>
        private SecurityLoginRoleInfo AttributesField;
        private Nullable<bool> ContinueOnFailureField;
        /// <summary>
        /// ContinueOnFailureSpecified starts false, so a fresh request omits continue-on-failure.
        /// Assigning the property, even to null, sets the flag, and only resetting the flag to
        /// false drops the element again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private Nullable<long> MaxRecordsField;
        /// <summary>
        /// MaxRecords follows the same flag pattern. With MaxRecords = 50, the setter raises
        /// MaxRecordsSpecified and the request carries &lt;max-records&gt;50&lt;/max-records&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private SecurityLoginRoleInfo QueryField;
        private Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private Nullable<bool> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        [XmlElementAttribute("attributes")]
        public SecurityLoginRoleInfo Attributes
        {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }

        [XmlElementAttribute("continue-on-failure")]
        public Nullable<bool> ContinueOnFailure
        {
            get { return this.ContinueOnFailureField; }
            set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
        }

        [XmlElementAttribute("max-failure-count")]
        public Nullable<long> MaxFailureCount
        {
            get { return this.MaxFailureCountField; }
            set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
        }

        [XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords
        {
            get { return this.MaxRecordsField; }
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }

        [XmlElementAttribute("query")]
        public SecurityLoginRoleInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        [XmlElementAttribute("return-failure-list")]
        public Nullable<bool> ReturnFailureList
        {
            get { return this.ReturnFailureListField; }
            set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
        }

        [XmlElementAttribute("return-success-list")]
        public Nullable<bool> ReturnSuccessList
        {
            get { return this.ReturnSuccessListField; }
            set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
        }

        [XmlElementAttribute("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SecurityLoginRoleModifyIterResult : ApiResult
    {
        private SecurityLoginRoleModifyIterInfo[] FailureListField;
        private string NextTagField;
        private Nullable<long> NumFailedField;
        /// <summary>
        /// When a reply is read, a num-failed element sets NumFailed through its setter, which also
        /// raises NumFailedSpecified. If the element is absent, both stay at their defaults, null
        /// and false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private SecurityLoginRoleModifyIterInfo[] SuccessListField;
        /// <summary>
        /// Each array wraps its items. A failure-list holding two
        /// security-login-role-modify-iter-info elements reads as a two-item array. If the
        /// failure-list element is absent, the property stays null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("security-login-role-modify-iter-info")]
        public SecurityLoginRoleModifyIterInfo[] FailureList
        {
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

        /// <summary>
        /// NextTag is plain text with no flag, and it is null when the reply has no next-tag
        /// element.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        [XmlElementAttribute("num-failed")]
        public Nullable<long> NumFailed
        {
            get { return this.NumFailedField; }
            set { this.NumFailedField = value; this.NumFailedSpecified = true; }
        }

        [XmlElementAttribute("num-succeeded")]
        public Nullable<long> NumSucceeded
        {
            get { return this.NumSucceededField; }
            set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
        }

        [System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("security-login-role-modify-iter-info")]
        public SecurityLoginRoleModifyIterInfo[] SuccessList
        {
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
