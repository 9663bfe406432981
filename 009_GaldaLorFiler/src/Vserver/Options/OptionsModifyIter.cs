/*
 * Defines the options-modify-iter request and its results reply for XmlSerializer, with the NaApi
 * type argument naming OptionsModifyIterResult as the paired result class. The request pairs a
 * Query OptionInfo with an Attributes OptionInfo plus optional flags and limits. The reply reports
 * counts and lists of OptionsModifyIterInfo for the records that succeeded or failed. Every
 * nullable value member has an XmlIgnore Specified flag that its setter raises, so only assigned
 * values reach the XML, and null reference members are omitted.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Options;

namespace GaldaLor.Filer.Vserver.Options
{
    [XmlRoot("options-modify-iter")]
    public partial class OptionsModifyIter : NaApi<OptionsModifyIterResult>
    {
        private OptionInfo AttributesField;
        private bool? ContinueOnFailureField;
        /// <summary>
        /// XmlSerializer writes continue-on-failure only while this is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private OptionInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        [XmlElement("attributes")]
        public OptionInfo Attributes
        {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }

        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get { return this.ContinueOnFailureField; }
            // Assigning through the property is what raises the flag, and assigning null leaves it
            // raised too, so reset ContinueOnFailureSpecified directly to drop the element.
            set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
        }

        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            get { return this.MaxFailureCountField; }
            // For example, MaxFailureCount = 5 stores 5 and sets MaxFailureCountSpecified,
            // yielding <max-failure-count>5</max-failure-count>.
            set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
        }

        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return this.MaxRecordsField; }
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// Same OptionInfo type as Attributes, but written under its own query element; with no
        /// flag, null leaves it out.
        /// </summary>
        [XmlElement("query")]
        public OptionInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            get { return this.ReturnFailureListField; }
            set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
        }

        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList
        {
            get { return this.ReturnSuccessListField; }
            set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
        }

        /// <summary>
        /// Tag is a plain string with no flag; null omits it, and nothing in this file copies a
        /// reply's NextTag into it.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class OptionsModifyIterResult : ApiResult
    {
        private OptionsModifyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        /// <summary>
        /// Raised by the setter, which XmlSerializer also calls when num-failed is present in a
        /// reply.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private OptionsModifyIterInfo[] SuccessListField;
        /// <summary>
        /// Reads a failure-list element with one options-modify-iter-info child per failed record;
        /// the array stays null if the element is missing.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("options-modify-iter-info")]
        public OptionsModifyIterInfo[] FailureList
        {
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        [XmlElement("num-failed")]
        public long? NumFailed
        {
            get { return this.NumFailedField; }
            set { this.NumFailedField = value; this.NumFailedSpecified = true; }
        }

        [XmlElement("num-succeeded")]
        public long? NumSucceeded
        {
            get { return this.NumSucceededField; }
            set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
        }

        /// <summary>
        /// Uses the same item element name as FailureList, so only the wrapper element tells the
        /// two lists apart.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("options-modify-iter-info")]
        public OptionsModifyIterInfo[] SuccessList
        {
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
