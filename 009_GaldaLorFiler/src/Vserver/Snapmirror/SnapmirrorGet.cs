namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for SnapmirrorGet
	///<para/>
	///Retrieve information about a specific snapmirror relationship
	///<para/>
	///DESCRIPTION
	///The snapmirror-get api retrieves information about a specific snapmirror relationship. The information returned by this api is similar to the informaton returned by the legacy "snapmirror status" command.
	///<para/>
	///
	///.. attention:: INPUTS
	///desired-attributes (snapmirror-info), type: that filters which fields of snapmirror information will be returned. If not present, all fields are returned.
	///destination-cluster (string), type: indicating the cluster containing the snapmirror destination. This parameter is used in conjunction with <dst-volume> and <dst-vserver> parameters to uniquely identify a single relationship and is useful for fanin relationships. 
	///destination-location (string), type: indicating the snapmirror destination <filer>:<path> of a snapmirror relationship. If provided, this parameter must be paired with a source or destination location. 
	///<para/>
	///destination-volume (string), type: indicating the snapmirror destination volume name. This is the name as seen on the destination vserver - replace any "/"s in the full path name with ".?s. This parameter must be paired with a <dst-vserver> parameter.
	///destination-vserver (string), type: indicating the snapmirror destination vserver. The specified vserver must be a valid vserver on the system on which snapmirror-get is invoked.
	///source-cluster (string), type: indicating the cluster containing the snapmirror source. This parameter is used in conjunction with <src-volume> and <src-vserver> parameters to uniquely identify a single relationship and is useful for fanout relationships. The specified cluster must be a valid cluster in the mesh of clusters attached to the cluster on which snapmirror-get is invoked. To find the name of a cluster in the mesh, use the cluster-identity-get API with no cluster specifier (that is, send it to a node of the cluster containing the destination volume), and retrieve the cluster name from the output.
	///source-location (string), type: indicating the snapmirror source <filer>:<path> of a snapmirror relationship. If provided, this parameter must be paired with a source or destination location. 
	///source-volume (string), type: indicating the snapmirror source volume name. This is the name as seen on the source vserver - replace any "/"s in the full path name with ".?s. This parameter must be paired with a <src-vserver> parameter.
	///source-vserver (string), type: indicating the snapmirror source vserver. The specified vserver must be a valid vserver on the cluster containing the source volume.
	///<para/>
	///
	///.. hint:: OUTPUTS
	///attributes (snapmirror-info):
	///
	///<para/>
	///
	///.. hint:: PRIVILEGE LEVEL
	///This API requires an advanced privilege setting to be retrieved.
	///
	///</summary>
	///
	[XmlRoot("snapmirror-get")]
	public partial class SnapmirrorGet : NaApi<SnapmirrorGetResult>
	{
		private SnapmirrorInfo DesiredAttributesField;
		private string DestinationClusterField;
		private string DestinationLocationField;
		private string DestinationVolumeField;
		private string DestinationVserverField;
		private string SourceClusterField;
		private string SourceLocationField;
		private string SourceVolumeField;
		private string SourceVserverField;
		#region Public Properties
		/// <summary>
		///that filters which fields of snapmirror information will be returned. If not present, all fields are returned.
		///</summary>
		[XmlElement("desired-attributes")]
		public SnapmirrorInfo DesiredAttributes
		{
			// Acts as a field filter: set members name the fields to return. A null value returns
			// every field.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		///indicating the cluster containing the snapmirror destination. This parameter is used in conjunction with <dst-volume> and <dst-vserver> parameters to uniquely identify a single relationship and is useful for fanin relationships. 
		///</summary>
		[XmlElement("destination-cluster")]
		public string DestinationCluster
		{
			// Used with the destination volume and vserver to pick a single relationship when
			// several sources fan in to one destination.
			get { return this.DestinationClusterField; }
			set { this.DestinationClusterField = value; }
		}
		
		/// <summary>
		///indicating the snapmirror destination <filer>:<path> of a snapmirror relationship. If provided, this parameter must be paired with a source or destination location. 
		///</summary>
		[XmlElement("destination-location")]
		public string DestinationLocation
		{
			// Uses the <filer>:<path> form. If set, it must be paired with a source or destination
			// location.
			get { return this.DestinationLocationField; }
			set { this.DestinationLocationField = value; }
		}
		
		/// <summary>
		///indicating the snapmirror destination volume name. This is the name as seen on the destination vserver - replace any "/"s in the full path name with ".?s. This parameter must be paired with a <dst-vserver> parameter.
		///</summary>
		[XmlElement("destination-volume")]
		public string DestinationVolume
		{
			// Must be paired with DestinationVserver. Write the name as seen on the destination
			// vserver, with the "/" characters of the full path replaced.
			get { return this.DestinationVolumeField; }
			set { this.DestinationVolumeField = value; }
		}
		
		/// <summary>
		///indicating the snapmirror destination vserver. The specified vserver must be a valid vserver on the system on which snapmirror-get is invoked.
		///</summary>
		[XmlElement("destination-vserver")]
		public string DestinationVserver
		{
			// Must be a vserver on the system that receives this call.
			get { return this.DestinationVserverField; }
			set { this.DestinationVserverField = value; }
		}
		
		/// <summary>
		///indicating the cluster containing the snapmirror source. This parameter is used in conjunction with <src-volume> and <src-vserver> parameters to uniquely identify a single relationship and is useful for fanout relationships. The specified cluster must be a valid cluster in the mesh of clusters attached to the cluster on which snapmirror-get is invoked. To find the name of a cluster in the mesh, use the cluster-identity-get API with no cluster specifier (that is, send it to a node of the cluster containing the destination volume), and retrieve the cluster name from the output.
		///</summary>
		[XmlElement("source-cluster")]
		public string SourceCluster
		{
			// Used with the source volume and vserver to pick a single relationship when one
			// source fans out to several destinations. It must name a cluster in the mesh attached
			// to the cluster that receives the call.
			get { return this.SourceClusterField; }
			set { this.SourceClusterField = value; }
		}
		
		/// <summary>
		///indicating the snapmirror source <filer>:<path> of a snapmirror relationship. If provided, this parameter must be paired with a source or destination location. 
		///</summary>
		[XmlElement("source-location")]
		public string SourceLocation
		{
			// Uses the <filer>:<path> form. If set, it must be paired with a source or destination
			// location.
			get { return this.SourceLocationField; }
			set { this.SourceLocationField = value; }
		}
		
		/// <summary>
		///indicating the snapmirror source volume name. This is the name as seen on the source vserver - replace any "/"s in the full path name with ".?s. This parameter must be paired with a <src-vserver> parameter.
		///</summary>
		[XmlElement("source-volume")]
		public string SourceVolume
		{
			// Must be paired with SourceVserver. Write the name as seen on the source vserver.
			get { return this.SourceVolumeField; }
			set { this.SourceVolumeField = value; }
		}
		
		/// <summary>
		///indicating the snapmirror source vserver. The specified vserver must be a valid vserver on the cluster containing the source volume.
		///</summary>
		[XmlElement("source-vserver")]
		public string SourceVserver
		{
			// Must be a vserver on the cluster that holds the source volume.
			get { return this.SourceVserverField; }
			set { this.SourceVserverField = value; }
		}

		#endregion
	}
}
