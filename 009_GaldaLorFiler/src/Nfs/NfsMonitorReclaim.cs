using System.Xml.Serialization;

namespace GaldaLor.Filer.Nfs {
    [XmlRoot("nfs-monitor-reclaim")]
    public partial class NfsMonitorReclaim : NaApi<NfsMonitorReclaimResult> {
        private string[] HostsField;
        /// <summary>
        /// Each host becomes one hostaddr item inside a hosts wrapper. A null array sends no hosts
        /// element.
        /// </summary>
        [XmlArray("hosts")]
        [XmlArrayItem("hostaddr")]
        public string[] Hosts {
            get {
                return HostsField;
            }
            set {
                HostsField = value;
            }
        }
    }

    [XmlRoot("results")]
    public class NfsMonitorReclaimResult : ApiResult {
    }
}
