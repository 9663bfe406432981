namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for SnapmirrorGet 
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
	[XmlRoot("results")]
	public partial class SnapmirrorGetResult : ApiResult
	{
		private SnapmirrorInfo AttributesField;
		#region Public Properties
		/// <summary>
		/// Holds the returned relationship. When the request set DesiredAttributes, the fields that
		/// were not requested are not returned and stay unset.
		/// </summary>
		[XmlElement("attributes")]
		public SnapmirrorInfo Attributes
		{
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}

		#endregion
	}
}
