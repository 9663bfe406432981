/*
 * Describes a diagnosis-alert-get-iter request and its results. The request carries two
 * DiagnosisAlertInfo objects, a record limit and a tag string. The result returns an array of
 * DiagnosisAlertInfo, a next-tag string and a record count. The request's Tag and the result's
 * NextTag are both strings, so a NextTag value can be assigned directly to Tag on a new request.
 */
namespace GaldaLor.Filer.Diagnosis
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("diagnosis-alert-get-iter")]
  public partial class DiagnosisAlertGetIter : GaldaLor.NaApi<GaldaLor.Filer.Diagnosis.DiagnosisAlertGetIterResult>
  {
    /// <summary>
    /// DesiredAttributes and Query share the DiagnosisAlertInfo type, so one object shape serves
    /// both elements. Each one is left out of the XML when null.
    /// </summary>
    private DiagnosisAlertInfo DesiredAttributesField;
    private long? MaxRecordsField;
    /// <summary>
    /// MaxRecords is written only while this flag is true, and its setter sets the flag on any
    /// assignment.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private DiagnosisAlertInfo QueryField;
    private string TagField;
    [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
    public DiagnosisAlertInfo DesiredAttributes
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
    public DiagnosisAlertInfo Query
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
  public partial class DiagnosisAlertGetIterResult : GaldaLor.ApiResult
  {
    private DiagnosisAlertInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Each alert is one diagnosis-alert-info child of attributes-list. A reply without that
    /// wrapper leaves the array null, not empty.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("diagnosis-alert-info")]
    [System.Xml.Serialization.XmlArray("attributes-list")]
    public DiagnosisAlertInfo[] AttributesList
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
    /// NumRecords has no Specified flag, unlike MaxRecords in the request. After reading, its
    /// presence shows only as a non-null value.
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
