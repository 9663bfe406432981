/*
 * Request for lun-get-maxsize, typed to LunGetMaxsizeResult through NaApi; it sends a path and a
 * type, both plain strings that are omitted when null and otherwise written unchanged.
 */
namespace GaldaLor.Filer.Vserver.Lun;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("lun-get-maxsize")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class LunGetMaxsize : NaApi<LunGetMaxsizeResult>
{
    /// <summary>
    /// Not checked for form or existence before sending.
    /// </summary>
    private global::System.String PathField;
    private global::System.String TypeField;
    [XmlElement("path")]
    public System.String Path
    {
        get
        {
            return this.PathField;
        }
        set
        {
            this.PathField = value;
        }
    }

    [XmlElement("type")]
    public System.String Type
    {
        get
        {
            return this.TypeField;
        }
        set
        {
            this.TypeField = value;
        }
    }
}
