/*
 * Pairs an argument-less nfs-get-supported-sec-flavors request with its result, which reads a
 * sec-flavor wrapper of sec-flavor-info items into a SecFlavorInfo array.
 */
namespace GaldaLor.Filer.Vserver.Nfs
{
    using System = global::System;

    [System.Xml.Serialization.XmlRootAttribute("nfs-get-supported-sec-flavors")]
    public class NfsGetSupportedSecFlavors : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Nfs.NfsGetSupportedSecFlavorsResult>
    {

    }


    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NfsGetSupportedSecFlavorsResult : ApiResult
    {
        /// <summary>
        /// Stays null when the reply has no sec-flavor wrapper, and becomes a zero-length array
        /// when the wrapper is present but empty.
        /// </summary>
        private GaldaLor.Filer.Vserver.Nfs.SecFlavorInfo[] SecFlavorField;
        [System.Xml.Serialization.XmlArray("sec-flavor")]
        [System.Xml.Serialization.XmlArrayItem("sec-flavor-info")]
        public GaldaLor.Filer.Vserver.Nfs.SecFlavorInfo[] SecFlavor
        {
            get
            {
                return this.SecFlavorField;
            }
            set
            {
                this.SecFlavorField = value;
            }
        }
    }
}
