/*
 * Maps the iscsi-node-set-name request, which carries a node name, and binds it to
 * IscsiNodeSetNameResult, which declares no members in this file.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Iscsi
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("iscsi-node-set-name")]
    public partial class IscsiNodeSetName : NaApi<IscsiNodeSetNameResult>
    {
        /// <summary>
        /// The name is sent unchanged, with no format check in this class; a null value omits the
        /// node-name element.
        /// </summary>
        private string NodeNameField;
        [System.Xml.Serialization.XmlElement("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing iscsi-node-set-name
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class IscsiNodeSetNameResult : GaldaLor.ApiResult
    {
    }
}

#pragma warning restore 1591
