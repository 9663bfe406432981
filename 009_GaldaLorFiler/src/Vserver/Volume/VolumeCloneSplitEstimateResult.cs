/*
 * Reply read from a results element whose clone-split-estimate wrapper holds
 * clone-split-estimate-info items. Each item becomes one CloneSplitEstimateInfo in the array, and
 * the array is null when the wrapper is absent.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Volume;

namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRoot("results")]
    public partial class VolumeCloneSplitEstimateResult : ApiResult
    {
        private CloneSplitEstimateInfo[] CloneSplitEstimateField;
        [XmlArrayItem("clone-split-estimate-info")]
        [XmlArray("clone-split-estimate")]
        public CloneSplitEstimateInfo[] CloneSplitEstimate
        {
            get { return CloneSplitEstimateField; }
            set { CloneSplitEstimateField = value; }
        }
    }

}
