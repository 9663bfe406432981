/*
 * Holds the reply to the create-defaults request: the serializer maps the results root onto this
 * class and the defaults element onto Defaults, an NfsInfo of suggested settings.
 */
namespace GaldaLor.Filer.Cluster.Nfs {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class NfsServiceGetCreateDefaultsResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Nfs.NfsInfo DefaultsField;
        [XmlElement("defaults")]
        public GaldaLor.Filer.Cluster.Nfs.NfsInfo Defaults {
            get {
                return this.DefaultsField;
            }
            set {
                this.DefaultsField = value;
            }
        }
    }
}
