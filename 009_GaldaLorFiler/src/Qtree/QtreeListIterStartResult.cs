/*
 * Reply of qtree-list-iter-start, reading a records count and a tag string from the results
 * element; neither is interpreted here.
 */
using GaldaLor.Filer.Qtree;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Qtree
{
    [XmlRoot("results")]
    public partial class QtreeListIterStartResult : ApiResult
    {
        /// <summary>
        /// Nullable, so an absent records element leaves null rather than zero.
        /// </summary>
        private long? RecordsField;
        private string TagField;
        [XmlElement("records")]
        public long? Records
        {
            get
            {
                return RecordsField;
            }
            set
            {
                RecordsField = value;
            }
        }

        [XmlElement("tag")]
        public string Tag
        {
            get
            {
                return TagField;
            }
            set
            {
                TagField = value;
            }
        }
    }
}
