namespace GaldaLor.Filer.Clone
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// The source clone name may be a path to a flexible volume, LUN, or file.
    /// The destination clone name may be a path to a flexible volume, LUN, or
    /// file. Either GaldaLor volume-based snapshots or a snapshot not tied with
    /// the volume are taken by default prior to initiating a clone operation.
    /// On GaldaLor volume-based snapshot retention conditions, see the na_snapshot
    /// man page. On errors when creating a clone of a file, consult file_clone
    /// man page. On errors when creating a clone of a LUN, consult lun_clone
    /// man page. If the destination path does not exist, a new destination
    /// name is created. If the destination path exists and is a file, the
    /// source must also be a file and the destination is replaced by a clone
    /// of the source. If the destination path exists and is a LUN, the source
    /// must also be a LUN and the destination is replaced by a clone of the
    /// source. Otherwise, if the destination path exists and is a flexible
    /// volume, then source must also be a flexible volume and a hierarchy of
    /// clones for all of the files and LUNs is created from source
    /// to destination. An exact match of the inode number and pathname for
    /// each component in the hierarchy is preserved. All pathnames are
    /// relative to the root of the source or
    /// the the root of the destination. If a token is specified as described
    /// in clone-split-estimate, then a clone-split-start is initiated as
    /// described in clone-split-start.
    /// </summary>
    [XmlRoot("results")]
    public partial class CloneStartResult : ApiResult
    {
        
        /// <summary>
        /// clone-id of type CloneIdInfo.
        /// </summary>
        [XmlElement("clone-id")]
        public CloneIdInfo CloneId
        {
            // Like every response here, the root element is the shared name "results", so the XML
            // alone cannot tell the responses apart. The result type comes from the request's
            // NaApi type argument. CloneId is null when the reply has no clone-id element.
            get { return CloneIdField; }
            set { CloneIdField = value; }
        }
        protected CloneIdInfo CloneIdField;
    }
}
