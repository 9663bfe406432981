/*
 * Carries the inputs of an inbox query: who is asking, paging values, optional filters, and lists
 * of group ids and workflow guids. It holds no logic or defaults, so every list stays null and
 * every nullable value stays unset unless the caller assigns it.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox
{
    public class InboxRequestModel
    {
        /// <summary>
        /// Nullable flags let a caller leave an option unset instead of forcing it to false.
        /// </summary>
        public bool? OnlyInboxCount { get; set; }
        public bool? IncludePersistState { get; set; }
        public int UserId { get; set; }
        public int Take { get; set; }
        public DateTime? LastDateTimeEntry { get; set; }
        public string LastGuidEntry { get; set; }
        public string FilterStartDateTimeString { get; set; }
        public string FilterEndDateTimeString { get; set; }
        public string FilterWfName { get; set; }
        public string FilterUsername { get; set; }
        /// <summary>
        /// These sit beside the string filter fields; nothing in this class converts between the
        /// two forms.
        /// </summary>
        public DateTime? FilterStartDateTime { get; set; }
        public DateTime? FilterEndDateTime { get; set; }
        public WorkflowStateEnum? FilterStatus { get; set; }
        public string Username { get; set; }
        public string Identifier { get; set; }
        public string Domain { get; set; }
        public int? UserLanguageId { get; set; }
        public List<int> UserGroupIdsMember { get; set; }
        public List<int> UserGroupIdsNotMember { get; set; }
        public List<int> GroupIdsMember { get; set; }
        public List<int> GroupIdsNotMember { get; set; }
        public List<string> ExcludedWfGuids { get; set; }
        public List<string> OrderedWfGuids { get; set; }
    }
}
