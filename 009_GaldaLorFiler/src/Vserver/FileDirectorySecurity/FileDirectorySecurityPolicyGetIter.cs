/*
 * Query request rooted at file-directory-security-policy-get-iter. Query and DesiredAttributes
 * each carry a FileDirectorySecurityPolicy object, MaxRecords is an optional count and Tag is a
 * free string. The response is read as FileDirectorySecurityPolicyGetIterResult, and a caller can
 * copy its NextTag into Tag for a further call; nothing here does that copy.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    [XmlRoot("file-directory-security-policy-get-iter")] 
    public partial class FileDirectorySecurityPolicyGetIter : NaApi<FileDirectorySecurityPolicyGetIterResult>
    { 
        private FileDirectorySecurityPolicy DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer reads this public flag to decide whether max-records is written. It stays
        /// false, so the element is left out, until the MaxRecords setter runs.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FileDirectorySecurityPolicy QueryField;
        private string TagField;
        #region DesiredAttributes
        [XmlElementAttribute("desired-attributes")] 
        public FileDirectorySecurityPolicy DesiredAttributes 
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        #endregion

        #region MaxRecords
        [XmlElementAttribute("max-records")] 
        public long? MaxRecords 
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Any assignment to MaxRecords, null included, raises the flag, so the element is
                // marked for writing from then on. Set MaxRecordsSpecified back to false by hand
                // to drop it again.
                this.MaxRecordsSpecified = true;
            }
        }
        #endregion

        #region Query
        [XmlElementAttribute("query")] 
        public FileDirectorySecurityPolicy Query 
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }
        #endregion

        #region Tag
        [XmlElementAttribute("tag")] 
        public string Tag 
        {
            get
            {
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
        #endregion
    }
}
