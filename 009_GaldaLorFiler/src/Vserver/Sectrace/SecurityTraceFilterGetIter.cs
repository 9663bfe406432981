using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Sectrace {

///<summary>
///Get a list of security trace filters.
///</summary>
[XmlRoot("security-trace-filter-get-iter")]
public partial class SecurityTraceFilterGetIter : NaApi<SecurityTraceFilterGetIterResult>  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
    /// The fields to return.
    /// </summary>

    [XmlElement("desired-attributes")]
    public SecurityTraceFilterAttributes DesiredAttributes {
        get {
            return this.DesiredAttributesField;
        }
        set {
            this.DesiredAttributesField = value;
        }
    }

    private SecurityTraceFilterAttributes DesiredAttributesField;

    /// <summary>
    /// The maximum number of records to return in this call. Default: 20
    /// </summary>

    [XmlElement("max-records")]
    public Nullable<long> MaxRecords {
        // Unset means 20 records per call. Follow the returned tag to read further records.
        get {
            return this.MaxRecordsField;
        }
        set {
            this.MaxRecordsField = value;
            // Assigning the property, null included, sets MaxRecordsSpecified.
            MaxRecordsSpecified = true;
        }
    }

    private Nullable<long> MaxRecordsField;

    /// <summary>
    /// A query that specifies which objects to return. A query could be specified on
    /// any number of attributes in the security trace filter object.
    /// </summary>

    [XmlElement("query")]
    public SecurityTraceFilterAttributes Query {
        // Null members of Query are omitted and so do not filter.
        get {
            return this.QueryField;
        }
        set {
            this.QueryField = value;
        }
    }

    private SecurityTraceFilterAttributes QueryField;

    /// <summary>
    /// Tag from a previous call.
    /// </summary>

    [XmlElement("tag")]
    public string Tag {
        // Leave Tag null for the first call, and pass the previous continuation tag on later
        // calls.
        get {
            return this.TagField;
        }
        set {
            this.TagField = value;
        }
    }

    private string TagField;
}
}
