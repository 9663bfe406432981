/*
 * Maps the file-get-fingerprint request and its result. The request names a file path together
 * with an algorithm and a scope, both given as free strings. The result returns one
 * FingerprintInfo under the fingerprint element. The NaApi type argument binds the request to
 * FileGetFingerprintResult. No member has a Specified flag, so null strings are left out of the
 * request XML.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.File
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("file-get-fingerprint")]
    public partial class FileGetFingerprint : NaApi<FileGetFingerprintResult>
    {
        /// <summary>
        /// Because this is typed as a string, this class does no check of algorithm names; whatever
        /// is assigned is sent as it is.
        /// </summary>
        private string FingerprintAlgorithmField;
        private string FingerprintScopeField;
        private string PathField;
        [System.Xml.Serialization.XmlElement("fingerprint-algorithm")]
        public string FingerprintAlgorithm
        {
            get
            {
                return this.FingerprintAlgorithmField;
            }
            set
            {
                this.FingerprintAlgorithmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("fingerprint-scope")]
        public string FingerprintScope
        {
            get
            {
                return this.FingerprintScopeField;
            }
            set
            {
                this.FingerprintScopeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("path")]
        public string Path
        {
            get
            {
                return this.PathField;
            }
            set
            {
                this.PathField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing file-get-fingerprint
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class FileGetFingerprintResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// This stays null when the response lacks a fingerprint element.
        /// </summary>
        private FingerprintInfo FingerprintField;
        [System.Xml.Serialization.XmlElement("fingerprint")]
        public FingerprintInfo Fingerprint
        {
            get
            {
                return this.FingerprintField;
            }
            set
            {
                this.FingerprintField = value;
            }
        }
    }
}

#pragma warning restore 1591
