namespace GaldaLor.Filer.Cluster.Cifs {
using global::System.Xml;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;


/// <summary>
///Represents the CIFS character mapping
/// </summary>
[XmlRoot("cifs-character-mapping")]
public partial class CifsCharacterMapping : NaSerializable{
	private string VolumeField;
	private string VserverField;
	private string[] MappingField;

	//Constructor
	public CifsCharacterMapping() {}






	/// <summary>
	///Name of the volume.
	/// </summary>
	[XmlElement("volume")]
	public string Volume {
    	get {
        	return this.VolumeField;
        }
        set {
        	this.VolumeField = value;
      	}
  	}	



	///Name of the Vserver.
	///Needed field.
	[XmlElement("vserver")]
	public string Vserver {
    	get {
        	return this.VserverField;
        }
        set {
        	// The API needs this field, but this class does not enforce it; a null value omits the
        	// vserver element.
        	this.VserverField = value;
      	}
  	}	



	/// <summary>
	///List of Unicode codepoints.
	/// </summary>
	[XmlArray("mapping")]
	[XmlArrayItem("string")]
	public string[] Mapping {
    	get {
        	return this.MappingField;
        }
        set {
        	// Written as a mapping wrapper with one string element per entry, in array order. A
        	// null array omits the wrapper.
        	this.MappingField = value;
      	}
  	}	


}
}
