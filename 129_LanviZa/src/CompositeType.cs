/*
 * Carries a flag and a string as a WCF data contract, so both properties are serialized when
 * service operations take or return it.
 */
using System.Runtime.Serialization;

namespace LanviZa
{
    [DataContract]
    public class CompositeType
    {
        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }

        private bool boolValue = true;
        private string stringValue = "Hello ";
    }
}
