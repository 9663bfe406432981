/*
 * Response to ldap-config-get-iter read from a results root: ldap-config records under
 * attributes-list, a next-tag string and a num-records count, on top of ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Ldap;
using System = global::System;

#region Using Directives

using global::System;
using global::System.Xml.Serialization;

#endregion

[XmlRoot("results")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class LdapConfigGetIterResult
: global::GaldaLor.ApiResult
{
    /// <summary>
    /// Stays null, not empty, when the response carries no attributes-list element. When present,
    /// each ldap-config item becomes one LdapConfig entry, in document order.
    /// </summary>
    private LdapConfig[] AttributesListField;
    private global::System.String NextTagField;
    /// <summary>
    /// Null when num-records is absent from the response.
    /// </summary>
    private global::System.Nullable<global::System.Int64> NumRecordsField;
    [XmlArray("attributes-list")]
    [XmlArrayItem("ldap-config")]
    public LdapConfig[] AttributesList
    {
        get
        {
            return this.AttributesListField;
        }
        set
        {
            this.AttributesListField = value;
        }
    }

    [XmlElement("next-tag")]
    public System.String NextTag
    {
        get
        {
            return this.NextTagField;
        }
        set
        {
            this.NextTagField = value;
        }
    }

    [XmlElement("num-records")]
    public System.Nullable<System.Int64> NumRecords
    {
        get
        {
            return this.NumRecordsField;
        }
        set
        {
            this.NumRecordsField = value;
        }
    }
}
