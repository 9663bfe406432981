/*
 * Reply to the abort request, carrying the bytes copied as a nullable decimal. It stays null when
 * the reply has no bytes-copied element.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Copyoffload
{
    [XmlRoot("results")]
    public partial class CopyoffloadCopyAbortResult : ApiResult
    {
        private Nullable<decimal> BytesCopiedField;
        [XmlElement("bytes-copied")]
        public Nullable<decimal> BytesCopied
        {
            get { return this.BytesCopiedField; }
            set { this.BytesCopiedField = value; }
        }
    }
}
