/*
 * Records one session by user and machine, with a string status and type and three optional
 * timestamps for start, end and last activity.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Sessions_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string MachineName { get; set; }
        /// <summary>
        /// StartDate, EndDate and LastActive are nullable, so an open session can carry no EndDate.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> StartDate { get; set; }
        [DataMember]
        public Nullable<System.DateTime> EndDate { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public Nullable<System.DateTime> LastActive { get; set; }
        [DataMember]
        public string Type { get; set; }
    }
}
