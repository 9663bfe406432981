namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///  Add an interface or interfaces to an iSCSI target portal group. 
    ///  <br>
    /// This API adds an existing interface or a list of comma separated 
    /// interfaces to an existing iSCSI target portal group in the vserver. 
    /// From Data ONTAP 8.2 onwards, iscsi-tpgroup-interface-add API handles the
    /// abbreviation of interface name.
    /// The user can add the interfaces having abbreviated interface name, which might
    /// also include portname.
    ///  <br>
    /// The iscsi-interface-list-entry-info returned on
    /// successful addition of the interface provides
    /// the following information to the user:
    /// <ul>
    /// <li> the association of the interface with the iscsi
    /// target portal group (TPG) </li> 
    /// <li> the method of assigning a tag to the TPG -
    /// automatically assigned or user specified </li>
    /// <li> IP address type of the interface - IPv4 or
    /// IPv6 </li>
    /// </ul>
    ///  <br>
    /// The association of the interface with
    /// iscsi target portal group doesn't take effect when
    /// interface is administratively disabled, it
    /// follows the default TPG for all its operations.
    /// <br>
    /// The eagain error is returned if the resource required
    /// to process the request is not available currently.
    /// The operation can be tried later.
    ///  <br>
    /// When tpgroup-tag is not specified in the input, the
    /// system will try to assign a random tag from 1 to
    /// 256. Tpgroup-tag 0 with name "default" is reserved
    /// for default tpgroup of the vserver.
    ///  <br>
    /// Performance impact: Low
    /// <br>
    /// Failure scenarios:
    /// <ul>
    /// <li> The "tpgroup-name" specified is not a
    /// a valid string. </li> 
    /// <li> The "interface-name" does not exist in the
    /// vserver context </li>
    /// <li> The iWARP hardware on a cluster node interface
    /// specified in interface-name is not enabled </li>
    /// </ul>
    /// </summary>
    [XmlRoot("iscsi-tpgroup-interface-add")]
    public partial class IscsiTpgroupInterfaceAdd : NaApi<IscsiTpgroupInterfaceAddResult> {
        private string InterfaceNameField;
        private int? TpgroupTagField;
        
        /// <summary>
        /// Takes one existing interface or a comma-separated list such as "lif1,lif2"; names may be
        /// abbreviated and may carry a port name. A name that does not exist in the vserver context
        /// makes the request fail.
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
        
        /// <summary>
        /// When no tag is sent, the system assigns a random tag from 1 to 256. Tag 0 belongs to the
        /// vserver's reserved "default" group, so it is not a free choice here.
        /// </summary>
        [XmlElement("tpgroup-tag")]
        public int? TpgroupTag {
            get {
                return this.TpgroupTagField;
            }
            set {
                this.TpgroupTagField = value;
            }
        }
    }
    
    /// <summary>
    /// The results element maps no output fields.
    /// </summary>
    [XmlRoot("results")]
    public class IscsiTpgroupInterfaceAddResult : ApiResult {}
}
