/*
 * Defines two data contracts, PendingDataDto and PendingReportingDto, with the same six members:
 * id, name, version, a nullable submission time and two runtime strings.
 */
using System;
using System.Runtime.Serialization;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    /// <summary>
    /// Nothing here converts between the two classes, so a change to one member list is not
    /// reflected in the other.
    /// </summary>
    [DataContract]
    public class PendingDataDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// SubmittedAt is nullable, so a record with no submission time holds null.
        /// </summary>
        [DataMember]
        public DateTime? SubmittedAt { get; set; }

        [DataMember]
        public string RuntimeGroup { get; set; }

        [DataMember]
        public string RuntimeBinding { get; set; }
    }

    [DataContract]
    public class PendingReportingDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public DateTime? SubmittedAt { get; set; }

        [DataMember]
        public string RuntimeGroup { get; set; }

        [DataMember]
        public string RuntimeBinding { get; set; }
    }
}
