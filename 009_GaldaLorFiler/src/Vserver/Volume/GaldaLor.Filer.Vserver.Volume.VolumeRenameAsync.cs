namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Renames a volume to the given name. This is similar to volume-rename.
    /// The only difference is that this API is asynchronous. If this operation
    /// finishes within 'cli-min-timeout', the API returns the result and the
    /// job ID is set to 0. If the operation does not finish within
    /// 'cli-min-timeout', a job ID that indicates an ongoing job in the system
    /// is returned. Additionally, please refer to
    /// job-get
    /// and job-get-iter APIs to know more about how you may monitor the status
    /// of the rename.
    /// </summary>
    [XmlRoot("volume-rename-async")]
    public partial class VolumeRenameAsync : NaApi<VolumeRenameAsyncResult>
    {
        
        /// <summary>
        /// <para>
        /// The new name for the volume
        /// </para>
        /// </summary>
        [XmlElement("new-volume-name")]
        public string NewVolumeName
        {
            // The reply can arrive before the rename is done. A nonzero ResultJobid means the job
            // is still running, and the new name may not be in effect yet.
            get { return NewVolumeNameField; }
            set { NewVolumeNameField = value; }
        }
        protected string NewVolumeNameField;
        
        /// <summary>
        /// <para>
        /// The volume name to rename
        /// </para>
        /// </summary>
        [XmlElement("volume-name")]
        public string VolumeName
        {
            // Holds the current volume name. Both names are plain strings, and nothing here checks
            // them.
            get { return VolumeNameField; }
            set { VolumeNameField = value; }
        }
        protected string VolumeNameField;
    }
}
