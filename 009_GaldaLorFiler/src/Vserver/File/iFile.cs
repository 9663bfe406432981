using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.File
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>This API returns the file usage for a specified file.
    /// If cookie is empty, the usage is calculated
    /// If the usage was previously calculated for the file then it would be returned</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>cookie: An opaque string value. Use empty cookie for the first iteration of
    /// calling this API. Use the value returned by the API in
    /// &lt;next-cookie&gt; output element (in this API) for all subsequent iterations.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("file-usage-result-get")]
public partial class FileUsageResultGet : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.File.FileUsageResultGetResult> {
    private string CookieField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("cookie")]
    public string Cookie {
        // Send an empty cookie on the first call to start the usage calculation. Later calls pass
        // the next-cookie value from the previous reply. If usage was already calculated for the
        // file, that result is returned instead.
        get { return this.CookieField; }
        set { this.CookieField = value; }
    }
}

    /// <summary>
    /// <p>Contains the results of the operation.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>total-bytes: Total byte usage, in bytes.</li>
    /// <li>unique-bytes: Unique byte usage, in bytes.
    /// Available since ONTAP 9.3.0.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class FileUsageResultGetResult : GaldaLor.ApiResult {
    private decimal? TotalBytesField;
    private decimal? UniqueBytesField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("total-bytes")]
    public decimal? TotalBytes {
        // In bytes. As decimal?, totals beyond long's range still fit, and a missing value can
        // stay null.
        get { return this.TotalBytesField; }
        set { this.TotalBytesField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("unique-bytes")]
    public decimal? UniqueBytes {
        // Older servers do not send unique-bytes, so expect null from them.
        get { return this.UniqueBytesField; }
        set { this.UniqueBytesField = value; }
    }
}
}
namespace GaldaLor.Filer.Vserver.File
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Retrieve a directory listing using iterators.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>desired-attributes: Select attributes flags of the files to be returned.</li>
    /// <li>max-records: The maximum number of files to return in this call.</li>
    /// <li>path: The path to the directory.</li>
    /// <li>query: Select criteria for the file(s) to be returned.</li>
    /// <li>tag: The iteration tag used to traverse the file system structure.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("file-list-directory-iter")]
public partial class FileListDirectoryIter : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.File.FileListDirectoryIterResult> {
    private GaldaLor.Filer.Vserver.File.FileInfo[] DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private string PathField;
    private GaldaLor.Filer.Vserver.File.FileInfo[] QueryField;
    private string TagField;
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("desired-attributes")]
    [System.Xml.Serialization.XmlArrayItemAttribute("file-info", IsNullable=false)]
    public GaldaLor.Filer.Vserver.File.FileInfo[] DesiredAttributes {
        // Unlike the other get-iter requests, the selector and the query here are arrays. Each
        // FileInfo is written as a file-info item inside the wrapper element.
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("max-records")]
    public long? MaxRecords {
        // No default is stated for this call. Assigning it, even to null, raises
        // MaxRecordsSpecified.
        get { return this.MaxRecordsField; }
        set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("path")]
    public string Path {
        get { return this.PathField; }
        set { this.PathField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("query")]
    [System.Xml.Serialization.XmlArrayItemAttribute("file-info", IsNullable=false)]
    public GaldaLor.Filer.Vserver.File.FileInfo[] Query {
        get { return this.QueryField; }
        set { this.QueryField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("tag")]
    public string Tag {
        // Null or empty to start. After that, pass the previous result's NextTag.
        get { return this.TagField; }
        set { this.TagField = value; }
    }
}

    /// <summary>
    /// <p>The file listing.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>attributes-list: The file(s) information matching the iterator request.</li>
    /// <li>next-tag: The iteration tag used to traverse the structure.
    /// When the output contains empty tag to indicated the end of the iteration,
    /// in that case num-records should also be 0. In other words, num-records should
    /// always be non-zero if the next-tag is non-empty.</li>
    /// <li>num-records: The number of files in this iteration.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class FileListDirectoryIterResult : GaldaLor.ApiResult {
    private GaldaLor.Filer.Vserver.File.FileInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
    [System.Xml.Serialization.XmlArrayItemAttribute("file-info", IsNullable=false)]
    public GaldaLor.Filer.Vserver.File.FileInfo[] AttributesList {
        get { return this.AttributesListField; }
        set { this.AttributesListField = value; }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("next-tag")]
    public string NextTag {
        // An empty NextTag ends the iteration, and NumRecords is then 0. A non-empty tag always
        // comes with NumRecords above 0.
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

    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("file-delete-file")]
public partial class FileDeleteFile : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.File.FileDeleteFileResult>
{
    private string PathField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("path")]
    public string Path
    {
        // Names the one file to delete. The result class carries no data.
        get { return this.PathField; }
        set { this.PathField = value; }
    }
}

    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class FileDeleteFileResult : GaldaLor.ApiResult
{
}
}
