/*
 * Value object for one block range. It maps a block count and the source and destination block
 * numbers to elements under a block-range root. All three members are nullable and have no
 * Specified flags.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Clone
{
    [XmlRoot("block-range")]
    public partial class BlockRange : NaSerializable
    {
        private int? BlockCountField;
        /// <summary>
        /// Block numbers use decimal, which holds any integer up to about 7.9e28, so values past
        /// long.MaxValue fit; BlockCount is an int and tops out at 2,147,483,647.
        /// </summary>
        private decimal? DestinationBlockNumberField;
        private decimal? SourceBlockNumberField;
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
    }
}
