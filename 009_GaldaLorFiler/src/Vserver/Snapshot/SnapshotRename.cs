namespace GaldaLor.Filer.Vserver.Snapshot
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("snapshot-rename")]
    public class SnapshotRename : NaApi<SnapshotRenameResult>
    {
        #region Fields

        #region CurrentName

        /// <summary>
        /// The copy to rename is found by CurrentName within Volume. According to its description,
        /// clustered systems may identify the copy by anchor-id instead.
        /// </summary>
        private string CurrentNameField;

        /// <summary>
        /// <para>Current name of the copy. Specify this (or the
        /// anchor-id for clustered ontap) element if
        /// you want to change the name of a copy.</para>
        /// </summary>
        [XmlElement("current-name")]
        public string CurrentName
        {
            get
            {
                return this.CurrentNameField;
            }
            set
            {
                this.CurrentNameField = value;
            }
        }

        #endregion

        #region NewName

        /// <summary>
        /// The new name is sent exactly as given; no naming rule is checked here.
        /// </summary>
        private string NewNameField;

        /// <summary>
        /// <para>New name of the copy. Specify this element if you
        /// want to create a new copy or change the name
        /// of an existing copy.</para>
        /// </summary>
        [XmlElement("new-name")]
        public string NewName
        {
            get
            {
                return this.NewNameField;
            }
            set
            {
                this.NewNameField = value;
            }
        }

        #endregion

        #region Volume

        private string VolumeField;

        /// <summary>
        /// <para>Name of the volume</para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            get
            {
                return this.VolumeField;
            }
            set
            {
                this.VolumeField = value;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
