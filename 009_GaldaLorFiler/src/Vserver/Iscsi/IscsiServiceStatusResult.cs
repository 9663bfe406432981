/*
 * Response to iscsi-service-status holding one nullable flag, is-available. It is null rather than
 * false when the response lacks that element, so callers must tell the two apart.
 */
namespace GaldaLor.Filer.Vserver.Iscsi;

#region Using Directives

using global::System;
using global::System.Xml.Serialization;

#endregion

[XmlRoot("results")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class IscsiServiceStatusResult
: global::GaldaLor.ApiResult
{
    private bool? IsAvailableField;
    [XmlElement("is-available")]
    public bool? IsAvailable
    {
        get
        {
            return this.IsAvailableField;
        }
        set
        {
            this.IsAvailableField = value;
        }
    }
}
