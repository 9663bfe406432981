using System;
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Iscsi
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class IscsiInitiatorGetAuthResult : ApiResult
    {
        private string AuthChapPolicyField;
        private string AuthTypeField;
        private string OutboundUserNameField;
        private string UserNameField;
        #region Properties
        /// <summary>
        /// <para>Type of CHAP authentication policy being used. Possible values are "none", "deny", "permit", "use_default". </para>
        /// </summary>
        [XmlElement("auth-chap-policy")]
        public string AuthChapPolicy 
        { 
            get { return this.AuthChapPolicyField; }
            set 
            { 
                // Expected to be none, deny, permit or use_default. This is not checked on read.
                this.AuthChapPolicyField = value;
            } 
        }

        /// <summary>
        /// <para> Authentication type for the initiator. Possible values are "none", "deny", "permit", "use_default". 
        /// </para>
        /// </summary>
        [XmlElement("auth-type")]
        public string AuthType 
        { 
            get { return this.AuthTypeField; }
            set 
            { 
                // Takes the same value set as AuthChapPolicy, stored as free text.
                this.AuthTypeField = value;
            } 
        }

        /// <summary>
        /// <para> Authentication user name used by the target to authenticate itself to the initiator. 
        /// </para>
        /// </summary>
        [XmlElement("outbound-user-name")]
        public string OutboundUserName 
        { 
            get { return this.OutboundUserNameField; }
            set 
            { 
                // The name the target uses to authenticate itself to the initiator.
                this.OutboundUserNameField = value;
            } 
        }

        /// <summary>
        /// <para> Authentication user name used in submitting authentication requests. 
        /// </para>
        /// </summary>
        [XmlElement("user-name")]
        public string UserName 
        { 
            get { return this.UserNameField; }
            set 
            { 
                // The name the initiator uses when it submits authentication requests. Compare
                // OutboundUserName.
                this.UserNameField = value;
            } 
        }
        #endregion
    }
}
