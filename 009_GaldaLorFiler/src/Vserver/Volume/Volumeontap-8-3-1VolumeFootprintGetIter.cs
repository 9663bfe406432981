/*
 * Describes a volume-footprint-get-iter request and its results. The request carries two
 * FootprintInfo objects, a record limit and a tag. The result carries an array of FootprintInfo, a
 * next tag and a record count. Request and result use the same FootprintInfo type, so records
 * returned in AttributesList have the same shape as the Query and DesiredAttributes objects sent.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("volume-footprint-get-iter")]
  public partial class VolumeFootprintGetIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Volume.VolumeFootprintGetIterResult>
  {
    /// <summary>
    /// DesiredAttributes and Query are both FootprintInfo. Either one is left out when null, so a
    /// request with neither set sends only whatever else was assigned.
    /// </summary>
    private FootprintInfo DesiredAttributesField;
    private long? MaxRecordsField;
    /// <summary>
    /// XmlIgnore keeps the flag out of the XML. XmlSerializer writes max-records only while the
    /// flag is true, and the MaxRecords setter sets it on every assignment.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private FootprintInfo QueryField;
    private string TagField;
    [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
    public FootprintInfo DesiredAttributes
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
    
    [System.Xml.Serialization.XmlElementAttribute("max-records")]
    public long? MaxRecords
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
    
    [System.Xml.Serialization.XmlElementAttribute("query")]
    public FootprintInfo Query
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
    
    /// <summary>
    /// Tag is a plain string. A NextTag value from the result can be copied into it unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("tag")]
    public string Tag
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
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class VolumeFootprintGetIterResult : GaldaLor.ApiResult
  {
    private FootprintInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Records are footprint-info children of attributes-list. A missing wrapper leaves the array
    /// null, so check for null before iterating.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("footprint-info")]
    [System.Xml.Serialization.XmlArray("attributes-list")]
    public FootprintInfo[] AttributesList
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
    
    [System.Xml.Serialization.XmlElementAttribute("next-tag")]
    public string NextTag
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
    
    /// <summary>
    /// NumRecords has no Specified companion. After reading it is either null or the parsed number.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("num-records")]
    public long? NumRecords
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
}
