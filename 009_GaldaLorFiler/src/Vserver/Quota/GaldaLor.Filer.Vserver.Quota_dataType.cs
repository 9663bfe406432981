using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Quota {

//==========================================================================
/// <summary>
/// Iterates over the quotas in a Vserver's volumes.
/// </summary>
///
[XmlRoot("quota-report-iter")]
public partial class QuotaReportIter :  NaApi<GaldaLor.Filer.Vserver.Quota.QuotaReportIterResult> {
    private GaldaLor.Filer.Vserver.Quota.Quota DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private string PathField;
    private GaldaLor.Filer.Vserver.Quota.Quota QueryField;
    private string TagField;
    /// <summary>
    ///The fields to return.
    ///</summary>
    [XmlElement("desired-attributes")]
    public GaldaLor.Filer.Vserver.Quota.Quota DesiredAttributes {
        get {return this.DesiredAttributesField;}
        set { this.DesiredAttributesField = value; }
    }

    /// <summary>
    ///The maximum number of records to return in this call.
    ///Default: 20
    ///</summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
        get {return this.MaxRecordsField;}
        // Defaults to 20. For example, 45 quotas take three calls returning 20, 20 and 5.
        set { this.MaxRecordsField = value; MaxRecordsSpecified=true;}
    }

    /// <summary>
    ///The path to the volume/qtree with the quotas.<br>
    ///If specified, the directory listed must exist.<br>
    ///If not specified, the list returned is for ALL volumes'
    ////qtrees' quotas. Default: "/vol/"
    /// </summary>
    ///
    [XmlElement("path")]
    public string Path {
        get {return this.PathField;}
        // If given, the directory must exist. Null lists quotas for all volumes' qtrees, as
        // "/vol/".
        set { this.PathField = value; }
    }

    /// <summary>
    ///A query that specifies which objects to return.
    ///A query may be used as a template for matching objects.
    ///</summary>
    [XmlElement("query")]
    public GaldaLor.Filer.Vserver.Quota.Quota Query {
        get {return this.QueryField;}
        set { this.QueryField = value; }
    }

    /// <summary>
    ///Tag from a previous call.
    ///Default: null
    ///</summary>
    [XmlElement("tag")]
    public string Tag {
        get {return this.TagField;}
        // Null starts from the beginning. Otherwise pass NextTag from the previous result.
        set { this.TagField = value; }
    }
}

//==========================================================================
///
///<summary>
///Results of the quota-report-iter API from Galdalor vserver
///Filer
///</summary>
///
[XmlRoot("results")]
public partial class QuotaReportIterResult : ApiResult {
    private string NextTagField;
    private long? NumRecordsField;
    private GaldaLor.Filer.Vserver.Quota.Quota[] AttributesListField;
    /// <summary>
    ///The next tag is an opaque string that represents a marker.
    ///Use this as the tag in the following API to continue listing your
    ///quotas to get the next max-records worth of quotas.
    ///This element will not appear if there are no more quotas after
    ///those that were returned.
    ///</summary>
    [XmlElement("next-tag")]
    public string NextTag {
        get {return this.NextTagField;}
        // Absent when no quotas remain, so a paging loop stops when this is null.
        set { this.NextTagField = value; }
    }

    /// <summary>
    ///Number of records returned in this call.
    ///</summary>
    [XmlElement("num-records")]
    public long? NumRecords {
        get {return this.NumRecordsField;}
        set { this.NumRecordsField = value; }
    }

    /// <summary>
    ///An element containing attributes of the quotas returned.
    ///</summary>
    [XmlArray("attributes-list"), XmlArrayItem("quota")]
    public GaldaLor.Filer.Vserver.Quota.Quota[] AttributesList {
        get {return this.AttributesListField;}
        set { this.AttributesListField = value; }
    }
}

}
