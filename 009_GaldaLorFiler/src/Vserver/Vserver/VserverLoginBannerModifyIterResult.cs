/*
 * Reply model for vserver-login-banner-modify-iter, read from a results root. It holds failure and
 * success lists of VserverLoginBannerModifyIterInfo, their counts and a next-tag string. The
 * counts carry Specified flags set by XmlSerializer when they are read, and the lists are null
 * when their wrappers are absent, so check for null before iterating.
 */
namespace GaldaLor.Filer.Vserver.Vserver
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;

    /// <summary>
    /// Results object of vserver-login-banner-modify-iter API
    /// </summary>
	[XmlRoot("results")]
	public partial class VserverLoginBannerModifyIterResult : ApiResult
	{
        /// <summary>
        /// Filled from failure-list, one item per vserver-login-banner-modify-iter-info child; both
        /// lists use the same item name and type.
        /// </summary>
        private VserverLoginBannerModifyIterInfo[] FailureListField;
        private string NextTagField;
        /// <summary>
        /// Nothing here checks that this count equals the length of FailureList.
        /// </summary>
        private Nullable<long> NumFailedField;
        /// <summary>
        /// True once num-failed is read or assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private Nullable<long> NumSucceededField;
        /// <summary>
        /// Gated the same way as NumFailedSpecified, independently of it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// Null unless the reply carries a success-list wrapper.
        /// </summary>
        private VserverLoginBannerModifyIterInfo[] SuccessListField;

        /// <summary>
        ///Attribute: failure-list
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("vserver-login-banner-modify-iter-info")]
        public VserverLoginBannerModifyIterInfo[] FailureList
        {
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }


        /// <summary>
        ///Attribute: next-tag
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }


        /// <summary>
        ///Attribute: num-failed
        /// </summary>
        [XmlElement("num-failed")]
        public Nullable<long> NumFailed
        {
            get { return this.NumFailedField; }
            set
            {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: num-succeeded
        /// </summary>
        [XmlElement("num-succeeded")]
        public Nullable<long> NumSucceeded
        {
            get { return this.NumSucceededField; }
            set
            {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: success-list
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("vserver-login-banner-modify-iter-info")]
        public VserverLoginBannerModifyIterInfo[] SuccessList
        {
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }


	}
}
