/*
 * Request that sets the link speed of one FC adapter, naming it by FcpAdapter and giving the
 * target Speed; the reply is the empty FcpAdapterSetSpeedResult.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("fcp-adapter-set-speed")]
    public class FcpAdapterSetSpeed : NaApi<FcpAdapterSetSpeedResult>
    {
        #region Fields

        #region FcpAdapter

        /// <summary>
        /// A null value leaves the fcp-adapter element out entirely.
        /// </summary>
        private string FcpAdapterField;

        /// <summary>
        /// <para>The FC adapter name</para>
        /// </summary>
        [XmlElement("fcp-adapter")]
        public string FcpAdapter
        {
            get
            {
                return this.FcpAdapterField;
            }
            set
            {
                this.FcpAdapterField = value;
            }
        }

        #endregion

        #region Speed

        /// <summary>
        /// Kept as a string because the allowed values mix the word auto with numbers such as 8 or
        /// 32; nothing here checks that the value is one of them, so any text is sent exactly as
        /// given.
        /// </summary>
        private string SpeedField;

        /// <summary>
        /// <para>The speed (auto,1,2,4,8,16,32) to set the adapter<br></br>
        /// This field can be one of the following
        /// values:<ul><li>"auto",</li><li>"1",</li><li>"2",</li><li>"4",</li><li>"8",</li><li>"16",</li><li>"32"</li></ul></para>
        /// </summary>
        [XmlElement("speed")]
        public string Speed
        {
            get
            {
                return this.SpeedField;
            }
            set
            {
                this.SpeedField = value;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
