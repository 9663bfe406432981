using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.Exports
{
// export-rule-get-create-defaults (Iter-able = False)
// Returns a list of default values for creating an export rule. If a parameter
// is nillable, it is ignored in the return value.
    [XmlRoot("export-rule-get-create-defaults")]
    public class ExportRuleGetCreateDefaults : NaApi<ExportRuleGetCreateDefaultsResult>
    {
    /// <summary>
    /// <para>Export rule attributes to be used in the rule creation.</para>
    /// </summary>    
        [XmlElement("attributes")]
        public ExportRuleInfo Attributes {
            // The request and the result both use ExportRuleInfo, so the same type flows out and
            // back.
            get { return this.attributesField; }
            set { this.attributesField = value; }
        }
        private ExportRuleInfo attributesField;
    }
    [XmlRoot("results")]
    public class ExportRuleGetCreateDefaultsResult : ApiResult
    {
    /// <summary>
    /// <para>Defaults of export rule attributes.</para>
    /// </summary>
        [XmlElement("defaults")]
        public ExportRuleInfo Defaults {
            // Per the note above, nillable parameters are left out of the reply, so those members
            // stay null here rather than holding a default.
            get { return this.defaultsField; }
            set { this.defaultsField = value; }
        }
        private ExportRuleInfo defaultsField;
    }


// export-policy-get-iter (Iter-able = True)
// Returns a list of policies from the database.
    [XmlRoot("export-policy-get-iter")]
    public class ExportPolicyGetIter : NaApi<global::GaldaLor.Filer.Vserver.Exports.ExportPolicyGetIterResult>
    {
    /// <summary>
    /// <para>Export policy info</para>
    /// </summary>
    
        [XmlElement("desired-attributes")]
        public ExportPolicyInfo DesiredAttributes {
            // DesiredAttributes and Query both take ExportPolicyInfo. Null for either omits that
            // element.
            get { return this.desiredAttributesField; }
            set { this.desiredAttributesField = value; }
        }
        private ExportPolicyInfo desiredAttributesField;
    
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
    /// <para>Export policy info</para>
    /// </summary> 
        [XmlElement("query")]
        public ExportPolicyInfo Query {
            get { return this.queryField; }
            set { this.queryField = value; }
        }
        private ExportPolicyInfo queryField;
    
    /// <summary>
    /// <para>Tag from a previous call to indicate where to resume querying the list.
    /// Defaults to start of list.</para>
    /// </summary>    
        [XmlElement("tag")]
        public string Tag {
            // Set to the NextTag of the previous reply to continue; null starts at the beginning.
            get { return this.tagField; }
            set { this.tagField = value; }
        }
        private string tagField;
    }
}
