namespace GaldaLor.Filer.Vfiler {
    
    /// <summary>
    /// Delete a vfiler from the disaster recovery setup
    /// on a destination filer.  This API can be used to
    /// delete vfiler configurations from either source
    /// or destination filers as well (provides same
    /// functionality as the vfiler dr delete CLI command).
    /// 
    /// Deleting the vfiler from a source vfiler always
    /// happens locally and no communication occurs with
    /// the destination vfiler.
    /// 
    /// Note: If the deletion of vfiler sharing configuration
    /// hangs on the destination, specify a forced option as
    /// true. This API will still work even if the source
    /// filer is down.
    /// 
    /// This API fails if the destination vfiler is an active
    /// vfiler or the destination vfiler is created from a
    /// SnapMirror resync but has not yet been activated.
    /// 
    /// If certain vfiler configurations fail to cleanup
    /// and need manual intervention, the API will complete
    /// with a warning. For example, if a destination vfiler
    /// root volume is exported and is cloned to a different
    /// volume later, the reason for warning would be the
    /// destination vfiler has valid exports which do not
    /// exist in the /etc/exports file. If the destination
    /// vfiler is part of a CIFS domain, the clone will be a
    /// part of the domain after its last snapmirror update.
    /// Future snapmirror updates would fail because the same
    /// machine account already exists in the domain and
    /// requires manual intervention to resolve the issue.
    /// 
    /// For some vfiler configurations, either complete the
    /// deletion or manually cleanup the relative configuration.
    /// For example, it is possible that the source filer or
    /// destination filer or both the filers go down while
    /// this API is being executed. In this case, this API will
    /// either complete the vfiler cleanup when the filer comes
    /// back up or you can manually cleanup the vfiler
    /// configurations.  The best way to invoke this API in
    /// both the occurrences is if the destination vfiler is
    /// down invoke this API on the source vfiler and if the
    /// source vfiler is down invoke this API on the destination
    /// vfiler.
    /// 
    /// Also, it is possible to have vfiler dr deletes started
    /// on a source and destination vfiler at the same time,
    /// which might result in undesired results. Therefore, do
    /// not invoke vfiler dr delete with forced option from
    /// both the source and destination vfilers at
    /// the same time.
    /// </summary>
    /// <param name="IsForced">
    /// Delete a vfiler from disaster recovery setup by
    /// force without connecting to the remote filer.  This
    /// can be use to force delete vfilers when the remote
    /// host is down and uses "Manual Trigger" to notify
    /// that the remote host is down. After the remote
    /// vfiler dr delete is invoked with a forced option,
    /// the operator is responsible for cleanup of the remote
    /// vfiler. If the clean up cannot be done later, do not
    /// use this parameter - instead, retry the operation after
    /// bringing up the remote filer.
    /// </param>
    /// <param name="UseSecureCommandChannel">
    /// Use secure channel to handle all the command
    /// token exchange for vfiler dr configuration and delete.
    /// 
    /// You need to explicitly use false for filers that support SSH
    /// mechanism for remote transport for commands.
    /// 
    /// Note: Deleting a non-succeeded vfiler dr configuration
    /// will not use a secure channel by default. Specifically
    /// set this parameter as true, if all the communication
    /// must be done using a secure channel. The filer on which
    /// this API is invoked has to have IPsec enabled since
    /// this feature uses filer to filer IPsec connection on a
    /// port.
    /// 
    /// </param>
    /// <param name="RemoteVfilerLocation">
    /// The vfiler at location which contains information
    /// about the vfiler to be deleted.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("vfiler-dr-delete")]
    public partial class VfilerDrDelete : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vfiler.VfilerDrDeleteResult> {
        private bool? IsForcedField;
        private VfilerLocation RemoteVfilerLocationField;
        private bool? UseSecureCommandChannelField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSecureCommandChannelSpecified;
        /// <summary>
        /// When true, the remote filer is not contacted. The operator then has to clean up the
        /// remote vfiler by hand. A forced delete must not be started from both the source and the
        /// destination at the same time.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-forced")]
        public bool? IsForced {
            get {
                return this.IsForcedField;
            }
            set {
                this.IsForcedField = value;
            }
        }
        
        /// <summary>
        /// Location of the vfiler whose disaster recovery setup is being deleted.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("remote-vfiler-location")]
        public VfilerLocation RemoteVfilerLocation {
            get {
                return this.RemoteVfilerLocationField;
            }
            set {
                this.RemoteVfilerLocationField = value;
            }
        }
        
        /// <summary>
        /// Must be set explicitly to false for filers that use SSH as the remote command transport.
        /// When true, the filer running this call needs IPsec enabled. Assigning this raises
        /// UseSecureCommandChannelSpecified even for null, so the flag records that something was
        /// assigned, not that a value is present.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("use-secure-command-channel")]
        public bool? UseSecureCommandChannel {
            get {
                return this.UseSecureCommandChannelField;
            }
            set {
                this.UseSecureCommandChannelField = value;
                this.UseSecureCommandChannelSpecified = true;
            }
        }
    }
}
