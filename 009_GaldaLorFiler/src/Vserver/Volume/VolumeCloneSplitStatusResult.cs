/*
 * Result whose clone-split-details wrapper yields one CloneSplitDetailInfo per
 * clone-split-detail-info child. With the wrapper absent the array stays null; with it empty the
 * array has zero entries.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class VolumeCloneSplitStatusResult : ApiResult
    {
    
        private CloneSplitDetailInfo[] CloneSplitDetailsField;
    

        [XmlArrayAttribute("clone-split-details", Order=15)]
        [XmlArrayItemAttribute("clone-split-detail-info", IsNullable=false)]
        public CloneSplitDetailInfo[] CloneSplitDetails {
            get {
                return this.CloneSplitDetailsField;
            }
            set {
                this.CloneSplitDetailsField = value;
            }
        }
    }
}
