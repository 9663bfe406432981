using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi
{
    /// <summary>
    /// Default authorization information for an iSCSI initiator login
    /// request.
    /// <para>
    /// This API sets authorization information for all iSCSI target
    /// interfaces across the filer. This API is provided for releases
    /// prior to ONTAP 10.0. For ONTAP 10.0 and later, please use
    /// "iscsi-security-create" or "iscsi-security-set-iqn-default".</para>
    /// </summary>
    [XmlRoot("iscsi-initiator-set-default-auth")]
    public partial class IscsiInitiatorSetDefaultAuth : NaApi<IscsiInitiatorSetDefaultAuthResult>
    {
        private string AuthTypeField;
        private string OutboundPasswordField;
        private string OutboundUserNameField;
        private string PasswordField;
        private bool? RadiusField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RadiusSpecified;
        private string UserNameField;
        /// <summary>
        /// This applies filer-wide to all iSCSI target interfaces. When it is "none", the radius
        /// element must not be sent.
        /// </summary>
        [XmlElement("auth-type")]
        public string AuthType
        {
            get
            {
                return AuthTypeField;
            }
            set
            {
                AuthTypeField = value;
            }
        }

        /// <summary>
        /// <para>Password the target will use for the mutual CHAP challenge.</para>
        /// <para> 
        /// This element must coexist with
        /// <param-ref id-ref="outbound-user-name"></param-ref>.</para>
        /// </summary>
        [XmlElement("outbound-password")]
        public string OutboundPassword
        {
            // Send outbound-password and outbound-user-name together or not at all; one without
            // the other is not valid.
            get
            {
                return OutboundPasswordField;
            }
            set
            {
                OutboundPasswordField = value;
            }
        }

        /// <summary>
        /// <para>CHAP user name for the target.</para>
        /// <para> 
        /// This element must coexist with
        /// <param-ref id-ref="outbound-password"></param-ref>. CHAP user
        /// name for the target. When <param-ref
        /// id-ref="outbound-password"></param-ref> is provided, the target
        /// will use CHAP to identify itself to initiator using the
        /// outbound-user-name and outbound-password.</para>
        /// </summary>
        [XmlElement("outbound-user-name")]
        public string OutboundUserName
        {
            get
            {
                return OutboundUserNameField;
            }
            set
            {
                OutboundUserNameField = value;
            }
        }

        /// <summary>
        /// <para>CHAP password for this initiator. This element must coexist with
        /// <param-ref id-ref="user-name"></param-ref>.</para>
        /// </summary>
        [XmlElement("password")]
        public string Password
        {
            // The password pairs with UserName the same way, so send both or neither.
            get
            {
                return PasswordField;
            }
            set
            {
                PasswordField = value;
            }
        }

        /// <summary>
        /// <para>If RADIUS authentication is present or optional. This
        /// element is not valid when <param-ref
        /// id-ref="auth-type"></param-ref> is set to <code>none</code>.
        /// Set to <code>true</code> to require
        /// that RADIUS be used when this initiator authenticates. When this
        /// is disabled, CHAP is used. Set to <code>false</code> to allow
        /// authentication when RADIUS is used or not. The default is
        /// <code>false</code>.</para>
        /// </summary>
        [XmlElement("radius")]
        public bool? Radius
        {
            get
            {
                return RadiusField;
            }
            set
            {
                RadiusField = value;
                // Any assignment, false or null included, marks radius as specified and sends it,
                // so leave it unassigned when AuthType is "none".
                RadiusSpecified = true;
            }
        }

        /// <summary>
        /// <para>CHAP user name for the initiator. This element must coexist
        /// with <param-ref id-ref="password"></param-ref>.</para>
        /// </summary>
        [XmlElement("user-name")]
        public string UserName
        {
            get
            {
                return UserNameField;
            }
            set
            {
                UserNameField = value;
            }
        }
    }
}
