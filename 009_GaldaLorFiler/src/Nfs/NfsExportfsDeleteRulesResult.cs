using System.Linq;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Nfs
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NfsExportfsDeleteRulesResult : ApiResult
    {
        private GaldaLor.Filer.Snaplock.PathnameInfo[] DeletedPathnamesField;
        private GaldaLor.Filer.Snaplock.PathnameInfo[] UnexportedPathnamesField;
        #region Properties
        /// <summary>
        /// <para>Pathnames that were successfully deleted from the cluster configuration.</para>
        /// </summary>
        [XmlArray("deleted-pathnames")]
        [XmlArrayItem("pathname-info")]
        public GaldaLor.Filer.Snaplock.PathnameInfo[] DeletedPathnames 
        { 
            get { return this.DeletedPathnamesField; }
            set 
            { 
                // Lists pathnames removed from the cluster configuration. This can differ from
                // UnexportedPathnames.
                this.DeletedPathnamesField = value;
            } 
        }

        /// <summary>
        /// <para>Pathnames that were successfully removed from the NFS configuration.</para>
        /// </summary>
        [XmlArray("unexported-pathnames")]
        [XmlArrayItem("pathname-info")]
        public GaldaLor.Filer.Snaplock.PathnameInfo[] UnexportedPathnames 
        { 
            get { return this.UnexportedPathnamesField; }
            set 
            { 
                // Lists pathnames removed from the NFS configuration. It is read separately from
                // DeletedPathnames.
                this.UnexportedPathnamesField = value;
            } 
        }
        #endregion
    }
}
