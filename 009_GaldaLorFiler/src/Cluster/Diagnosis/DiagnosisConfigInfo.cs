using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Diagnosis {
    using System = global::System;
    /// <summary>
    /// Diagnosis subsystem configuration
    /// </summary>
    [XmlRoot("diagnosis-config-info")]
    public partial class DiagnosisConfigInfo : NaSerializable
    {
        private string AggregatorField;
        private string ContextField;
        private string HealthField;
        private string InitStateField;
        private string MonVersionField;
        private string MonitorField;
        private string NodeField;
        private string PolVersionField;
        private string[] ResourcesField;
        private string SubPolVersionsField;
        private string[] SubsystemField;

        #region Properties
        /// <summary>
        /// <para>
        /// The aggregator element.
        /// </para>
        /// </summary>
        [XmlElement("aggregator")]
        public string Aggregator
        {
            // Every member of this type is a string or string array, so versions and states arrive
            // as text and are not parsed here.
            get { return AggregatorField; }
            set { AggregatorField = value; }
        }

        /// <summary>
        /// <para>
        /// The context element.
        /// </para>
        /// </summary>
        [XmlElement("context")]
        public string Context
        {
            get { return ContextField; }
            set { ContextField = value; }
        }

        /// <summary>
        /// <para>
        /// The health element.
        /// </para>
        /// </summary>
        [XmlElement("health")]
        public string Health
        {
            get { return HealthField; }
            set { HealthField = value; }
        }

        /// <summary>
        /// <para>
        /// The init-state element.
        /// </para>
        /// </summary>
        [XmlElement("init-state")]
        public string InitState
        {
            get { return InitStateField; }
            set { InitStateField = value; }
        }

        /// <summary>
        /// <para>
        /// The mon-version element.
        /// </para>
        /// </summary>
        [XmlElement("mon-version")]
        public string MonVersion
        {
            // MonVersion, PolVersion and SubPolVersions are separate text fields. SubPolVersions
            // is a single string, not an array.
            get { return MonVersionField; }
            set { MonVersionField = value; }
        }

        /// <summary>
        /// <para>
        /// The monitor element.
        /// </para>
        /// </summary>
        [XmlElement("monitor")]
        public string Monitor
        {
            get { return MonitorField; }
            set { MonitorField = value; }
        }

        /// <summary>
        /// <para>
        /// The node element.
        /// </para>
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get { return NodeField; }
            set { NodeField = value; }
        }

        /// <summary>
        /// <para>
        /// The pol-version element.
        /// </para>
        /// </summary>
        [XmlElement("pol-version")]
        public string PolVersion
        {
            get { return PolVersionField; }
            set { PolVersionField = value; }
        }

        /// <summary>
        /// <para>
        /// The resources element.
        /// </para>
        /// </summary>
        [XmlArray("resources")]
        [XmlArrayItem("string")]
        public string[] Resources
        {
            // Each resource is an element named "string" inside resources. A null array omits the
            // wrapper, while an empty one sends it with no items.
            get { return ResourcesField; }
            set { ResourcesField = value; }
        }

        /// <summary>
        /// <para>
        /// The sub-pol-versions element.
        /// </para>
        /// </summary>
        [XmlElement("sub-pol-versions")]
        public string SubPolVersions
        {
            get { return SubPolVersionsField; }
            set { SubPolVersionsField = value; }
        }

        /// <summary>
        /// <para>
        /// The subsystem element.
        /// </para>
        /// </summary>
        [XmlArray("subsystem")]
        [XmlArrayItem("hm-subsystem")]
        public string[] Subsystem
        {
            // Although the name is singular, this holds a list, written as hm-subsystem items
            // inside one subsystem element.
            get { return SubsystemField; }
            set { SubsystemField = value; }
        }
        #endregion

    }

    [XmlRoot("diagnosis-config-get-iter")]
    public partial class DiagnosisConfigGetIter : NaApi<DiagnosisConfigGetIterResult>
    {
        private DiagnosisConfigInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private DiagnosisConfigInfo QueryField;
        private string TagField;

        #region Properties
        /// <summary>
        /// <para>
        /// The desired-attributes element.
        /// </para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public DiagnosisConfigInfo DesiredAttributes
        {
            // The same DiagnosisConfigInfo type serves as desired-attributes, as query and as each
            // returned record. These are independent instances, and filling one does not fill
            // another.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>
        /// The maximum number of records to return in this call.
        /// Default: 20
        /// </para>
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                // Any assignment, null included, raises MaxRecordsSpecified. Leave it unassigned
                // to get the stated default of 20.
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The query element.
        /// </para>
        /// </summary>
        [XmlElement("query")]
        public DiagnosisConfigInfo Query
        {
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag from previous call.
        /// </para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Copy NextTag from the previous DiagnosisConfigGetIterResult to fetch the next page.
            // The first call has no previous tag.
            get { return TagField; }
            set { TagField = value; }
        }
        #endregion

    }

    [XmlRoot("results")]
    public partial class DiagnosisConfigGetIterResult : ApiResult
    {
        private DiagnosisConfigInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties
        /// <summary>
        /// <para>
        /// The attributes-list element.
        /// </para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("diagnosis-config-info")]
        public DiagnosisConfigInfo[] AttributesList
        {
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag for the next call.
        /// </para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Feed this back as Tag on the next request. For example, 30 records at 20 per call
            // come back as 20, then 10.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// <para>
        /// Number of records returned in the API call.
        /// </para>
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords
        {
            // Counts the records in this page only.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
        #endregion

    }

    [XmlRoot("diagnosis-alert-definition-get-iter")]
    public partial class DiagnosisAlertDefinitionGetIter : NaApi<DiagnosisAlertDefinitionGetIterResult>
    {
        private DiagnosisAlertDefinitionInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private DiagnosisAlertDefinitionInfo QueryField;
        private string TagField;

        #region Properties
        /// <summary>
        /// <para>
        /// The desired-attributes element.
        /// </para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public DiagnosisAlertDefinitionInfo DesiredAttributes
        {
            // DiagnosisAlertDefinitionInfo is used for both desired-attributes and query, as two
            // separate elements.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>
        /// The maximum number of records to return in this call.
        /// Default: 20
        /// </para>
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                // As in the config query, any assignment, null included, raises
                // MaxRecordsSpecified.
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The query element.
        /// </para>
        /// </summary>
        [XmlElement("query")]
        public DiagnosisAlertDefinitionInfo Query
        {
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag from previous call.
        /// </para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Set this from the NextTag of the previous alert-definition result to continue
            // paging.
            get { return TagField; }
            set { TagField = value; }
        }
        #endregion

    }

    [XmlRoot("results")]
    public partial class DiagnosisAlertDefinitionGetIterResult : ApiResult
    {
        private DiagnosisAlertDefinitionInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties
        /// <summary>
        /// <para>
        /// The attributes-list element.
        /// </para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("diagnosis-alert-definition-info")]
        public DiagnosisAlertDefinitionInfo[] AttributesList
        {
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag for the next call.
        /// </para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Pass this value as Tag on the next DiagnosisAlertDefinitionGetIter to read the
            // following page.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// <para>
        /// Number of records returned in the API call.
        /// </para>
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords
        {
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
        #endregion

    }
}
