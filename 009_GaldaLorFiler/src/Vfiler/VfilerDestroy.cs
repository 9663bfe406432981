using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{
    /// <summary>
    /// Command will destroy the vfiler context.<br>
    /// </summary>
    [XmlRoot("vfiler-destroy")]
    public class VfilerDestroy : NaApi<VfilerDestroyResult>
    {
        /// <summary>
        /// name of the vfiler to be destroyed
        /// </summary>
        [XmlElement("vfiler")]
        public string Vfiler { get; set; }
    }

    /// <summary>
    /// There are no result fields, and the reply root is the shared "results" element.
    /// </summary>
    [XmlRoot("results")]
    public class VfilerDestroyResult : ApiResult
    {}
}
