/*
 * Response to lun-get-maxsize read from a results root, carrying three nullable decimal sizes:
 * with-complete-snapshot-reserve, with-snapshot-reserve and without-snapshot-reserve.
 */
namespace GaldaLor.Filer.Vserver.Lun;
using System = global::System;

#region Using Directives

using global::System;
using global::System.Xml.Serialization;

#endregion

[XmlRoot("results")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class LunGetMaxsizeResult
: global::GaldaLor.ApiResult
{
    /// <summary>
    /// Decimals let sizes beyond the Int64 range still parse. Each is null when its element is
    /// absent, and the three are independent, so no ordering between them is checked or enforced
    /// here.
    /// </summary>
    private global::System.Nullable<global::System.Decimal> WithCompleteSnapshotReserveField;
    private global::System.Nullable<global::System.Decimal> WithSnapshotReserveField;
    /// <summary>
    /// WithoutSnapshotReserve and the two With values are read separately, and none is derived from
    /// another in this class.
    /// </summary>
    private global::System.Nullable<global::System.Decimal> WithoutSnapshotReserveField;
    [XmlElement("with-complete-snapshot-reserve")]
    public System.Nullable<System.Decimal> WithCompleteSnapshotReserve
    {
        get
        {
            return this.WithCompleteSnapshotReserveField;
        }
        set
        {
            this.WithCompleteSnapshotReserveField = value;
        }
    }

    [XmlElement("with-snapshot-reserve")]
    public System.Nullable<System.Decimal> WithSnapshotReserve
    {
        get
        {
            return this.WithSnapshotReserveField;
        }
        set
        {
            this.WithSnapshotReserveField = value;
        }
    }

    [XmlElement("without-snapshot-reserve")]
    public System.Nullable<System.Decimal> WithoutSnapshotReserve
    {
        get
        {
            return this.WithoutSnapshotReserveField;
        }
        set
        {
            this.WithoutSnapshotReserveField = value;
        }
    }
}
