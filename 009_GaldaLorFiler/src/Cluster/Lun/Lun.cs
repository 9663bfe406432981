using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.Lun
{
// lun-import-resume (Iter-able = False)
// Resume importing of a LUN.
    [XmlRoot("lun-import-resume")]
    public class LunImportResume : NaApi<LunImportResumeResult>
    {
    /// <summary>
    /// <para>Path to the LUN.</para>
    /// </summary>
    
        [XmlElement("path")]
        public string Path {
            // Sent exactly as assigned; no check or normalisation of the path happens here.
            get { return this.pathField; }
            set { this.pathField = value; }
        }
        private string pathField;
    
    /// <summary>
    /// <para>Name of the vserver.</para>
    /// </summary>    
        [XmlElement("vserver")]
        public string Vserver {
            // Null leaves the vserver element out of the request.
            get { return this.vserverField; }
            set { this.vserverField = value; }
        }
        private string vserverField;
    }
    /// <summary>
    /// Declares no members of its own, so the outcome of the resume can be read only from what
    /// ApiResult carries.
    /// </summary>
    [XmlRoot("results")]
    public class LunImportResumeResult : ApiResult
    {
    }


// lun-import-get-iter (Iter-able = True)
// Get detailed information of the currently configured LUNs.
    [XmlRoot("lun-import-get-iter")]
    public class LunImportGetIter : NaApi<LunImportGetIterResult>
    {
    /// <summary>
    /// <para>Attributes of a LUN.</para>
    /// </summary>
    
        [XmlElement("desired-attributes")]
        public LunImportInfo DesiredAttributes {
            // DesiredAttributes and Query both take LunImportInfo. Null for either omits that
            // element.
            get { return this.desiredAttributesField; }
            set { this.desiredAttributesField = value; }
        }
        private LunImportInfo desiredAttributesField;
    
    /// <summary>
    /// <para>The maximum number of records to return in this call. Default: 20</para>
    /// </summary>    
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Null omits max-records, and the default of 20 applies.
            get { return this.maxRecordsField; }
            set { this.maxRecordsField = value; MaxRecordsSpecified = true; }
        }
        private long? maxRecordsField;
    [XmlIgnore]
        public bool MaxRecordsSpecified {
            get { return this.maxRecordsField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Attributes of a LUN.</para>
    /// </summary> 
        [XmlElement("query")]
        public LunImportInfo Query {
            get { return this.queryField; }
            set { this.queryField = value; }
        }
        private LunImportInfo queryField;
    
    /// <summary>
    /// <para>Tag from a previous call to indicate where to resume querying the list.
    /// Defaults to start of list.</para>
    /// </summary>    
        [XmlElement("tag")]
        public string Tag {
            // Set to the previous NextTag to continue; null starts at the beginning.
            get { return this.tagField; }
            set { this.tagField = value; }
        }
        private string tagField;
    }
    [XmlRoot("results")]
    public class LunImportGetIterResult : ApiResult
    {
    /// <summary>
    /// <para>A list of LUNs configured on the system.</para>
    /// </summary>
    
        [XmlArray("attributes-list")]
        [XmlArrayItem("lun-import-info")]
        public LunImportInfo[] AttributesList {
            // Null when attributes-list is absent and empty when it has no children.
            get { return this.attributesListField; }
            set { this.attributesListField = value; }
        }
        private LunImportInfo[] attributesListField;
    
    /// <summary>
    /// <para>This tag is used to fetch the next set of objects. If it is missing, then
    /// there are no more objects to fetch.</para>
    /// </summary>
    
        [XmlElement("next-tag")]
        public string NextTag {
            // Paging ends when this is null.
            get { return this.nextTagField; }
            set { this.nextTagField = value; }
        }
        private string nextTagField;
    
    /// <summary>
    /// <para>The number of records in &apos;attributes-list&apos;</para>
    /// </summary> 
        [XmlElement("num-records")]
        public long? NumRecords {
            // No Specified companion. Null only means the element was absent.
            get { return this.numRecordsField; }
            set { this.numRecordsField = value; }
        }
        private long? numRecordsField;
    }
}
