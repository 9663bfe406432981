/*
 * Response to file-punch-hole-iter, read from a results root; beyond what ApiResult carries it
 * holds only the next-tag string, which stays null when that element is absent.
 */
namespace GaldaLor.Filer.Vserver.File;

#region Using Directives

using global::System;
using global::System.Xml.Serialization;

#endregion

[XmlRoot("results")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class FilePunchHoleIterResult
: global::GaldaLor.ApiResult
{
    private global::System.String NextTagField;
    [XmlElement("next-tag")]
    public global::System.String NextTag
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
}
