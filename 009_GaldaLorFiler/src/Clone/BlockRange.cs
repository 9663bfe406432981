namespace GaldaLor.Filer.Clone
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("block-range")]
    public class BlockRange : NaSerializable
    {
        #region Fields

        #region BlockCount

        /// <summary>
        /// Counts 4 KB blocks, not bytes: 256 blocks cover 256 × 4096 = 1,048,576 bytes. As an
        /// int?, one range holds at most int.MaxValue blocks.
        /// </summary>
        private int? BlockCountField;

        /// <summary>
        /// <para>Specifies total number of 4 kb blocks to be copied.</para>
        /// </summary>
        [XmlElement("block-count")]
        public int? BlockCount
        {
            get
            {
                return this.BlockCountField;
            }
            set
            {
                this.BlockCountField = value;
            }
        }

        #endregion

        #region DestinationBlockNumber

        /// <summary>
        /// Block numbers are decimal, which is wider than BlockCount's int, so a start position can
        /// exceed anything a count can express.
        /// </summary>
        private decimal? DestinationBlockNumberField;

        /// <summary>
        /// <para>The destination block number where the
        /// cloning should begin.</para>
        /// </summary>
        [XmlElement("destination-block-number")]
        public decimal? DestinationBlockNumber
        {
            get
            {
                return this.DestinationBlockNumberField;
            }
            set
            {
                this.DestinationBlockNumberField = value;
            }
        }

        #endregion

        #region SourceBlockNumber

        private decimal? SourceBlockNumberField;

        /// <summary>
        /// <para>The source block number which is to be cloned.</para>
        /// </summary>
        [XmlElement("source-block-number")]
        public decimal? SourceBlockNumber
        {
            get
            {
                return this.SourceBlockNumberField;
            }
            set
            {
                this.SourceBlockNumberField = value;
            }
        }

        #endregion

        #endregion
    }
}
