using System.Xml.Serialization;

namespace GaldaLor.Filer.Rsh {
    [XmlRoot("rsh-kill")]
    public partial class RshKill : NaApi<RshKillResult> {
        private int? SessionNumberField;
        /// <summary>
        /// A nullable int keeps an unset number distinct from session 0.
        /// </summary>
        [XmlElement("session-number")]
        public int? SessionNumber {
            get {
                return SessionNumberField;
            }
            set {
                SessionNumberField = value;
            }
        }
    }

    [XmlRoot("results")]
    public class RshKillResult : ApiResult {
    }
}
