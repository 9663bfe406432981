/*
 * Response rooted at results that carries FileDirectorySecurityPolicy records along with a NextTag
 * string and a NumRecords count.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    [XmlRoot("results")] 
    public partial class FileDirectorySecurityPolicyGetIterResult : ApiResult
    { 
        private FileDirectorySecurityPolicy[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        #region AttributesList
        /// <summary>
        /// Items sit inside an attributes-list wrapper, each as a file-directory-security-policy
        /// element. If the wrapper is absent the array stays null, so check it before iterating.
        /// </summary>
        [XmlArrayAttribute("attributes-list")] 
        [XmlArrayItemAttribute("file-directory-security-policy")] 
        public FileDirectorySecurityPolicy[] AttributesList 
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }
        #endregion

        #region NextTag
        [XmlElementAttribute("next-tag")] 
        public string NextTag 
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        #endregion

        #region NumRecords
        /// <summary>
        /// NumRecords is nullable and has no Specified flag, so a missing num-records element
        /// leaves it null rather than 0.
        /// </summary>
        [XmlElementAttribute("num-records")] 
        public long? NumRecords 
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
        #endregion
    }
}
