using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Iterate over a list of job schedule intervals. This API could be used to meet
    /// the needs of record-oriented environments such as ZAPI. The caller typically
    /// creates a query in the input and retrieves the filer output in several smaller
    /// chunks. When creating an iterator, a query may be specified, as well as the
    /// maximum number of records that should be returned in a single call. An iterator
    /// identifier and the first set of records will be returned. If an iterator is
    /// created with multiple records remaining, then an iterator identifier will also
    /// be returned. The provided query is used in all subsequent calls. To iterate
    /// through the set of all batch jobs, the iterator identifier should be passed
    /// in a 'tag' parameter, and new records will be returned in each call until no
    /// records are returned, signifying the iteration is complete. At that Point, the
    /// iterator identifier will be invalid and the provided tag can no longer be used
    /// for retrieving records.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>desired-attributes: Specify the attributes that should be part of each element
    /// returned in attributes-list.</li>
    /// <li>max-records: The maximum number of records to return in this call. Default: 20</li>
    /// <li>query: If this element is not provided, no restrictions on the job
    /// schedules are used. It can be constructed using the field names from job-interval-schedule-info.</li>
    /// <li>tag: Tag from the previous job-schedule-interval-get-iter API. The API
    /// will fetch records next to the given tag. Only the records at the end of the output
    /// would have a non-empty &lt;next-tag&gt; tag. This tag should be used in the next
    /// call of the API. On the first call, the API could be called either without a
    /// tag or with an empty-value tag.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("job-schedule-interval-get-iter")]
public partial class JobScheduleIntervalGetIter : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Job.JobScheduleIntervalGetIterResult> {
    private GaldaLor.Filer.Vserver.Job.JobScheduleIntervalInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private GaldaLor.Filer.Vserver.Job.JobScheduleIntervalInfo QueryField;
    private string TagField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
    public GaldaLor.Filer.Vserver.Job.JobScheduleIntervalInfo DesiredAttributes {
        // JobScheduleIntervalInfo serves as the field selector here and as the filter template in
        // Query.
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("max-records")]
    public long? MaxRecords {
        get { return this.MaxRecordsField; }
        // Assigning it, even to null, also sets MaxRecordsSpecified. When unset, 20 records per
        // call is the default.
        set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("query")]
    public GaldaLor.Filer.Vserver.Job.JobScheduleIntervalInfo Query {
        // The query given when the iterator is created applies to all later calls of that
        // iteration.
        get { return this.QueryField; }
        set { this.QueryField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("tag")]
    public string Tag {
        // Leave null or empty on the first call. Once a call returns no records, the iteration is
        // over and this tag can no longer be used.
        get { return this.TagField; }
        set { this.TagField = value; }
    }
}

    /// <summary>
    /// <p>Provides job interval schedule info.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>attributes-list: Contains a list of JobIntervalSchedule objects.</li>
    /// <li>next-tag: Tag denoting from where another iteration should resume. Only the records
    /// at the end of the output would have a non-empty &lt;next-tag&gt;.</li>
    /// <li>num-records: This field shows the number of records returned in this iteration.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class JobScheduleIntervalGetIterResult : GaldaLor.ApiResult {
    private GaldaLor.Filer.Vserver.Job.JobScheduleIntervalInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
    [System.Xml.Serialization.XmlArrayItemAttribute("job-schedule-interval-info", IsNullable=false)]
    public GaldaLor.Filer.Vserver.Job.JobScheduleIntervalInfo[] AttributesList {
        // A call with no records marks the end of iteration. Check for null as well as an empty
        // array.
        get { return this.AttributesListField; }
        set { this.AttributesListField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("next-tag")]
    public string NextTag {
        // Only the records at the end of the output carry a non-empty next-tag. Pass that value as
        // Tag.
        get { return this.NextTagField; }
        set { this.NextTagField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("num-records")]
    public long? NumRecords {
        get { return this.NumRecordsField; }
        set { this.NumRecordsField = value; }
    }
}
}
