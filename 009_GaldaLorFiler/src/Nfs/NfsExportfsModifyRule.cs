namespace GaldaLor.Filer.Nfs {
    
    /// <summary>
    /// Modify the rule for one or more directories exported through NFS.
    /// If a directory name is specified,
    /// then it is exported using the specfified rule.  If no
    /// directory name is given, then the rule is considered as
    /// a default rule and will be used for those directories
    /// that don't provide a rule.
    /// 
    /// The command will overwrite existing rules for
    /// directories that have the same name.
    /// 
    /// During a client's session, a file system that is exported will
    /// stay accessible to the client even if it is unexported
    /// (or made inaccessible) during the session. As another example,
    /// if a client's access rights are changed during a
    /// given NFS session, the client will still retain
    /// the original access rights it had to the file system
    /// during the session.
    /// 
    /// However, in case of Negative Access Cache entries,
    /// the file systems won't remain accessible during ongoing client's
    /// session. If any error is reported from the RPC thread
    /// for the client that had a negative cache entry,
    /// then the Negative Access Cache entries would have to be flushed
    /// using the exportfs -z command.
    /// 
    /// 
    /// </summary>
    /// <param name="Persistent">
    /// If specified as true, indicates that directories should be exported permanently; changes
    /// are made to the /etc/exports file as needed, which makes export modifications persistent across reboots.
    /// If false (the default), indicates that permanent changes are not to be made to the /etc/exports file.
    /// Note that even if the value of this parameter is false, the root filesystem directory will still be exported in  the /etc/exports file. 
    /// </param>
    /// <param name="Rule">
    /// Specifies the rule to be specified for the directory.  This
    /// includes the security flavor and specific options.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("nfs-exportfs-modify-rule")]
    public partial class NfsExportfsModifyRule : global::GaldaLor.NaApi<global::GaldaLor.Filer.Nfs.NfsExportfsModifyRuleResult> {
        private bool? PersistentField;
        private ExportsRuleInfo RuleField;
        /// <summary>
        /// True also writes the change to /etc/exports, so it survives reboots. False is the
        /// default and leaves the file alone, except that the root filesystem directory is still
        /// exported there.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("persistent")]
        public bool? Persistent {
            get {
                return this.PersistentField;
            }
            set {
                this.PersistentField = value;
            }
        }
        
        /// <summary>
        /// A rule with no directory name becomes the default for directories that have no rule of
        /// their own. A rule for an existing directory name overwrites that directory's current
        /// rule.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("rule")]
        public ExportsRuleInfo Rule {
            get {
                return this.RuleField;
            }
            set {
                this.RuleField = value;
            }
        }
    }
}
