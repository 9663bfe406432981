/*
 * Request and result for nfs-exportfs-append-rules-2. The request sends an array of
 * exports-rule-info-2 entries plus optional persistent and verbose flags, and the result lists
 * exported and loaded path names. Both result lists reuse PathnameInfo from the Snaplock
 * namespace.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Nfs
{
  [XmlRoot("nfs-exportfs-append-rules-2")]
  public partial class NfsExportfsAppendRules2 : NaApi<GaldaLor.Filer.Nfs.NfsExportfsAppendRules2Result> 
  {
    private bool? PersistentField;
    /// <summary>
    /// Persistent and Verbose are sent only after being assigned, because each setter turns on the
    /// Specified flag that XmlSerializer checks.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentSpecified;
    private bool? VerboseField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
    [XmlElement("persistent")]
    public bool?  Persistent
    {
      get { return PersistentField; }
      set
      {
        PersistentField = value;
        PersistentSpecified = true;
      }
    }
    [XmlArray("rules")]
    [XmlArrayItem("exports-rule-info-2")]
    public ExportsRuleInfo2[] Rules { get; set; }
    [XmlElement("verbose")]
    public bool?  Verbose
    {
      get { return VerboseField; }
      set
      {
        VerboseField = value;
        VerboseSpecified = true;
      }
    }
  }  
  [XmlRoot("results")]
  public class NfsExportfsAppendRules2Result : ApiResult 
  {
    /// <summary>
    /// Both lists use pathname-info items but sit in different wrapper elements: exported-pathnames
    /// and loaded-pathnames.
    /// </summary>
    [XmlArrayItem("pathname-info")]
    [XmlArray("exported-pathnames")]
    public GaldaLor.Filer.Snaplock.PathnameInfo[] ExportedPathnames { get; set; }
    [XmlArray("loaded-pathnames")]
    [XmlArrayItem("pathname-info")]
    public GaldaLor.Filer.Snaplock.PathnameInfo[] LoadedPathnames { get; set; }
  }  
}
