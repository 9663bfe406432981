using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.VserverPeer
{
	////
	// Resume a suspended peer relationship. The relationship
	// is suspended from the peered origin cluster using vserver-peer-suspend.
	//
	[XmlRoot("vserver-peer-resume")]
	public partial class VserverPeerResume
		: NaApi<GaldaLor.Filer.Cluster.VserverPeer.VserverPeerResumeResult>
	{
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string PeerVserverField;
		private string VserverField;
		////
		// If the operation should be applied to all the nodes or to a 
		// given node of the cluster.
		//
		// This is an optional element.

		[XmlElement("force")]
		public bool? Force {
			// Any assignment, null included, marks the element as specified for XmlSerializer.
			get { return this.ForceField; }
			set {
				this.ForceField = value;
				this.ForceSpecified = true;
			}
		}
		
		////
		// Name of the peer Vserver.

		[XmlElement("peer-vserver")]
		public string PeerVserver {
			// Together with Vserver this names one relationship. The pair must match the one
			// suspended by vserver-peer-suspend.
			get { return this.PeerVserverField; }
			set { this.PeerVserverField = value; }
		}
		
		////
		// Name of the local Vserver.

		[XmlElement("vserver")]
		public string Vserver {
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}
	}
	
	////
	// The ZAPI response structure for VserverPeerResume.
	[XmlRoot("results")]
	public class VserverPeerResumeResult : GaldaLor.ApiResult {

	}
}
