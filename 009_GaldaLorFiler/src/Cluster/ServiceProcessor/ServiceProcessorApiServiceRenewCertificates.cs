/*
 * Request whose single optional flag, renew-all, is serialized only after it has been assigned.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Cluster.ServiceProcessor;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
	[XmlRoot("service-processor-api-service-renew-certificates")]
	public partial class ServiceProcessorApiServiceRenewCertificates : NaApi<ServiceProcessorApiServiceRenewCertificatesResult> {
		private bool? RenewAllField;
		/// <summary>
		/// This starts false, so a new request sends no renew-all element. Any assignment turns it
		/// on, even an assignment of null.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RenewAllSpecified;
		[XmlElement("renew-all")]
		public bool? RenewAll {
			get { return RenewAllField; }
			set { RenewAllField = value; RenewAllSpecified = true; }
		}
	}
}
