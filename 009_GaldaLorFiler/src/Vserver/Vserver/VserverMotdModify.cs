/*
 * Models the vserver-motd-modify request, with an optional cluster-message flag and message text,
 * bound to an empty VserverMotdModifyResult.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Vserver
{
    [XmlRoot("vserver-motd-modify")]
    public partial class VserverMotdModify : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Vserver.VserverMotdModifyResult>
    {
        private bool? IsClusterMessageEnabledField;
        /// <summary>
        /// The flag is written only after the property has been assigned, because the setter raises
        /// IsClusterMessageEnabledSpecified. An untouched request sends no
        /// is-cluster-message-enabled element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsClusterMessageEnabledSpecified;
        private string MessageField;
        [XmlElement("is-cluster-message-enabled")]
        public bool? IsClusterMessageEnabled
        {
            get { return this.IsClusterMessageEnabledField; }
            set { this.IsClusterMessageEnabledField = value; IsClusterMessageEnabledSpecified=true; }
        }
        
        /// <summary>
        /// A null Message leaves out the message element.
        /// </summary>
        [XmlElement("message")]
        public string Message
        {
            get { return this.MessageField; }
            set { this.MessageField = value; }
        }
    }
    [XmlRoot("results")]
    public partial class VserverMotdModifyResult : GaldaLor.ApiResult
    {
    }
}
