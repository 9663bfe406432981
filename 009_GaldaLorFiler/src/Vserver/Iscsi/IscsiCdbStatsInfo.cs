/*
 * Counter record rooted at iscsi-cdb-stats-info with five nullable long elements and no Specified
 * flags. It derives from NaSerializable and names no request or result pairing.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("iscsi-cdb-stats-info")] 
    public partial class IscsiCdbStatsInfo : NaSerializable
    { 
        /// <summary>
        /// All five counters are long? and default to null, so a response that omits one leaves it
        /// null rather than 0. Callers summing them must handle null separately.
        /// </summary>
        private long? DataInBlocksField;
        private long? DataOutBlocksField;
        private long? ErrorStatusField;
        private long? SuccessStatusField;
        private long? TotalField;
        #region DataInBlocks
        /// <summary>
        /// data-in-blocks and data-out-blocks are separate elements, each mapped to its own
        /// counter.
        /// </summary>
        [XmlElementAttribute("data-in-blocks")] 
        public long? DataInBlocks 
        {
            get
            {
                return this.DataInBlocksField;
            }
            set
            {
                this.DataInBlocksField = value;
            }
        }
        #endregion

        #region DataOutBlocks
        [XmlElementAttribute("data-out-blocks")] 
        public long? DataOutBlocks 
        {
            get
            {
                return this.DataOutBlocksField;
            }
            set
            {
                this.DataOutBlocksField = value;
            }
        }
        #endregion

        #region ErrorStatus
        [XmlElementAttribute("error-status")] 
        public long? ErrorStatus 
        {
            get
            {
                return this.ErrorStatusField;
            }
            set
            {
                this.ErrorStatusField = value;
            }
        }
        #endregion

        #region SuccessStatus
        [XmlElementAttribute("success-status")] 
        public long? SuccessStatus 
        {
            get
            {
                return this.SuccessStatusField;
            }
            set
            {
                this.SuccessStatusField = value;
            }
        }
        #endregion

        #region Total
        /// <summary>
        /// Total is read independently of the other counters. Nothing here checks it against
        /// SuccessStatus plus ErrorStatus, so a caller needing that relation must compute it.
        /// </summary>
        [XmlElementAttribute("total")] 
        public long? Total 
        {
            get
            {
                return this.TotalField;
            }
            set
            {
                this.TotalField = value;
            }
        }
        #endregion
    }
}
