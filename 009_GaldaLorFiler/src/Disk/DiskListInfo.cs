namespace GaldaLor.Filer.Disk
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    /// <summary>
    /// Both inputs are optional strings. A null value leaves its element out, and any other value
    /// is sent unchanged.
    /// </summary>
    [XmlRoot("disk-list-info")]
    public class DiskListInfo : NaApi<DiskListInfoResult>
    {
        #region Fields

        #region Disk

        private string DiskField;

        /// <summary>
        /// <para>The disk you want to see the information about.
        /// (supports smif)</para>
        /// </summary>
        [XmlElement("disk")]
        public string Disk
        {
            get
            {
                return this.DiskField;
            }
            set
            {
                this.DiskField = value;
            }
        }

        #endregion

        #region OwnershipType

        /// <summary>
        /// The allowed values listed above, such as "pool0" or "no_ownership", are not enforced
        /// here, so a misspelt value is sent as written.
        /// </summary>
        private string OwnershipTypeField;

        /// <summary>
        /// <para>Type of ownership, for example, filer, pool0, or pool1.<br></br>
        /// This field can be one of the following
        /// values:<ul><li>"filer",</li><li>"pool0",</li><li>"pool1",</li><li>"pool2",</li><li>"pool3",</li><li>"pool4",</li><li>"pool5",</li><li>"pooln",</li><li>"no_ownership",</li><li>"unknown"</li></ul></para>
        /// </summary>
        [XmlElement("ownership-type")]
        public string OwnershipType
        {
            get
            {
                return this.OwnershipTypeField;
            }
            set
            {
                this.OwnershipTypeField = value;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
