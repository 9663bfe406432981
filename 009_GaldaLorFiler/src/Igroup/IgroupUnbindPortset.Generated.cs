/*
 * Maps the igroup-unbind-portset request, whose only element is the initiator group name. It is
 * bound to IgroupUnbindPortsetResult, which has no members of its own in this file.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Igroup
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("igroup-unbind-portset")]
    public partial class IgroupUnbindPortset : NaApi<IgroupUnbindPortsetResult>
    {
        /// <summary>
        /// The value is sent as it is; a null value drops the initiator-group-name element from the
        /// request.
        /// </summary>
        private string InitiatorGroupNameField;
        [System.Xml.Serialization.XmlElement("initiator-group-name")]
        public string InitiatorGroupName
        {
            get
            {
                return this.InitiatorGroupNameField;
            }
            set
            {
                this.InitiatorGroupNameField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing igroup-unbind-portset
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class IgroupUnbindPortsetResult : GaldaLor.ApiResult
    {
    }
}

#pragma warning restore 1591
