/*
 * Response to iscsi-initiator-get-default-auth, read from a results root and carrying four
 * strings: auth-chap-policy, auth-type, user-name and outbound-user-name. Each is left null when
 * its element is missing from the response. None is parsed or checked here, so callers get the
 * values exactly as the XML gives them.
 */
namespace GaldaLor.Filer.Vserver.Iscsi;
using System = global::System;

#region Using Directives

using global::System;
using global::System.Xml.Serialization;

#endregion

[XmlRoot("results")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class IscsiInitiatorGetDefaultAuthResult
: global::GaldaLor.ApiResult
{
    private global::System.String AuthChapPolicyField;
    private global::System.String AuthTypeField;
    /// <summary>
    /// OutboundUserName and UserName map to separate elements, outbound-user-name and user-name,
    /// and nothing here ties one to the other.
    /// </summary>
    private global::System.String OutboundUserNameField;
    private global::System.String UserNameField;
    [XmlElement("auth-chap-policy")]
    public System.String AuthChapPolicy
    {
        get
        {
            return this.AuthChapPolicyField;
        }
        set
        {
            this.AuthChapPolicyField = value;
        }
    }

    [XmlElement("auth-type")]
    public System.String AuthType
    {
        get
        {
            return this.AuthTypeField;
        }
        set
        {
            this.AuthTypeField = value;
        }
    }

    [XmlElement("outbound-user-name")]
    public System.String OutboundUserName
    {
        get
        {
            return this.OutboundUserNameField;
        }
        set
        {
            this.OutboundUserNameField = value;
        }
    }

    [XmlElement("user-name")]
    public System.String UserName
    {
        get
        {
            return this.UserNameField;
        }
        set
        {
            this.UserNameField = value;
        }
    }
}
