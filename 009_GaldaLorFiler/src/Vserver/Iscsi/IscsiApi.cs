using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    /// <summary>
    /// Information on a iSCSI Target Port Group List Entry.
    /// </summary>
    [XmlRoot("iscsi-tpgroup-list-entry-info")]
    public partial class IscsiTpgroupListEntryInfo : NaSerializable
    {
        private InterfaceListEntryInfo[] InterfaceListEntriesField;
        private bool? IsUserDefinedField;
        private string TpgroupNameField;
        private long? TpgroupTagField;
        private string VserverField;

        /// <summary>
        /// The list of iscsi interfaces that are part of this tpgroup.
        /// </summary>
        [XmlArrayItem("interface-list-entry-info")]
        [XmlArray("interface-list-entries")]
        public InterfaceListEntryInfo[] InterfaceListEntries
        {
            // A null array omits the interface-list-entries wrapper altogether. An empty array
            // writes an empty wrapper with no interface-list-entry-info items.
            get { return InterfaceListEntriesField; }
            set { InterfaceListEntriesField = value; }
        }

        /// <summary>
        /// True if the tpgroup is not associated with any node or vserver.
        /// </summary>
        [XmlElement("is-user-defined")]
        public bool? IsUserDefined
        {
            get { return IsUserDefinedField; }
            set { IsUserDefinedField = value; }
        }

        /// <summary>
        /// The tpgroup name associated with the This name attribute is
        /// userdefined which can be associated with the SCSI target port
        /// group. The maximum length is 16 characters. Valid characters for
        /// this name are letters, numbers, dash(-) and underscore(_). Tpgroup
        /// names are case insensitive so the name cannot differ in case alone.
        /// 
        /// Mandatory in tpgroup-create API.
        /// </summary>
        [XmlElement("tpgroup-name")]
        public string TpgroupName
        {
            // The name holds at most 16 letters, digits, '-' or '_'. Names ignore case, so "Grp_1"
            // and "grp_1" name the same group and cannot both exist.
            get { return TpgroupNameField; }
            set { TpgroupNameField = value; }
        }

        /// <summary>
        /// A unique identifier for this tpgroup. If this value is not set at the
        /// time the tpgroup is created it will be automatically set to a non-zero
        /// value chosen by ONTAP.
        ///  
        /// optional in tpgroup-create API
        /// </summary>
        [XmlElement("tpgroup-tag")]
        public long? TpgroupTag
        {
            // Leave this null on create to let ONTAP choose a non-zero tag. The setter raises no
            // Specified flag.
            get { return TpgroupTagField; }
            set { TpgroupTagField = value; }
        }

        /// <summary>
        /// The vserver with which the iSCSI Target Port Group is associated
        /// to. The vserver identifier is needed when an tpgroup attribute
        /// is modified, or an interface is added or removed.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            // Set this whenever a tpgroup attribute is modified or an interface is added or
            // removed, since the group is looked up within this vserver.
            get { return VserverField; }
            set { VserverField = value; }
        }
    }

    /// <summary>
    /// Destroy the iSCSI service.
    /// </summary>
    [XmlRoot("iscsi-service-destroy")]
    public class IscsiServiceDestroy : NaApi<IscsiServiceDestroyResult>
    {
    }

    /// <summary>
    /// Results for the IscsiServiceDestroy.
    /// </summary>
    [XmlRoot("results")]
    public class IscsiServiceDestroyResult : ApiResult
    {
    }

    /// <summary>
    /// Trigger update of iSNS server registration.
    /// </summary>
    [XmlRoot("iscsi-isns-update")]
    public class IscsiIsnsUpdate : NaApi<IscsiIsnsUpdateResult>
    {
    }

    /// <summary>
    /// Results for the IscsiIsnsUpdate.
    /// </summary>
    [XmlRoot("results")]
    public class IscsiIsnsUpdateResult : ApiResult
    {
    }

    /// <summary>
    /// Start iSNS client service.   
    ///  
    /// Notes:
    /// <ol>
    /// <li> ONTAP doesn't generate an EMS message when the service is started because        this API is called at reboot after every successful boot, including cf-takeover / cf-giveback. </li>
    /// <li> This command can be aborted using the iscsi-isns-stop API. No other API aborts from this command. </li>
    /// </ol>
    /// </summary>
    [XmlRoot("iscsi-isns-start")]
    public class IscsiIsnsStart : NaApi<IscsiIsnsStartResult>
    {
    }

    /// <summary>
    /// Results for the IscsiIsnsStart.
    /// </summary>
    [XmlRoot("results")]
    public class IscsiIsnsStartResult : ApiResult
    {
    }
}
