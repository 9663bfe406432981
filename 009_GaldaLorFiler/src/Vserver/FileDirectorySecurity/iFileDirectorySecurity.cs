using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Given a query, returns a collection of file-directory-security NTFS records.
    /// A record has attributes such as inode, user SID and group SID.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>desired-attributes: Specify the attributes that should be returned in the
    /// matching records.</li>
    /// <li>max-records: The maximum number of records to return in this call. Default: 20
    /// Missing in: ZAPIServer</li>
    /// <li>query: File inode info that should match the query
    /// It can be constructed using the field names from file-directory-security-ntfs</li>
    /// <li>tag: This tag is used to iteratively fetch all records that match the
    /// specified query. The API reports only the 'max-num' entries per
    /// instance. To iteratively find all matching records, pass an empty value for
    /// the first round. For subsequent rounds of the iteration, the value of the tag
    /// in output must be passed.
    /// Missing in: ZAPIServer</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("file-directory-security-ntfs-get-iter")]
public partial class FileDirectorySecurityNtfsGetIter : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.FileDirectorySecurity.FileDirectorySecurityNtfsGetIterResult> {
    private GaldaLor.Filer.Vserver.FileDirectorySecurity.FileDirectorySecurityNtfs DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private GaldaLor.Filer.Vserver.FileDirectorySecurity.FileDirectorySecurityNtfs QueryField;
    private string TagField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
    public GaldaLor.Filer.Vserver.FileDirectorySecurity.FileDirectorySecurityNtfs DesiredAttributes {
        // FileDirectorySecurityNtfs selects the returned fields here and acts as the filter in
        // Query.
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("max-records")]
    public long? MaxRecords {
        // Not supported on ZAPIServer. Assigning it, even to null, raises MaxRecordsSpecified, so
        // leave it untouched there.
        get { return this.MaxRecordsField; }
        set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("query")]
    public GaldaLor.Filer.Vserver.FileDirectorySecurity.FileDirectorySecurityNtfs Query {
        get { return this.QueryField; }
        set { this.QueryField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("tag")]
    public string Tag {
        // Empty for the first round, then the previous NextTag. Like MaxRecords, it is not
        // supported on ZAPIServer.
        get { return this.TagField; }
        set { this.TagField = value; }
    }
}

    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>attributes-list: Contains a list of file-directory-security-ntfs records
    /// that match the input query.</li>
    /// <li>next-tag: This tag is the next tag to be passed in a
    /// subsequent call to file-directory-security-ntfs-get-iter API for retrieving
    /// additional records.</li>
    /// <li>num-records: Indicates the number of records returned in this API invocation.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class FileDirectorySecurityNtfsGetIterResult : GaldaLor.ApiResult
{
    private GaldaLor.Filer.Vserver.FileDirectorySecurity.FileDirectorySecurityNtfs[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
    [System.Xml.Serialization.XmlArrayItemAttribute("file-directory-security-ntfs", IsNullable=false)]
    public GaldaLor.Filer.Vserver.FileDirectorySecurity.FileDirectorySecurityNtfs[] AttributesList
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
        // Pass back as Tag to fetch the next records.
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
