using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.File
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>
    /// It gives file information for the specified virtual server 
    /// </para>
    /// </summary>
    [XmlRootAttribute("file-get-file-info")]
    public partial class FileGetFileInfo : NaApi<FileGetFileInfoResult>
    {
        private string PathField;
        #region Properties
        /// <summary>
        /// The file path to query on the virtual server.
        /// </summary>
        [XmlElement("path")]
        public string Path 
        { 
            get { return this.PathField; }
            set 
            { 
                this.PathField = value;
            } 
        }
        #endregion
    }
}
