/*
 * Defines the request and response pair for the iscsi-tpgroup-alua-set call. The request carries
 * three independent elements: a nullable preferred flag, a free-form ALUA state string and a
 * nullable 64-bit portal group tag. The NaApi generic argument ties it to
 * IscsiTpgroupAluaSetResult, which adds no members to ApiResult.
 */
namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    
    
    /// <summary>Request class for iscsi-tpgroup-alua-set</summary>
    /// <seealso cref="IscsiTpgroupAluaSetResult"/>
    [System.Xml.Serialization.XmlRootAttribute("iscsi-tpgroup-alua-set")]
    public partial class IscsiTpgroupAluaSet : GaldaLor.NaApi<GaldaLor.Filer.Iscsi.IscsiTpgroupAluaSetResult> {
        private global::System.Nullable<bool> TpgroupAluaPreferredField;
        private string TpgroupAluaStateField;
        private global::System.Nullable<long> TpgroupTagField;
        
        [System.Xml.Serialization.XmlElementAttribute("tpgroup-alua-preferred")]
        public System.Nullable<bool> TpgroupAluaPreferred {
            get {
                return this.TpgroupAluaPreferredField;
            }
            set {
                this.TpgroupAluaPreferredField = value;
            }
        }
        
        /// <summary>
        /// The state is a plain string with no enum or check behind it, so the text set here is
        /// sent exactly as given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tpgroup-alua-state")]
        public string TpgroupAluaState {
            get {
                return this.TpgroupAluaStateField;
            }
            set {
                this.TpgroupAluaStateField = value;
            }
        }
        
        /// <summary>
        /// The tag is held as a 64-bit long, so at this layer it accepts any value in that range.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tpgroup-tag")]
        public System.Nullable<long> TpgroupTag {
            get {
                return this.TpgroupTagField;
            }
            set {
                this.TpgroupTagField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public IscsiTpgroupAluaSet() {
        }
    }
    
    /* Response class for iscsi-tpgroup-alua-set */
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class IscsiTpgroupAluaSetResult : GaldaLor.ApiResult {
   
        /// <summary>
        /// Default constructor
        /// </summary>
        public IscsiTpgroupAluaSetResult() {
        }
    }
}
