/*
 * Describes one persistence log entry as a data contract named PersistanceLog, and converts a
 * PersistanceLogs database row into it through an explicit cast.
 */
using System;
using System.Runtime.Serialization;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    /// <summary>
    /// IsReference makes the serializer preserve object identity, writing a shared instance once
    /// and referring to it afterwards.
    /// </summary>
    [DataContract(Name = "PersistanceLog", IsReference = true)]
    public class PersistanceLogDto
    {

        [DataMember]
        public long ID
        {
            get;
            set;
        }

        [DataMember]
        public string WorkflowGUID
        {
            get;
            set;
        }

        [DataMember]
        public int UserID
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? StartExecution
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? EndExecution
        {
            get;
            set;
        }

        [DataMember]
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// The cast below does not fill UserName, so it stays null until set separately.
        /// </summary>
        [DataMember]
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// Copies six fields one to one; a null logs argument throws on the first member access.
        /// </summary>
        public static explicit operator PersistanceLogDto(PersistanceLogs logs)
        {
            return new PersistanceLogDto()
            {
                ID = logs.Id,
                EndExecution = logs.EndExecution,
                StartExecution = logs.StartExecution,
                Status = logs.Status,
                UserID = logs.UserId,
                WorkflowGUID = logs.WorkflowGuid
            };
        }
    }
}
