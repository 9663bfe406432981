/*
 * Builds a volume-restrict-async request naming one volume and reads back a result with an error
 * code, error message, job id and status. The two nullable result values carry Specified flags,
 * which XmlSerializer sets when it reads their elements. The two strings stay null when their
 * elements are absent.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("volume-restrict-async")]
  public partial class VolumeRestrictAsync : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Volume.VolumeRestrictAsyncResult>
  {
    /// <summary>
    /// The volume name is the only request parameter. A null name leaves volume-name out, so the
    /// request is written as an empty element.
    /// </summary>
    private string VolumeNameField;
    [System.Xml.Serialization.XmlElementAttribute("volume-name")]
    public string VolumeName
    {
      get
      {
        return this.VolumeNameField;
      }
      set
      {
        this.VolumeNameField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class VolumeRestrictAsyncResult : GaldaLor.ApiResult
  {
    private long? ResultErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
    private string ResultErrorMessageField;
    /// <summary>
    /// The job id is decimal?, so large integer ids keep every digit. ResultJobidSpecified is true
    /// once result-jobid has been read or the property has been assigned.
    /// </summary>
    private decimal? ResultJobidField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
    private string ResultStatusField;
    [System.Xml.Serialization.XmlElementAttribute("result-error-code")]
    public long? ResultErrorCode
    {
      get
      {
        return this.ResultErrorCodeField;
      }
      set
      {
        this.ResultErrorCodeField = value;
        this.ResultErrorCodeSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("result-error-message")]
    public string ResultErrorMessage
    {
      get
      {
        return this.ResultErrorMessageField;
      }
      set
      {
        this.ResultErrorMessageField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("result-jobid")]
    public decimal? ResultJobid
    {
      get
      {
        return this.ResultJobidField;
      }
      set
      {
        this.ResultJobidField = value;
        this.ResultJobidSpecified = true;
      }
    }
    
    /// <summary>
    /// The status is kept as raw text, and nothing here maps it to a fixed set of values or checks
    /// it against ResultErrorCode.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("result-status")]
    public string ResultStatus
    {
      get
      {
        return this.ResultStatusField;
      }
      set
      {
        this.ResultStatusField = value;
      }
    }
  }
}
