/*
 * A name/value pair read from or written as an aggr-option-info element, with name before value
 * per Order 0 and 1. Neither string is checked, so either may be null or empty.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Aggr
{
    [XmlRootAttribute("aggr-option-info", Namespace="", IsNullable=false)]
    public partial class AggrOptionInfo : NaSerializable
    {
    

        private string NameField;
    
        private string ValueField;
    
        [XmlElementAttribute("name", Order=0)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    
        [XmlElementAttribute("value", Order=1)]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}
