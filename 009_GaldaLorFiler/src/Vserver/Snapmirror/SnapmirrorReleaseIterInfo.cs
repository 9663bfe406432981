/*
 * Maps one snapmirror-release-iter-info element: an optional error code with its Specified flag,
 * an error message, an operation id string and a nested SnapmirrorDestinationInfo key.
 */
namespace GaldaLor.Filer.Vserver.Snapmirror
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("snapmirror-release-iter-info")]
  public partial class SnapmirrorReleaseIterInfo : GaldaLor.NaSerializable 
  {
    /// <summary>
    /// ErrorCode is long? with an XmlIgnore'd ErrorCodeSpecified companion. XmlSerializer sets the
    /// flag when it reads error-code, and the setter sets it on every assignment, null included.
    /// </summary>
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    private string ResultOperationIdField;
    private SnapmirrorDestinationInfo SnapmirrorKeyField;
    [System.Xml.Serialization.XmlElementAttribute("error-code")]
    public long? ErrorCode
    {
      get
      {
        return this.ErrorCodeField;
      }
      set
      {
        this.ErrorCodeField = value;
        this.ErrorCodeSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("error-message")]
    public string ErrorMessage
    {
      get
      {
        return this.ErrorMessageField;
      }
      set
      {
        this.ErrorMessageField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("result-operation-id")]
    public string ResultOperationId
    {
      get
      {
        return this.ResultOperationIdField;
      }
      set
      {
        this.ResultOperationIdField = value;
      }
    }
    
    /// <summary>
    /// The key is a nested object under snapmirror-key, serialized with SnapmirrorDestinationInfo's
    /// own element mapping. A null key is left out.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("snapmirror-key")]
    public SnapmirrorDestinationInfo SnapmirrorKey
    {
      get
      {
        return this.SnapmirrorKeyField;
      }
      set
      {
        this.SnapmirrorKeyField = value;
      }
    }
  }
}
