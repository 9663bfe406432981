/*
 * Flat data record of one activity's name, display name and state, all as strings, keyed by an int
 * id and a guid string, with no references to other objects.
 */
using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database

{
    public class WorkflowState
    {
        public int Id { get; set; }

        public string Guid { get; set; }

        public string ActivityName { get; set; }

        public string ActivityState { get; set; }

        public string ActivityDisplayName { get; set; }
    }
}
