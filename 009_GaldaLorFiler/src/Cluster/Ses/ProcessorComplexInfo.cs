/*
 * Maps one processor-complex-info element. The error and not-installed booleans are gated by
 * Specified flags that their setters raise, so each is written only once assigned. PcmElementNo is
 * a plain nullable property with no such gate.
 */
namespace GaldaLor.Filer.Cluster.Ses
{
    using global::System.Xml.Serialization;

    [XmlRoot("processor-complex-info")]
    public partial class ProcessorComplexInfo: NaSerializable
    {
        /// <summary>
        /// Assigning IsPcmElementError, even to null, makes this true. To drop the element again,
        /// set the public field back to false directly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPcmElementErrorSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPcmElementNotInstalledSpecified;
        private bool? isPcmElementError;
        private bool? isPcmElementNotInstalled;

        [XmlElement("is-pcm-element-error")]
        public bool? IsPcmElementError
        {
            get { return isPcmElementError; }
            set { isPcmElementError = value; IsPcmElementErrorSpecified = true; }
        }
        [XmlElement("is-pcm-element-not-installed")]
        public bool? IsPcmElementNotInstalled
        {
            get { return isPcmElementNotInstalled; }
            set { isPcmElementNotInstalled = value; IsPcmElementNotInstalledSpecified = true; }
        }
        [XmlElement("pcm-element-no")]
        public int? PcmElementNo { get; set; }
    }
}
