/*
 * Request for gpo-get-iter, typed to GpoGetIterResult through NaApi and serialized under that root
 * name. GpoConfig serves as both the query filter and the desired-attributes template, with
 * max-records and tag as plain elements beside them.
 */
namespace GaldaLor.Filer.Vserver.Gpo;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("gpo-get-iter")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class GpoGetIter : NaApi<GpoGetIterResult>
{
    private GpoConfig DesiredAttributesField;
    private global::System.Nullable<global::System.Int64> MaxRecordsField;
    /// <summary>
    /// Controls whether max-records is written. The MaxRecords setter sets it to true on any
    /// assignment, and a caller can set it to false to drop the element again.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private GpoConfig QueryField;
    private global::System.String TagField;
    [XmlElement("desired-attributes")]
    public GpoConfig DesiredAttributes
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
    public GpoConfig Query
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
