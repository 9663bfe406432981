using System.Xml.Serialization;

namespace GaldaLor.Filer.Sis
{
    /// <summary>
    /// Returns the flags and status information.<br>
    /// </summary>
    [XmlRoot("sis-status")]
    public partial class SisStatus : NaApi<SisStatusResult>
    {
        private bool? VerboseField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
        /// <summary>
        /// Pathname to (a) file(s).
        /// </summary>
        [XmlElement("path")]
        public string Path { get; set; }
        
        /// <summary>
        /// Verbose output.
        /// </summary>
        [XmlElement("verbose")]
        public bool? Verbose
        {
            // The flag is sent only after assignment, even when assigned false or null.
            get { return VerboseField; }
            set
            {
                VerboseField = value;
                VerboseSpecified = true;
            }
        }
    }

    /// <summary>
    /// Entries arrive as "dense-status" items inside a "sis-object" wrapper. The array is null when
    /// that wrapper is absent.
    /// </summary>
    [XmlRoot("results")]
    public class SisStatusResult : ApiResult
    {
        /// <summary>
        /// Status entries for the requested path.
        /// </summary>
        [XmlArray("sis-object")]
        [XmlArrayItem("dense-status")]
        public DenseStatus[] SisObject { get; set; }
    }
}
