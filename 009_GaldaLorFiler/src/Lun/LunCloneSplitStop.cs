/*
 * Request for lun-clone-split-stop, naming the LUN by its path element; the reply maps to the
 * empty LunCloneSplitStopResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-clone-split-stop")]
    public partial class LunCloneSplitStop : NaApi<LunCloneSplitStopResult>
    {
        /// <summary>
        /// A null path is left out of the request XML.
        /// </summary>
        private string PathField;
        /// <summary>
        /// <para>LUN pathname.</para>
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get
            {
                return PathField;
            }
            set
            {
                PathField = value;
            }
        }
    }
}
