namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Deletes a CIFS share from the CIFS server.
    ///</summary>
    [XmlRoot("cifs-share-delete")]
    public partial class CifsShareDelete : NaApi<CifsShareDeleteResult> {
        private string ShareNameField;
        
        /// <summary>
        ///Name of the CIFS share to delete.
        ///</summary>
        [XmlElement("share-name")]
        public string ShareName {
            // The share is identified only by this name. A null value omits the element, leaving
            // the request without a target.
            get {
                return this.ShareNameField;
            }
            set {
                this.ShareNameField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>cifs-share-delete</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class CifsShareDeleteResult : ApiResult {
    }
}
