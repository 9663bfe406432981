/*
 * Request and result for file-list-directory-iter-start. The request sends a path and an optional
 * encoded flag, and the result returns a record count and a tag string; NaApi ties the request
 * type to its result type.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.File
{
  [XmlRoot("file-list-directory-iter-start")]
  public partial class FileListDirectoryIterStart : NaApi<GaldaLor.Filer.File.FileListDirectoryIterStartResult> 
  {
    private bool? EncodedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EncodedSpecified;
    [XmlElement("encoded")]
    public bool?  Encoded
    {
      get { return EncodedField; }
      // XmlSerializer writes Encoded only when EncodedSpecified is true, and this setter sets that
      // flag on any assignment, including null.
      set
      {
        EncodedField = value;
        EncodedSpecified = true;
      }
    }
    [XmlElement("path")]
    public string Path { get; set; }
  }  
  [XmlRoot("results")]
  public class FileListDirectoryIterStartResult : ApiResult 
  {
    [XmlElement("records")]
    public long?  Records { get; set; }
    [XmlElement("tag")]
    public string Tag { get; set; }
  }  
}
