namespace GaldaLor.Filer.Net {
    
    
    /// <summary>Response class for net-route-add</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetRouteAddResult : GaldaLor.ApiResult {
   
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public NetRouteAddResult() {
        }
    }
}
