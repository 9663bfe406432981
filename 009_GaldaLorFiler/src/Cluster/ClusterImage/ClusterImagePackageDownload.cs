/*
 * Models the cluster-image-package-download request, which carries a single package-url string.
 * Its results type adds no members beyond those of ApiResult.
 */
namespace GaldaLor.Filer.Cluster.ClusterImage
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cluster-image-package-download")]
    public partial class ClusterImagePackageDownload : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.ClusterImage.ClusterImagePackageDownloadResult>
    {
        private string PackageUrlField;

        /// <summary>
        /// Stored and serialized as given; this type does no format check on the text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("package-url")]
        public string PackageUrl
        {
            get
            {
                return this.PackageUrlField;
            }
            set
            {
                this.PackageUrlField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class ClusterImagePackageDownloadResult : global::GaldaLor.ApiResult
    {
    }
}
