using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Kerberos
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Given a supplied query, returns the specified information about configured
    /// Kerberos realms.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>desired-attributes: Specify the attributes that should be returned about
    /// each Kerberos realm.</li>
    /// <li>max-records: The maximum number of records to return in this call. Default: 20</li>
    /// <li>query: If supplied, returns attributes about only those Kerberos realms that
    /// match the query restrictions.
    /// It can be constructed using the field names from kerberos-realm</li>
    /// <li>tag: This value is used to iteratively fetch all records that match the
    /// specified query. The first round is initiated by passing an empty value. For
    /// subsequent rounds, the value of the tag element in output must be passed.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("kerberos-realm-get-iter")]
public partial class KerberosRealmGetIter : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Kerberos.KerberosRealmGetIterResult> {
    private GaldaLor.Filer.Vserver.Kerberos.KerberosRealm DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private GaldaLor.Filer.Vserver.Kerberos.KerberosRealm QueryField;
    private string TagField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
    public GaldaLor.Filer.Vserver.Kerberos.KerberosRealm DesiredAttributes {
        // A KerberosRealm instance selects the returned fields here and acts as the filter
        // template in Query.
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("max-records")]
    public long? MaxRecords {
        // Assigning it, even to null, also sets MaxRecordsSpecified. When unset, the server
        // returns 20 records per call.
        get { return this.MaxRecordsField; }
        set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("query")]
    public GaldaLor.Filer.Vserver.Kerberos.KerberosRealm Query {
        get { return this.QueryField; }
        set { this.QueryField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("tag")]
    public string Tag {
        // Pass an empty value to start each round of iteration. In later rounds, pass the NextTag
        // from the previous result.
        get { return this.TagField; }
        set { this.TagField = value; }
    }
}

    /// <summary>
    /// <p>Returns the specified information about the Kerberos realms that
    /// match the supplied query.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>attributes-list: Attributes associated with each kerberos realm configuration.</li>
    /// <li>next-tag: This value is used to iteratively fetch all records that match
    /// the specified query. Pass this tag in the next request to fetch the next set
    /// of records.</li>
    /// <li>num-records: Indicates the number of records returned.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class KerberosRealmGetIterResult : GaldaLor.ApiResult {
    private GaldaLor.Filer.Vserver.Kerberos.KerberosRealm[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
    [System.Xml.Serialization.XmlArrayItemAttribute("kerberos-realm", IsNullable=false)]
    public GaldaLor.Filer.Vserver.Kerberos.KerberosRealm[] AttributesList {
        // All result classes share the root name "results". The request's NaApi<T> argument
        // decides that this type is read.
        get { return this.AttributesListField; }
        set { this.AttributesListField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("next-tag")]
    public string NextTag {
        // Copy into Tag of the next KerberosRealmGetIter to fetch the following set of records.
        get { return this.NextTagField; }
        set { this.NextTagField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("num-records")]
    public long? NumRecords {
        get { return this.NumRecordsField; }
        set { this.NumRecordsField = value; }
    }
}
}
namespace GaldaLor.Filer.Vserver.Kerberos
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Deletes a Kerberos realm configuration from an interface.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>config-name: A unique configuration name for the Kerberos Realm.  ONTAP assigns
    /// a unique config-name automatically for each realm configuration we create.</li>
    /// <li>realm: The case-sensitive name of an administrative domain that is served
    /// by Kerberos.  Realm names can contain alphanumeric characters, the hyphen
    /// character ( - ), the period ( . ), and the underscore character ( _ ).  The
    /// length of a realm name can not exceed 64 characters.
    /// For example, you can enter any of the following realm names:
    /// EXAMPLE, Example, NFS.EXAMPLE.COM, NFS_Corp.EXAMPLE.com, et cetera.
    ///  It is customary to use all upper case for the realm name.  It is mandatory
    /// to specify the realm name when a realm might have multiple configurations.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("kerberos-realm-delete")]
public partial class KerberosRealmDelete : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Kerberos.KerberosRealmDeleteResult> {
    private string ConfigNameField;
    private string RealmField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("config-name")]
    public string ConfigName {
        // This name is assigned by the system for each realm configuration, not chosen by the
        // caller.
        get { return this.ConfigNameField; }
        set { this.ConfigNameField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("realm")]
    public string Realm {
        // Case-sensitive, at most 64 characters drawn from letters, digits, '-', '.' and '_'. It
        // must be given when the realm has several configurations. The string type enforces none
        // of this.
        get { return this.RealmField; }
        set { this.RealmField = value; }
    }
}

    /// <summary>
    /// <p>Contains the results of the operation.</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class KerberosRealmDeleteResult : GaldaLor.ApiResult {
}
}
