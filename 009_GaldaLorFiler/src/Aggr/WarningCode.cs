/*
 * Wraps a single nullable decimal code for a warning-code element. It stays null when the element
 * is absent.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Aggr
{
    [XmlRoot("warning-code")]
    public partial class WarningCode : NaSerializable
    {
        private Nullable<decimal> CodeField;
        [XmlElement("code")]
        public Nullable<decimal> Code
        {
            get { return this.CodeField; }
            set { this.CodeField = value; }
        }
    }
}
