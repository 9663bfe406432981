using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.FileserviceAudit
{
// fileservice-audit-config-get-iter (Iter-able = True)
// Return the configuration information of file access auditing for Vservers.
    [XmlRoot("fileservice-audit-config-get-iter")]
    public class FileserviceAuditConfigGetIter : NaApi<FileserviceAuditConfigGetIterResult>
    {
    /// <summary>
    /// <para>Configuration information for file access auditing on the Vserver.</para>
    /// </summary>
    
        [XmlElement("desired-attributes")]
        public FileserviceAuditConfig DesiredAttributes {
            // DesiredAttributes and Query both take FileserviceAuditConfig. Null for either omits
            // that element.
            get { return this.desiredAttributesField; }
            set { this.desiredAttributesField = value; }
        }
        private FileserviceAuditConfig desiredAttributesField;
    
    /// <summary>
    /// <para>The maximum number of records to return in this call. Default: 20</para>
    /// </summary>    
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Null omits max-records, so the default of 20 applies. MaxRecords = 50 sends
            // <max-records>50</max-records>.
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
    /// <para>Configuration information for file access auditing on the Vserver.</para>
    /// </summary> 
        [XmlElement("query")]
        public FileserviceAuditConfig Query {
            get { return this.queryField; }
            set { this.queryField = value; }
        }
        private FileserviceAuditConfig queryField;
    
    /// <summary>
    /// <para>Tag from a previous call to indicate where to resume querying the list.
    /// Defaults to start of list.</para>
    /// </summary>    
        [XmlElement("tag")]
        public string Tag {
            // Pass the previous NextTag here. With 45 Vservers and the default of 20, three calls
            // return 20, 20 and 5.
            get { return this.tagField; }
            set { this.tagField = value; }
        }
        private string tagField;
    }
    [XmlRoot("results")]
    public class FileserviceAuditConfigGetIterResult : ApiResult
    {
    /// <summary>
    /// <para>List of configuration information for file access auditing on all
    /// Vservers.</para>
    /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("fileservice-audit-config")]
        public FileserviceAuditConfig[] AttributesList {
            // Null when attributes-list is absent and empty when it has no children. Handle both.
            get { return this.attributesListField; }
            set { this.attributesListField = value; }
        }
        private FileserviceAuditConfig[] attributesListField;
    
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
            // No Specified companion. Null only means num-records was absent.
            get { return this.numRecordsField; }
            set { this.numRecordsField = value; }
        }
        private long? numRecordsField;
    }

}
