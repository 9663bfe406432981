/*
 * Response rooted at results carrying a single node-name string.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("results")] 
    public partial class IscsiNodeGetNameResult : ApiResult
    { 
        /// <summary>
        /// NodeName stays null when the response lacks a node-name element, so check it before use.
        /// </summary>
        private string NodeNameField;
        #region NodeName
        [XmlElementAttribute("node-name")] 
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
        #endregion
    }
}
