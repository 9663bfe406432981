/*
 * Request object for the file-punch-hole-iter call. It serializes to a file-punch-hole-iter root
 * holding a path, a tag and an attributes-list of hole-range-info items, and names
 * FilePunchHoleIterResult as its response type through the NaApi generic argument.
 */
namespace GaldaLor.Filer.Vserver.File;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("file-punch-hole-iter")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class FilePunchHoleIter : NaApi<FilePunchHoleIterResult>
{
    private HoleRangeInfo[] AttributesListField;
    private global::System.String PathField;
    private global::System.String TagField;
    /// <summary>
    /// A null array leaves the attributes-list wrapper out of the XML, while an empty array still
    /// writes the wrapper with no items.
    /// </summary>
    [XmlArray("attributes-list")]
    [XmlArrayItem("hole-range-info")]
    public HoleRangeInfo[] AttributesList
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
