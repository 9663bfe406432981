namespace GaldaLor.Filer.Vserver.File;

#region Using Directives

using global::System;
using System.Xml.Serialization;

#endregion

[XmlRoot("results")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class FilePunchHoleIterResult
: global::GaldaLor.ApiResult
{
    /// <summary>
    /// The reply holds only NextTag, which is null when the element is absent.
    /// </summary>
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
}
