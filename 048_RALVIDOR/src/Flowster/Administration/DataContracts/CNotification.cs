using System;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// Notification process agent's defination.
    /// </summary>
    [DataContract(IsReference = true)]
    public class CNotification
    {
        /// <summary>
        /// Notification agent's unique identifier.
        /// </summary>
        [DataMember]
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// Notification destination
        /// </summary>
        [DataMember]
        public string Destination
        {
            get;
            set;
        }
        /// <summary>
        /// Notification type.
        /// </summary>
        [DataMember]
        public NotifyType Type
        {
            get;
            set;
        }

        public static NotifyType ParseType(string s)
        {
            // Matching ignores case. An unknown name throws ArgumentException and null throws
            // ArgumentNullException. A numeric string such as "7" parses even when no member has
            // that value.
            return (NotifyType)Enum.Parse(typeof(NotifyType), s, true);
        }
    }
}
