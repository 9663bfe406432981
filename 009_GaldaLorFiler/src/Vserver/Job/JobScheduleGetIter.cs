/*
 * Request for job-schedule-get-iter, typed to JobScheduleGetIterResult through NaApi.
 * JobScheduleInfo is used twice, as the query filter and as the desired-attributes template, and
 * max-records and tag travel beside them as plain elements.
 */
namespace GaldaLor.Filer.Vserver.Job;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("job-schedule-get-iter")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class JobScheduleGetIter : NaApi<JobScheduleGetIterResult>
{
    private JobScheduleInfo DesiredAttributesField;
    private global::System.Nullable<global::System.Int64> MaxRecordsField;
    /// <summary>
    /// max-records is emitted only while this flag is true. The MaxRecords setter sets it, so a
    /// request that never assigns MaxRecords sends no max-records element at all.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private JobScheduleInfo QueryField;
    /// <summary>
    /// Tag goes out as the tag element when non-null; leaving it null omits the element.
    /// </summary>
    private global::System.String TagField;
    [XmlElement("desired-attributes")]
    public JobScheduleInfo DesiredAttributes
    {
        get
        {
            return this.DesiredAttributesField;
        }
        set
        {
            this.DesiredAttributesField = value;
        }
    }

    [XmlElement("max-records")]
    public System.Nullable<System.Int64> MaxRecords
    {
        get
        {
            return this.MaxRecordsField;
        }
        set
        {
            this.MaxRecordsField = value;
            this.MaxRecordsSpecified = true;
        }
    }

    [XmlElement("query")]
    public JobScheduleInfo Query
    {
        get
        {
            return this.QueryField;
        }
        set
        {
            this.QueryField = value;
        }
    }

    [XmlElement("tag")]
    public System.String Tag
    {
        get
        {
            return this.TagField;
        }
        set
        {
            this.TagField = value;
        }
    }
}
