/*
 * Request for ldap-config-get-iter, typed to LdapConfigGetIterResult through NaApi. LdapConfig
 * fills both the query filter and the desired-attributes template, alongside max-records and tag.
 */
namespace GaldaLor.Filer.Vserver.Ldap;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("ldap-config-get-iter")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class LdapConfigGetIter : NaApi<LdapConfigGetIterResult>
{
    private LdapConfig DesiredAttributesField;
    private global::System.Nullable<global::System.Int64> MaxRecordsField;
    /// <summary>
    /// Write gate for max-records: false until MaxRecords is assigned, then true. XmlSerializer
    /// omits the element while the flag stays false.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private LdapConfig QueryField;
    /// <summary>
    /// A null Tag leaves the tag element out; a non-null one is sent as given, with no check of its
    /// contents.
    /// </summary>
    private global::System.String TagField;
    [XmlElement("desired-attributes")]
    public LdapConfig DesiredAttributes
    {
        get
        {
            return this.DesiredAttributesField;
        }
        set
        {
            this.DesiredAttributesField = value;
        }
    }

    [XmlElement("max-records")]
    public System.Nullable<System.Int64> MaxRecords
    {
        get
        {
            return this.MaxRecordsField;
        }
        set
        {
            this.MaxRecordsField = value;
            this.MaxRecordsSpecified = true;
        }
    }

    [XmlElement("query")]
    public LdapConfig Query
    {
        get
        {
            return this.QueryField;
        }
        set
        {
            this.QueryField = value;
        }
    }

    [XmlElement("tag")]
    public System.String Tag
    {
        get
        {
            return this.TagField;
        }
        set
        {
            this.TagField = value;
        }
    }
}
