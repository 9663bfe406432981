/*
 * Maps a request that defines a connection from two AddressPair objects plus a connection name and
 * a mode string. It is paired with a result class that declares no members. The two pairs are
 * separate elements, address-pair1 and address-pair2.
 */
namespace GaldaLor.Filer.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-set-connection")]
    public class SnapmirrorSetConnection : NaApi<SnapmirrorSetConnectionResult> {
        
        /// <summary>
        /// Each pair is a nested object; leaving one null omits its element from the request.
        /// </summary>
        private AddressPair addressPair1Field;
        
        private AddressPair addressPair2Field;
        
        private string connectionField;

        /// <summary>
        /// A free string; nothing here restricts it to particular mode names.
        /// </summary>
        private string modeField;

        [System.Xml.Serialization.XmlElementAttribute("address-pair1")]
        public AddressPair AddressPair1 {
            get {
                return this.addressPair1Field;
            }
            set {
                this.addressPair1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("address-pair2")]
        public AddressPair AddressPair2 {
            get {
                return this.addressPair2Field;
            }
            set {
                this.addressPair2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connection")]
        public string Connection {
            get {
                return this.connectionField;
            }
            set {
                this.connectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mode")]
        public string Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapmirrorSetConnectionResult : ApiResult {
    }
}
