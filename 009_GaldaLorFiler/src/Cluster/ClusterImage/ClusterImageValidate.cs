/*
 * Request carrying one package-version string, paired through its type argument with
 * ClusterImageValidateResult; a null version is left out of the XML.
 */
namespace GaldaLor.Filer.Cluster.ClusterImage
{

    using global::System.Xml.Serialization;

    [XmlRoot( "cluster-image-validate" )]
    public partial class ClusterImageValidate : GaldaLor.NaApi<GaldaLor.Filer.Cluster.ClusterImage.ClusterImageValidateResult>
    {
        private string PackageVersionField;
        [XmlElement( "package-version" )]
            public string PackageVersion
            { get { return PackageVersionField; } set { PackageVersionField = value; } }
    }
}
