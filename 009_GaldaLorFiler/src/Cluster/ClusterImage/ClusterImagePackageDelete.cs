namespace GaldaLor.Filer.Cluster.ClusterImage
{
    /// <summary>
    /// Deletes a cluster image package from the cluster package repository.
    /// If the specified package is currently in use by a cluster-wide operation, the
    /// package will not be deleted.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("cluster-image-package-delete")]
    public class ClusterImagePackageDelete : GaldaLor.NaApi<ClusterImagePackageDeleteResult>
    {

        /// <summary>
        /// Must name a version present in the repository. A package in use by a cluster-wide
        /// operation is kept, not deleted.
        /// </summary>
        private string PackageVersionField;

        /// <summary>
        /// The version of the image package to be deleted from the package repository.
        /// 
        /// The specified version must be present in the package repository.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("package-version")]
        public string PackageVersion
        {
            get
            {
                return this.PackageVersionField;
            }
            set
            {
                this.PackageVersionField = value;
            }
        }
    }

    /// <summary>
    /// Empty result; nothing beyond what ApiResult holds comes back.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClusterImagePackageDeleteResult : GaldaLor.ApiResult
    {
    }
}
