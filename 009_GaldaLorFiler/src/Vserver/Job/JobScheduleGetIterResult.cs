/*
 * Response to job-schedule-get-iter read from a results root: job-schedule-info records under
 * attributes-list, a next-tag string and a nullable num-records count, on top of ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Job;
using System = global::System;

#region Using Directives

using global::System;
using global::System.Xml.Serialization;

#endregion

[XmlRoot("results")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class JobScheduleGetIterResult
: global::GaldaLor.ApiResult
{
    private JobScheduleInfo[] AttributesListField;
    private global::System.String NextTagField;
    /// <summary>
    /// Nullable and without a flag, so an absent num-records element leaves null instead of 0.
    /// NumRecords is not derived from AttributesList, and the two are not checked against each
    /// other.
    /// </summary>
    private global::System.Nullable<global::System.Int64> NumRecordsField;
    [XmlArray("attributes-list")]
    [XmlArrayItem("job-schedule-info")]
    public JobScheduleInfo[] AttributesList
    {
        get
        {
            return this.AttributesListField;
        }
        set
        {
            this.AttributesListField = value;
        }
    }

    [XmlElement("next-tag")]
    public System.String NextTag
    {
        get
        {
            return this.NextTagField;
        }
        set
        {
            this.NextTagField = value;
        }
    }

    [XmlElement("num-records")]
    public System.Nullable<System.Int64> NumRecords
    {
        get
        {
            return this.NumRecordsField;
        }
        set
        {
            this.NumRecordsField = value;
        }
    }
}
