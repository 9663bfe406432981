using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Given a supplied query, returns a collection of FPolicy servers and their
    /// connection status.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>desired-attributes: Specify the attributes that should be part of each element
    /// returned in attributes-list.</li>
    /// <li>max-records: The maximum number of records to return in this call. Default: 20</li>
    /// <li>query: If this element is not provided, no restrictions are used. It can
    /// be constructed using the field names from fpolicy-server-status-info.</li>
    /// <li>tag: Tag from the previous fpolicy-server-status-get-iter API. The API will
    /// fetch records next to the given tag. Only the records at the end of the output
    /// would have a non-empty &lt;next-tag&gt; tag. This tag should be used in the next
    /// call of the API.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("fpolicy-server-status-get-iter")]
public partial class FpolicyServerStatusGetIter : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Fpolicy.FpolicyServerStatusGetIterResult> {
    private GaldaLor.Filer.Vserver.Fpolicy.FpolicyServerStatusInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private GaldaLor.Filer.Vserver.Fpolicy.FpolicyServerStatusInfo QueryField;
    private string TagField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
    public GaldaLor.Filer.Vserver.Fpolicy.FpolicyServerStatusInfo DesiredAttributes {
        // FpolicyServerStatusInfo serves as the field selector here and as the filter template in
        // Query.
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("max-records")]
    public long? MaxRecords {
        // Assigning it, even to null, also sets MaxRecordsSpecified. When unset, 20 records per
        // call is the default.
        get { return this.MaxRecordsField; }
        set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("query")]
    public GaldaLor.Filer.Vserver.Fpolicy.FpolicyServerStatusInfo Query {
        get { return this.QueryField; }
        set { this.QueryField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("tag")]
    public string Tag {
        // Null or empty on the first call. After that, pass the NextTag of
        // FpolicyServerStatusGetIterResult.
        get { return this.TagField; }
        set { this.TagField = value; }
    }
}

    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("fpolicy-policy-info")]
public partial class FpolicyPolicyInfo : global::GaldaLor.NaSerializable
{
    private bool? AllowPrivilegedAccessField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowPrivilegedAccessSpecified;
    private string EngineNameField;
    private string[] EventsField;
    private bool? IsMandatoryField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMandatorySpecified;
    private bool? IsPassthroughReadEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPassthroughReadEnabledSpecified;
    private string PolicyNameField;
    private string PrivilegedUserNameField;
    private string VserverField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("allow-privileged-access")]
    public bool? AllowPrivilegedAccess
    {
        // FpolicyPolicyInfo is a returned record and also the query and selector type of
        // FpolicyPolicyGetIter. Each bool? setter raises its Specified flag on every assignment,
        // including null, and nothing here clears it.
        get { return this.AllowPrivilegedAccessField; }
        set { this.AllowPrivilegedAccessField = value; this.AllowPrivilegedAccessSpecified = true; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("engine-name")]
    public string EngineName
    {
        get { return this.EngineNameField; }
        set { this.EngineNameField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("events")]
    [System.Xml.Serialization.XmlArrayItemAttribute("event-name", IsNullable=false)]
    public string[] Events
    {
        // Written as an events wrapper with one event-name element per entry.
        get { return this.EventsField; }
        set { this.EventsField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("is-mandatory")]
    public bool? IsMandatory
    {
        get { return this.IsMandatoryField; }
        set { this.IsMandatoryField = value; this.IsMandatorySpecified = true; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("is-passthrough-read-enabled")]
    public bool? IsPassthroughReadEnabled
    {
        get { return this.IsPassthroughReadEnabledField; }
        set { this.IsPassthroughReadEnabledField = value; this.IsPassthroughReadEnabledSpecified = true; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("policy-name")]
    public string PolicyName
    {
        get { return this.PolicyNameField; }
        set { this.PolicyNameField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("privileged-user-name")]
    public string PrivilegedUserName
    {
        get { return this.PrivilegedUserNameField; }
        set { this.PrivilegedUserNameField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("vserver")]
    public string Vserver
    {
        get { return this.VserverField; }
        set { this.VserverField = value; }
    }
}

    /// <summary>
    /// <p>Given a query argument, returns a collection of fpolicy policy info records.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>desired-attributes: Specify the attributes that should be part of each element
    /// required.</li>
    /// <li>max-records: The maximum number of records to return in this call. Default: 20</li>
    /// <li>query: If this element is not provided, no restrictions are used. It can be
    /// constructed using the field names from fpolicy-policy-info.</li>
    /// <li>tag: Tag from the previous fpolicy-policy-get-iter API. The API will fetch
    /// records next to the given tag. Only the records at the end of the output would
    /// have a non-empty &lt;next-tag&gt; tag. This tag should be used in the next
    /// call of the API.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("fpolicy-policy-get-iter")]
public partial class FpolicyPolicyGetIter : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Fpolicy.FpolicyPolicyGetIterResult> {
    private GaldaLor.Filer.Vserver.Fpolicy.FpolicyPolicyInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private GaldaLor.Filer.Vserver.Fpolicy.FpolicyPolicyInfo QueryField;
    private string TagField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
    public GaldaLor.Filer.Vserver.Fpolicy.FpolicyPolicyInfo DesiredAttributes {
        // FpolicyPolicyInfo selects the returned fields here and acts as the filter in Query.
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("max-records")]
    public long? MaxRecords {
        // Assigning it, even to null, also sets MaxRecordsSpecified. When unset, 20 records per
        // call is the default.
        get { return this.MaxRecordsField; }
        set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("query")]
    public GaldaLor.Filer.Vserver.Fpolicy.FpolicyPolicyInfo Query {
        get { return this.QueryField; }
        set { this.QueryField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("tag")]
    public string Tag {
        // Null or empty to start. After that, pass the NextTag of FpolicyPolicyGetIterResult.
        get { return this.TagField; }
        set { this.TagField = value; }
    }
}

    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class FpolicyServerStatusGetIterResult : GaldaLor.ApiResult
{
    private GaldaLor.Filer.Vserver.Fpolicy.FpolicyServerStatusInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
    [System.Xml.Serialization.XmlArrayItemAttribute("fpolicy-server-status-info", IsNullable=false)]
    public GaldaLor.Filer.Vserver.Fpolicy.FpolicyServerStatusInfo[] AttributesList
    {
        // This class shares the root name "results" with the other results. It is chosen by the
        // request's NaApi<T> argument.
        get { return this.AttributesListField; }
        set { this.AttributesListField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("next-tag")]
    public string NextTag
    {
        // An empty value ends the iteration. Otherwise, pass it as Tag of the next
        // FpolicyServerStatusGetIter.
        get { return this.NextTagField; }
        set { this.NextTagField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("num-records")]
    public long? NumRecords
    {
        get { return this.NumRecordsField; }
        set { this.NumRecordsField = value; }
    }
}

    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class FpolicyPolicyGetIterResult : GaldaLor.ApiResult
{
    private GaldaLor.Filer.Vserver.Fpolicy.FpolicyPolicyInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
    [System.Xml.Serialization.XmlArrayItemAttribute("fpolicy-policy-info", IsNullable=false)]
    public GaldaLor.Filer.Vserver.Fpolicy.FpolicyPolicyInfo[] AttributesList
    {
        // Each entry has the same shape as the template sent in the request's Query.
        get { return this.AttributesListField; }
        set { this.AttributesListField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("next-tag")]
    public string NextTag
    {
        get { return this.NextTagField; }
        set { this.NextTagField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("num-records")]
    public long? NumRecords
    {
        get { return this.NumRecordsField; }
        set { this.NumRecordsField = value; }
    }
}
}
namespace GaldaLor.Filer.Vserver.Fpolicy
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Deletes an fpolicy event.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>event-name: Event Name.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("fpolicy-policy-event-delete")]
public partial class FpolicyPolicyEventDelete : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Fpolicy.FpolicyPolicyEventDeleteResult> {
    private string EventNameField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("event-name")]
    public string EventName {
        // Identifies the event to delete solely by its name.
        get { return this.EventNameField; }
        set { this.EventNameField = value; }
    }
}

    /// <summary>
    /// <p>Contains the results of the operation.</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class FpolicyPolicyEventDeleteResult : GaldaLor.ApiResult {
}
}
