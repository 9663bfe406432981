/*
 * Models the disk-encrypt-get request and its results. The request names one disk through
 * disk-name and may carry a DiskEncryptInfo as desired-attributes. The result returns a single
 * DiskEncryptInfo in attributes, so the field selector and the answer share one shape. No
 * Specified flags are used; null references are simply not written.
 */
namespace GaldaLor.Filer.Cluster.DiskEncrypt
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("disk-encrypt-get")]
    public partial class DiskEncryptGet : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.DiskEncrypt.DiskEncryptGetResult>
    {
        private global::GaldaLor.Filer.Cluster.DiskEncrypt.DiskEncryptInfo DesiredAttributesField;

        private string DiskNameField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.DiskEncrypt.DiskEncryptInfo DesiredAttributes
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
        
        /// <summary>
        /// Plain string written as disk-name when non-null; no format check is made here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("disk-name")]
        public string DiskName
        {
            get
            {
                return this.DiskNameField;
            }
            set
            {
                this.DiskNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class DiskEncryptGetResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.DiskEncrypt.DiskEncryptInfo AttributesField;

        /// <summary>
        /// One DiskEncryptInfo, not a list. After reading, it is null if the response had no
        /// attributes element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public global::GaldaLor.Filer.Cluster.DiskEncrypt.DiskEncryptInfo Attributes
        {
            get
            {
                return this.AttributesField;
            }
            set
            {
                this.AttributesField = value;
            }
        }
    }
}
