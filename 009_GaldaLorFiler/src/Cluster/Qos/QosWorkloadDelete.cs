/*
 * Carries a qos-workload-delete request that names one workload as a string, and NaApi binds the
 * empty QosWorkloadDeleteResult to it as the response type.
 */
namespace GaldaLor.Filer.Cluster.Qos
{
    using global::System.Xml.Serialization;

    [XmlRoot("qos-workload-delete")]

    public partial class QosWorkloadDelete : NaApi<QosWorkloadDeleteResult>
    {
        private string WorkloadNameField;
        /// <summary>
        /// string Element workloadName
        /// </summary>
        [XmlElement("workload-name")]
        public string WorkloadName
        {
            get { return WorkloadNameField; }
            set { WorkloadNameField=value;}
        }
    }
}
