namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Information about the volume that needs to be returned with volume-set-language
    ///and volume-move-start APIs.
    ///</summary>
    [XmlRoot("volume-transition-volinfo")]
    public partial class VolumeTransitionVolinfo : NaSerializable {
        private string JunctionPathField;
        private string VolumeNameField;
        
        /// <summary>
        ///     The pathname to which the volume is to be mounted. Setting this 
        ///     to the empty string ("") or "-" will unmount the volume.  If 
        ///     unspecified, this field gets set to the default path, that is, '/' 
        ///     appended with the volume's name. 
        ///
        ///Cluster-Mode Element Name: "junction-path"
        ///</summary>
        [XmlElement("junction-path")]
        public string JunctionPath {
            // A null value omits the element and gives the default path, '/' plus the volume name,
            // so a volume named vol1 gets '/vol1'. An empty string or "-" unmounts instead, so
            // null and "" must not be treated alike.
            get {
                return this.JunctionPathField;
            }
            set {
                this.JunctionPathField = value;
            }
        }
        
        /// <summary>
        ///     This is the name for this volume. The name cannot be repeated. 
        ///
        ///Cluster-Mode Element Name: "volume-name"
        ///</summary>
        [XmlElement("volume-name")]
        public string VolumeName {
            // The name must be unique. It also forms the default junction path when JunctionPath
            // is null.
            get {
                return this.VolumeNameField;
            }
            set {
                this.VolumeNameField = value;
            }
        }
    }
    
    /// <summary>
    ///Returns the storage service children values for a volume.
    ///<p> Returns information about the  Attribute in the Volume for the purpose of storage service management. A
    ///storage-service is a volume property that describes the performance and availability objective for a given data set.
    ///Each volume is explicitly or implicitly associated with a storage service through an attribute.
    ///</p>
    ///<p><br />The set of Attribute for which the request returns information is restricted by the desired
    ///attributes specified in the <i>desired-attributes</i> input and the query specified in the <i>query</i> input.
    ///<br />
    ///<br />The <i>query</i> input specifies the set of Attribute that must be retrieved.
    ///Specifically, it acts as a filter on the requested data. For example, if the query specifies the storage-service
    ///name as "Gold", the operation will restrict retrieval to only include Attributes whose storage-service
    ///name is "Gold". However, if the query is empty, the operation will retrieve information about all Attributes.
    ///<br />
    ///<br />The <i>desired-attributes</i> input specifies which fields of the storage service objects must be retrieved.
    ///If this input is empty, the operation will retrieve all possible public field values. A volume-storage-service-info object
    ///is returned containing the public fields. If any field cannot be returned for some reason,
    ///the error information about the field will be returned and processing will continue with the other  Attribute.
    ///<br />
    ///Please use <a href="#volume-storage-service-get-iter">volume-storage-service-get-iter</a> API if you need
    ///information about storage service children against multiple volume.
    ///</p>
    ///<p>
    ///The set of Attribute being retrieved can be controlled using the "max-records" input.
    ///For true REST-style retrieval, a "max-records" input of 1 must be used, with each invocation of the API
    ///returning the results for one Attribute.  Depending on the size of the results returned, the API may return a
    ///subset of the requested Attribute. If this is the case, the API will also return a "next-tag" as an optional output.
    ///This "next-tag" is a string that will consist of keys and required build data from the original iterator.  This
    ///"next-tag" can be re-submitted to the API along with all the original parameters in order to
    ///fetch the remainder of the enumeration set.
    ///The "next-tag" is opaque, and the API must be called until "next-tag" is empty in order to get a full response.
    ///Re-using the same "next-tag" for the same query can result in
    ///duplicate retrieval of Attributes.
    ///</p>
    ///<p> This API is currently only available within Data ONTAP Edge.
    ///</p>
    ///</summary>
    [XmlRoot("volume-storage-service-get-iter")]
    public partial class VolumeStorageServiceGetIter : NaApi<VolumeStorageServiceGetIterResult> {
        private StorageServiceInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private StorageServiceInfo QueryField;
        private string TagField;
        
        /// <summary>
        ///Specify the fields that should be returned.
        ///If not present, all fields for which information is available will be returned.
        ///If present, only the desired fields for which information is available will be returned.
        ///</summary>
        [XmlElement("desired-attributes")]
        public StorageServiceInfo DesiredAttributes {
            // Null returns every public field. A field that can't be returned produces an error
            // entry for that field, and processing continues with the rest.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        ///The maximum number of volume-storage-service-info objects to return.
        ///</summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                // A value of 1 gives one Attribute per call. The server may still return fewer
                // than requested. Any assignment marks the element specified.
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        ///A query that specifies which objects to return.<br></br>
        ///A query could specify things like "the volume attribute "name" must be of the form xyz*",
        ///etc. A query is specified in the form of a "where" clause consisting of a
        ///boolean expression of multiple predicates involving element name in the
        ///volume-attributes and a valid element value. In addition, the User may
        ///specify a boolean "and" or "or" operation between any two elements.
        ///</summary>
        [XmlElement("query")]
        public StorageServiceInfo Query {
            // An empty query returns all Attributes. For example, storage-service name "Gold"
            // limits the results to Gold volumes.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        ///Tag from the previous volume-storage-service-get-iter Zapi call. Pass it as it is.
        ///</summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                // Resend this with all the original parameters unchanged, and keep calling until
                // the returned next-tag is empty. Reusing the same tag can return duplicate
                // Attributes.
                this.TagField = value;
            }
        }
    }
}
