using GaldaLor.Filer.File;
using System.Xml.Serialization;

namespace GaldaLor.Filer.File
{
    [XmlRoot("results")]
    public partial class FileUsageResultGetResult : ApiResult
    {
        private decimal? TotalBytesField;
        private decimal? UniqueBytesField;
        /// <summary>
        /// <para>Total number of bytes used by the file, i.e., sum of the unique-bytes, and the space needed to store
        /// the cloned blocks the file shares.</para>
        /// 
        /// </summary>
        [XmlElement("total-bytes")]
        public decimal? TotalBytes
        {
            // The total counts unique plus shared clone blocks, so it is not below UniqueBytes.
            // For example, 12288 total with 4096 unique leaves 8192 bytes in shared blocks.
            get
            {
                return TotalBytesField;
            }
            set
            {
                TotalBytesField = value;
            }
        }

        /// <summary>
        /// <para>Total number of bytes in the file unique to itself i.e. the space needed to store the blocks which 
        /// the file does not share with any other blocks.</para>
        /// 
        /// </summary>
        [XmlElement("unique-bytes")]
        public decimal? UniqueBytes
        {
            get
            {
                return UniqueBytesField;
            }
            set
            {
                UniqueBytesField = value;
            }
        }
    }
}
