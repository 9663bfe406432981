/*
 * Builds a volume-clone-split-start request for one volume and reads back a result with an error
 * code, error message, job id and status. The error code and job id are nullable and paired with
 * Specified flags. The strings are null when their elements are absent.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("volume-clone-split-start")]
  public partial class VolumeCloneSplitStart : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Volume.VolumeCloneSplitStartResult>
  {
    private string VolumeField;
    [System.Xml.Serialization.XmlElementAttribute("volume")]
    public string Volume
    {
      get
      {
        return this.VolumeField;
      }
      set
      {
        this.VolumeField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class VolumeCloneSplitStartResult : GaldaLor.ApiResult
  {
    /// <summary>
    /// ResultErrorCode and ResultStatus are read independently, and nothing in this class decides
    /// success from them. Callers inspect both.
    /// </summary>
    private long? ResultErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
    private string ResultErrorMessageField;
    /// <summary>
    /// The job id is decimal?, not long?, so it holds every digit of a large integer.
    /// ResultJobidSpecified tells whether result-jobid was read.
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
