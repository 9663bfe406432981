namespace GaldaLor.Filer.Vfiler {
    
    /// <summary>
    /// Retrieve a list of virutal filers and their associated
    /// IP addresses and path.
    /// 
    /// </summary>
    /// <param name="Vfiler">
    /// Retrieve information about a specific vfiler
    /// on the system.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("vfiler-list-info")]
    public partial class VfilerListInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vfiler.VfilerListInfoResult> {
        private string VfilerField;
        /// <summary>
        /// Restricts the listing to the named vfiler. The answer still comes back as an array in
        /// VfilerListInfoResult.Vfilers.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vfiler")]
        public string Vfiler {
            get {
                return this.VfilerField;
            }
            set {
                this.VfilerField = value;
            }
        }
    }
}
