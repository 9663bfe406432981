/*
 * Data object for a fileservice-audit-config element, inheriting NaSerializable rather than NaApi,
 * so it is a payload carried inside other messages rather than a request type. The optional
 * booleans and the rotate limit each pair a nullable field with a public Specified flag that their
 * setters raise, which lets XmlSerializer omit them until they are assigned. The rotation schedule
 * is split into five int arrays, one per cron field, each wrapped in its own element with its own
 * item name. RotateSize is a plain decimal with no such flag.
 */
namespace GaldaLor.Filer.Vserver.FileserviceAudit;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("fileservice-audit-config")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class FileserviceAuditConfig : NaSerializable
{
    private global::System.Nullable<global::System.Boolean> AuditGuaranteeField;
    /// <summary>
    /// XmlIgnore keeps this flag out of the XML, while XmlSerializer still reads it by name to
    /// decide whether audit-guarantee is written. On deserializing, it ends up true when the
    /// element is present.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AuditGuaranteeSpecified;
    private global::System.String DestinationField;
    /// <summary>
    /// Events serialize as an events wrapper holding one audit-events item per string; a null array
    /// omits the wrapper.
    /// </summary>
    private string[] EventsField;
    private global::System.String FormatField;
    private global::System.Nullable<global::System.Boolean> IsEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
    private global::System.Nullable<global::System.Int64> RotateLimitField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RotateLimitSpecified;
    /// <summary>
    /// Each of the five RotateSchedule arrays holds one cron field. For example, RotateScheduleHour
    /// = new[] { 2, 14 } is written as two cron-hour items under rotate-schedule-hour.
    /// </summary>
    private int[] RotateScheduleDayField;
    private int[] RotateScheduleDayofweekField;
    private int[] RotateScheduleHourField;
    private int[] RotateScheduleMinuteField;
    private int[] RotateScheduleMonthField;
    /// <summary>
    /// Non-nullable and without a Specified flag, so RotateSize cannot be marked absent here; an
    /// unassigned RotateSize reads as 0.
    /// </summary>
    private global::System.Decimal RotateSizeField;
    private global::System.String RotationScheduleDescriptionField;
    private global::System.String VserverField;
    [XmlElement(ElementName = "audit-guarantee")]
    public System.Nullable<System.Boolean> AuditGuarantee
    {
        get
        {
            return this.AuditGuaranteeField;
        }
        set
        {
            this.AuditGuaranteeField = value;
            // Raising the flag here means any assignment counts as specified, null included, and
            // this setter does not lower it again.
            this.AuditGuaranteeSpecified = true;
        }
    }

    [XmlElement(ElementName = "destination")]
    public System.String Destination
    {
        get
        {
            return this.DestinationField;
        }
        set
        {
            this.DestinationField = value;
        }
    }

    [XmlArray("events")]
    [XmlArrayItem("audit-events")]
    public string[] Events
    {
        get
        {
            return this.EventsField;
        }
        set
        {
            this.EventsField = value;
        }
    }

    [XmlElement(ElementName = "format")]
    public System.String Format
    {
        get
        {
            return this.FormatField;
        }
        set
        {
            this.FormatField = value;
        }
    }

    [XmlElement(ElementName = "is-enabled")]
    public System.Nullable<System.Boolean> IsEnabled
    {
        get
        {
            return this.IsEnabledField;
        }
        set
        {
            this.IsEnabledField = value;
            this.IsEnabledSpecified = true;
        }
    }

    [XmlElement(ElementName = "rotate-limit")]
    public System.Nullable<System.Int64> RotateLimit
    {
        get
        {
            return this.RotateLimitField;
        }
        set
        {
            this.RotateLimitField = value;
            this.RotateLimitSpecified = true;
        }
    }

    [XmlArray("rotate-schedule-day")]
    [XmlArrayItem("cron-day-of-month")]
    public int[] RotateScheduleDay
    {
        get
        {
            return this.RotateScheduleDayField;
        }
        set
        {
            this.RotateScheduleDayField = value;
        }
    }

    [XmlArray("rotate-schedule-dayofweek")]
    [XmlArrayItem("cron-day-of-week")]
    public int[] RotateScheduleDayofweek
    {
        get
        {
            return this.RotateScheduleDayofweekField;
        }
        set
        {
            this.RotateScheduleDayofweekField = value;
        }
    }

    [XmlArray("rotate-schedule-hour")]
    [XmlArrayItem("cron-hour")]
    public int[] RotateScheduleHour
    {
        get
        {
            return this.RotateScheduleHourField;
        }
        set
        {
            this.RotateScheduleHourField = value;
        }
    }

    [XmlArray("rotate-schedule-minute")]
    [XmlArrayItem("cron-minute")]
    public int[] RotateScheduleMinute
    {
        get
        {
            return this.RotateScheduleMinuteField;
        }
        set
        {
            this.RotateScheduleMinuteField = value;
        }
    }

    [XmlArray("rotate-schedule-month")]
    [XmlArrayItem("cron-month")]
    public int[] RotateScheduleMonth
    {
        get
        {
            return this.RotateScheduleMonthField;
        }
        set
        {
            this.RotateScheduleMonthField = value;
        }
    }

    [XmlElement(ElementName = "rotate-size")]
    public System.Decimal RotateSize
    {
        get
        {
            return this.RotateSizeField;
        }
        set
        {
            this.RotateSizeField = value;
        }
    }

    [XmlElement(ElementName = "rotation-schedule-description")]
    public System.String RotationScheduleDescription
    {
        get
        {
            return this.RotationScheduleDescriptionField;
        }
        set
        {
            this.RotationScheduleDescriptionField = value;
        }
    }

    [XmlElement(ElementName = "vserver")]
    public System.String Vserver
    {
        get
        {
            return this.VserverField;
        }
        set
        {
            this.VserverField = value;
        }
    }
}
