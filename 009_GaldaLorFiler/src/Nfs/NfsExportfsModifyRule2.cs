namespace GaldaLor.Filer.Nfs
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Modify an NFS export rule
    ///</summary>
    
    [XmlRoot("nfs-exportfs-modify-rule-2")]
    public partial class NfsExportfsModifyRule2: NaApi<NfsExportfsModifyRule2Result>
    {
        private bool? PersistentField;
        private ExportsRuleInfo2 RuleField;
        /// <summary>
        ///Specifies that the rule should be made persistent (e.g. written to /etc/exports) if true. Not-specified means the API will use the least persistent storage available - e.g. not /etc/exports.
        ///</summary>
        
        [XmlElement("persistent")]
        public bool? Persistent
        {
            // No Specified flag is set here. A null value leaves persistence to the controller,
            // which then uses its least persistent storage.
            get { return PersistentField; }
            set { PersistentField = value; }
        }
        /// <summary>
        ///The export rule to modify
        ///</summary>
        
        [XmlElement("rule")]
        public ExportsRuleInfo2 Rule
        {
            get { return RuleField; }
            set { RuleField = value; }
        }
    }
}
