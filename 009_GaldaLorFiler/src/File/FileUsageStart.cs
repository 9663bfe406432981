/*
 * Builds the file-usage-start request: a path string, plus length and start-offset as nullable
 * decimals. Each decimal is written only after its setter raises the matching Specified flag.
 * FileUsageStartResult is the response type.
 */
using System;

namespace GaldaLor.Filer.File {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("file-usage-start")]
  public partial class FileUsageStart : NaApi<FileUsageStartResult> {
    /// <summary>
    /// A decimal, so values larger than long.MaxValue can still be held and written as text.
    /// </summary>
    private global::System.Nullable<decimal> LengthField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LengthSpecified;
    private global::System.String PathField;
    /// <summary>
    /// Assigning StartOffset = 0 still writes &lt;start-offset&gt;0&lt;/start-offset&gt;, since the
    /// flag tracks assignment, not the value.
    /// </summary>
    private global::System.Nullable<decimal> StartOffsetField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartOffsetSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("length")]
    public System.Nullable<decimal> Length {
      get {
	return this.LengthField;
      }
      set {
	this.LengthField = value;
	this.LengthSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("path")]
    public System.String Path {
      get {
	return this.PathField;
      }
      set {
	this.PathField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("start-offset")]
    public System.Nullable<decimal> StartOffset {
      get {
	return this.StartOffsetField;
      }
      set {
	this.StartOffsetField = value;
	this.StartOffsetSpecified = true;
      }
    }
  }
}
