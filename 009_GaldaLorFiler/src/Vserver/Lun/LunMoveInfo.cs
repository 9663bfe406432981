/*
 * Data object for a lun-move-info element, inheriting NaSerializable, that holds the state of a
 * move from SourcePath to DestinationPath. Status values are plain strings. The optional booleans,
 * the LUN index and the progress percent are nullable, with Specified flags raised by their
 * setters. Cutover time, elapsed time, maximum throughput and the two scanner counters are
 * non-nullable values with no flag, defaulting to 0. Nothing here relates the counters to each
 * other or computes a percentage from them.
 */
namespace GaldaLor.Filer.Vserver.Lun;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("lun-move-info")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class LunMoveInfo : NaSerializable
{
    /// <summary>
    /// Int64 with no Specified flag, so a response missing cutover-time leaves 0, which cannot be
    /// told apart from an explicit 0; ElapsedTime behaves the same way.
    /// </summary>
    private global::System.Int64 CutoverTimeField;
    private global::System.String DestinationPathField;
    private global::System.Int64 ElapsedTimeField;
    /// <summary>
    /// The three boolean states each keep a nullable value plus a flag, so false and not-reported
    /// stay distinct, unlike CutoverTime above.
    /// </summary>
    private global::System.Nullable<global::System.Boolean> IsDestinationReadyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDestinationReadySpecified;
    private global::System.Nullable<global::System.Boolean> IsPromotedLateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPromotedLateSpecified;
    private global::System.Nullable<global::System.Boolean> IsSnapshotFencedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnapshotFencedSpecified;
    /// <summary>
    /// JobStatus, JobUuid and LastFailureReason are plain strings omitted when null. Each setter in
    /// this class writes only its own field and flag, so LastFailureReason is not cleared when
    /// other values change.
    /// </summary>
    private global::System.String JobStatusField;
    private global::System.String JobUuidField;
    private global::System.String LastFailureReasonField;
    /// <summary>
    /// Nullable Int64 paired with LunIndexSpecified: an index of 0 is a real value here, while null
    /// with the flag false means no lun-index was given.
    /// </summary>
    private global::System.Nullable<global::System.Int64> LunIndexField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
    /// <summary>
    /// Decimal with no flag: an absent max-throughput reads as 0, and no unit is applied in this
    /// class.
    /// </summary>
    private global::System.Decimal MaxThroughputField;
    /// <summary>
    /// The percent is held as given; nothing clamps it to the range 0 to 100, so an out-of-range
    /// value such as 120 is kept unchanged.
    /// </summary>
    private global::System.Nullable<global::System.Int32> ProgressPercentField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ProgressPercentSpecified;
    /// <summary>
    /// ScannerProgress and ScannerTotal are independent decimals, and nothing here derives
    /// ProgressPercent from them. A caller dividing 50 by 200 gets 25 percent, but must guard
    /// against a ScannerTotal of 0, which decimal division rejects with DivideByZeroException.
    /// </summary>
    private global::System.Decimal ScannerProgressField;
    private global::System.Decimal ScannerTotalField;
    /// <summary>
    /// SourcePath and DestinationPath are stored apart, with no check that they differ.
    /// </summary>
    private global::System.String SourcePathField;
    private global::System.String VserverField;
    [XmlElement(ElementName = "cutover-time")]
    public System.Int64 CutoverTime
    {
        get
        {
            return this.CutoverTimeField;
        }
        set
        {
            this.CutoverTimeField = value;
        }
    }

    [XmlElement(ElementName = "destination-path")]
    public System.String DestinationPath
    {
        get
        {
            return this.DestinationPathField;
        }
        set
        {
            this.DestinationPathField = value;
        }
    }

    [XmlElement(ElementName = "elapsed-time")]
    public System.Int64 ElapsedTime
    {
        get
        {
            return this.ElapsedTimeField;
        }
        set
        {
            this.ElapsedTimeField = value;
        }
    }

    [XmlElement(ElementName = "is-destination-ready")]
    public System.Nullable<System.Boolean> IsDestinationReady
    {
        get
        {
            return this.IsDestinationReadyField;
        }
        set
        {
            this.IsDestinationReadyField = value;
            this.IsDestinationReadySpecified = true;
        }
    }

    [XmlElement(ElementName = "is-promoted-late")]
    public System.Nullable<System.Boolean> IsPromotedLate
    {
        get
        {
            return this.IsPromotedLateField;
        }
        set
        {
            this.IsPromotedLateField = value;
            this.IsPromotedLateSpecified = true;
        }
    }

    [XmlElement(ElementName = "is-snapshot-fenced")]
    public System.Nullable<System.Boolean> IsSnapshotFenced
    {
        get
        {
            return this.IsSnapshotFencedField;
        }
        set
        {
            this.IsSnapshotFencedField = value;
            this.IsSnapshotFencedSpecified = true;
        }
    }

    [XmlElement(ElementName = "job-status")]
    public System.String JobStatus
    {
        get
        {
            return this.JobStatusField;
        }
        set
        {
            this.JobStatusField = value;
        }
    }

    [XmlElement(ElementName = "job-uuid")]
    public System.String JobUuid
    {
        get
        {
            return this.JobUuidField;
        }
        set
        {
            this.JobUuidField = value;
        }
    }

    [XmlElement(ElementName = "last-failure-reason")]
    public System.String LastFailureReason
    {
        get
        {
            return this.LastFailureReasonField;
        }
        set
        {
            this.LastFailureReasonField = value;
        }
    }

    [XmlElement(ElementName = "lun-index")]
    public System.Nullable<System.Int64> LunIndex
    {
        get
        {
            return this.LunIndexField;
        }
        set
        {
            this.LunIndexField = value;
            this.LunIndexSpecified = true;
        }
    }

    [XmlElement(ElementName = "max-throughput")]
    public System.Decimal MaxThroughput
    {
        get
        {
            return this.MaxThroughputField;
        }
        set
        {
            this.MaxThroughputField = value;
        }
    }

    [XmlElement(ElementName = "progress-percent")]
    public System.Nullable<System.Int32> ProgressPercent
    {
        get
        {
            return this.ProgressPercentField;
        }
        set
        {
            this.ProgressPercentField = value;
            // As with the other flags, this one is raised even when null is assigned.
            this.ProgressPercentSpecified = true;
        }
    }

    [XmlElement(ElementName = "scanner-progress")]
    public System.Decimal ScannerProgress
    {
        get
        {
            return this.ScannerProgressField;
        }
        set
        {
            this.ScannerProgressField = value;
        }
    }

    [XmlElement(ElementName = "scanner-total")]
    public System.Decimal ScannerTotal
    {
        get
        {
            return this.ScannerTotalField;
        }
        set
        {
            this.ScannerTotalField = value;
        }
    }

    [XmlElement(ElementName = "source-path")]
    public System.String SourcePath
    {
        get
        {
            return this.SourcePathField;
        }
        set
        {
            this.SourcePathField = value;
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
