using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Sis
{
    [XmlRoot("sis-status")]
    public partial class SisStatus : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Sis.SisStatusResult>
    {
        private string PathField;
        private bool? VerboseField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
        /// <summary>
        /// <para>The volume whose deduplication status is to be
        /// returned.</para>
        /// </summary>
        
        [XmlElement("path")]
        public string Path
        {
            get { return this.PathField; }
            set { this.PathField = value; }
        }
        
        /// <summary>
        /// <para>To return a detailed output of deduplication for a
        /// volume. Valid only if the &lt;path&gt; element is
        /// specified.</para>
        /// </summary>
        
        [XmlElement("verbose")]
        public bool? Verbose
        {
            // This is only valid when Path is set. Assigning it still sends the element, because
            // VerboseSpecified becomes true.
            get { return this.VerboseField; }
            set { this.VerboseField = value; VerboseSpecified=true; }
        }
    }
    [XmlRoot("results")]
    public partial class SisStatusResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Vserver.Sis.DenseStatus[] SisObjectField;
        /// <summary>
        /// Each dense-status item sits inside the sis-object wrapper. The array is null when the
        /// wrapper is absent.
        /// </summary>
        [XmlArrayItem("dense-status")]
        [XmlArray("sis-object")]
        public GaldaLor.Filer.Vserver.Sis.DenseStatus[] SisObject
        {
            get { return this.SisObjectField; }
            set { this.SisObjectField = value; }
        }
    }
}
