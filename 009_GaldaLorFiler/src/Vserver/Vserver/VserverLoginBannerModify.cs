/*
 * Request model for vserver-login-banner-modify with one message string, serialized under that
 * root and answered by a result type with no members.
 */
namespace GaldaLor.Filer.Vserver.Vserver
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] vserver-login-banner-modify API
    /// </summary>
    [XmlRoot("vserver-login-banner-modify")]
    public partial class VserverLoginBannerModify : NaApi<VserverLoginBannerModifyResult>
    {
        /// <summary>
        /// Null omits the message element, while an empty string still writes it.
        /// </summary>
        private string MessageField;

        /// <summary>
        ///Attribute: message
        /// </summary>
        [XmlElement("message")]
        public string Message
        {
            get { return this.MessageField; }
            set { this.MessageField = value; }
        }


	}


}
