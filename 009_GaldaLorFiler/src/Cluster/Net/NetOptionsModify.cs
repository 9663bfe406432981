/*
 * Describes the "net-options-modify" request as an XML-serializable object whose only element,
 * net-options, carries a NetOptions value, paired with a result type that has no members of its
 * own.
 */
namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Modifies network options.
    /// </summary>
    [XmlRootAttribute("net-options-modify")]
    public partial class NetOptionsModify : NaApi<GaldaLor.Filer.Cluster.Net.NetOptionsModifyResult>
    {
        /// <summary>
        /// Backing store for NetOptions; it stays null until a value is assigned.
        /// </summary>
        private GaldaLor.Filer.Cluster.Net.NetOptions NetOptionsField;
        /// <summary>
        /// Specifies network options.
        /// </summary>
        [XmlElement("net-options")]
        public GaldaLor.Filer.Cluster.Net.NetOptions NetOptions
        {
            get { return this.NetOptionsField; }
            set { this.NetOptionsField = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build this type.
        /// </summary>
        public NetOptionsModify()
        {
        }
    }

    /// <summary>
    /// Results for "net-options-modify".
    /// </summary>
    [XmlRootAttribute("results")]
    public class NetOptionsModifyResult : ApiResult
    {

        public NetOptionsModifyResult()
        {
        }
    }
}
