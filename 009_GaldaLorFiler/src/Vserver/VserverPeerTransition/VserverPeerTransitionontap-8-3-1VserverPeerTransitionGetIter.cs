/*
 * Describes a vserver-peer-transition-get-iter request and its results. The request carries two
 * VserverPeerTransitionInfo objects, a record limit and a tag. The result carries an array of the
 * same info type, a next tag and a record count. The optional limit is written only while
 * MaxRecordsSpecified is true, and every reference-typed value is left out of the XML while null.
 */
namespace GaldaLor.Filer.Vserver.VserverPeerTransition
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("vserver-peer-transition-get-iter")]
  public partial class VserverPeerTransitionGetIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.VserverPeerTransition.VserverPeerTransitionGetIterResult>
  {
    /// <summary>
    /// Both objects share the VserverPeerTransitionInfo type, and each is serialized under its own
    /// element name.
    /// </summary>
    private VserverPeerTransitionInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private VserverPeerTransitionInfo QueryField;
    private string TagField;
    [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
    public VserverPeerTransitionInfo DesiredAttributes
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
        // The flag is raised on any assignment, null included. Clear MaxRecordsSpecified directly
        // to stop max-records from being considered for output.
        this.MaxRecordsSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("query")]
    public VserverPeerTransitionInfo Query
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
  public partial class VserverPeerTransitionGetIterResult : GaldaLor.ApiResult
  {
    private VserverPeerTransitionInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Entries are vserver-peer-transition-info children of attributes-list. Without the wrapper
    /// the array stays null rather than empty.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("vserver-peer-transition-info")]
    [System.Xml.Serialization.XmlArray("attributes-list")]
    public VserverPeerTransitionInfo[] AttributesList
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
    
    /// <summary>
    /// NextTag and the request's Tag are both strings, so a value read here can be assigned
    /// unchanged to Tag on a new request.
    /// </summary>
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
    /// NumRecords has no Specified flag. A reply without num-records leaves it null, so do not
    /// treat it as 0.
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
