namespace GaldaLor.Filer.Vserver.Volume
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("volume-autobalance-info")]
    public partial class VolumeAutobalanceInfo : NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TransferredPercentSpecified;
        #region Fields

        #region Progress

        /// <summary>
        /// Progress and State are separate. State tracks the monitor task and Progress the current
        /// move. Both are plain strings, so compare them exactly against the listed values, for
        /// example "ready_to_finish".
        /// </summary>
        private string ProgressField;

        /// <summary>
        /// <para>Catching up | Moving uptodate source components
        /// Reconfiguring | Ready to finish | Done.<br></br>
        /// This field can be one of the following
        /// values:<ul><li>"catching_up",</li><li>"moving",</li><li>"reconfiguring",</li><li>"ready_to_finish",</li><li>"done"</li></ul></para>
        /// </summary>
        [XmlElement("progress")]
        public string Progress
        {
            get
            {
                return this.ProgressField;
            }
            set
            {
                this.ProgressField = value;
            }
        }

        #endregion

        #region State

        private string StateField;

        /// <summary>
        /// <para>The state of the Autobalance monitor task | "idle" if
        /// no active state | "failed" if consecutive
        /// autobalance failures occurred.<br></br>
        /// This field can be one of the following
        /// values:<ul><li>"initializing",</li><li>"do_replication",</li><li>"do_move",</li><li>"do_reconfigure",</li><li>"do_finish",</li><li>"idle",</li><li>"failed",</li><li>"destroying"</li></ul></para>
        /// </summary>
        [XmlElement("state")]
        public string State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }

        #endregion

        #region StorageService

        private string StorageServiceField;

        /// <summary>
        /// <para>Name of the storage service targeted for the volume
        /// movement.</para>
        /// </summary>
        [XmlElement("storage-service")]
        public string StorageService
        {
            get
            {
                return this.StorageServiceField;
            }
            set
            {
                this.StorageServiceField = value;
            }
        }

        #endregion

        #region TargetBytes

        /// <summary>
        /// TargetBytes and TransferredBytes are non-nullable, so an omitted element reads as 0
        /// rather than null. A 0 here therefore cannot be told apart from a missing value.
        /// </summary>
        private decimal TargetBytesField;

        /// <summary>
        /// <para>The amount of data (in bytes) to be replicated</para>
        /// </summary>
        [XmlElement("target-bytes")]
        public decimal TargetBytes
        {
            get
            {
                return this.TargetBytesField;
            }
            set
            {
                this.TargetBytesField = value;
            }
        }

        #endregion

        #region TransferredBytes

        private decimal TransferredBytesField;

        /// <summary>
        /// <para>The amount of data (in bytes) replicated until
        /// now.</para>
        /// </summary>
        [XmlElement("transferred-bytes")]
        public decimal TransferredBytes
        {
            get
            {
                return this.TransferredBytesField;
            }
            set
            {
                this.TransferredBytesField = value;
            }
        }

        #endregion

        #region TransferredPercent

        /// <summary>
        /// This should track TransferredBytes over TargetBytes: 250 of 1000 bytes gives 25. Guard
        /// against a TargetBytes of 0 before deriving the percentage yourself.
        /// </summary>
        private long? TransferredPercentField;

        /// <summary>
        /// <para>Percentage of target data replicated so far.</para>
        /// </summary>
        [XmlElement("transferred-percent")]
        public long? TransferredPercent
        {
            get
            {
                return this.TransferredPercentField;
            }
            set
            {
                this.TransferredPercentField = value;
                // Only TransferredPercent raises a Specified flag on set; the two byte counts have
                // none.
                this.TransferredPercentSpecified = true;
            }
        }

        #endregion

        #region VolumeName

        private string VolumeNameField;

        /// <summary>
        /// <para>The name of the auto-balance volume.</para>
        /// </summary>
        [XmlElement("volume-name")]
        public string VolumeName
        {
            get
            {
                return this.VolumeNameField;
            }
            set
            {
                this.VolumeNameField = value;
            }
        }

        #endregion

        #region VserverName

        private string VserverNameField;

        /// <summary>
        /// <para>The name of the Vserver.</para>
        /// </summary>
        [XmlElement("vserver-name")]
        public string VserverName
        {
            get
            {
                return this.VserverNameField;
            }
            set
            {
                this.VserverNameField = value;
            }
        }

        #endregion

        #endregion
    }
}
