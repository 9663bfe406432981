/*
 * Holds the results element of a file-get-file-info reply and exposes its single nested file-info
 * object.
 */
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.File
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class FileGetFileInfoResult : ApiResult
    {
        /// <summary>
        /// Stays null when the reply has no file-info element.
        /// </summary>
        private FileInfo FileInfoField;
        #region Properties
        /// <summary>
        /// <para>The file info object </para>
        /// </summary>
        [XmlElement("file-info")]
        public FileInfo FileInfo 
        { 
            get { return this.FileInfoField; }
            set 
            { 
                this.FileInfoField = value;
            } 
        }
        #endregion
    }
}
