using System;

namespace GaldaLor.Filer.Cluster.Ucm
{
    /// <summary>
    ///<para>The ucm-adapter-modify ZAPI modifies
    ///the current SFP personality setting that controls whether UC2-described
    ///SFPs will behave as initiators(host mode) or
    ///targets(target mode).</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("ucm-adapter-modify")]
    public partial class UcmAdapterModify : NaApi<UcmAdapterModifyResult>
    {
        private string AdapterNameField;
        private string Fc4TypeField;
        private string ModeField;
        private string NodeNameField;
        /// <summary>
        ///<para>
        ///Type which specifies the SFP whose personality will be modified. If
        ///this request is called on a node management LIF, <adapter-name>
        /// is a node
        ///scoped property.
        ///</para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("adapter-name")]
        public string AdapterName
        {
            get
            {
                // AdapterName, Fc4Type and Mode are required and not checked here. A null one is
                // left out of the request.
                return this.AdapterNameField;
            }
            set
            {
                this.AdapterNameField = value;
            }
        }

        /// <summary>
        ///<para>
        ///The fc4-type of the traffic supported by the SFP. Possible value(s)
        ///are "fcp" - Fibre Channel Protocol, "fcvi" - FC-VI and "ip" - Internet
        ///Protocol, "fc-nvme" - NVMe over Fibre Channel Protocol.
        /// </para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("fc4-type")]
        public string Fc4Type
        {
            get
            {
                return this.Fc4TypeField;
            }
            set
            {
                // Lower-case strings such as "fcp", "fcvi", "ip" or "fc-nvme" are passed through
                // unchanged.
                this.Fc4TypeField = value;
            }
        }

        /// <summary>
        ///<para>
        ///The new operating mode to set on the SFP specified by
        ///<adapter-name>.
        /// Possible value(s) are "initiator" which
        ///means the SFP behaves as initiator/host mode type SFP and "target" which
        ///means the SFP behaves as target mode type SFP.
        /// </para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("mode")]
        public string Mode
        {
            get
            {
                // Only "initiator" or "target" are listed. Any other string is still sent as-is.
                return this.ModeField;
            }
            set
            {
                this.ModeField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Node name on which the SFP specified by <adapter-name> resides.
        /// If this request
        ///is called on a node management LIF, <node-name> is required input.
        /// 
        ///</para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName
        {
            get
            {
                // Can stay null unless the call goes to a node management LIF.
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class UcmAdapterModifyResult : ApiResult
    {
    }
}
