/*
 * Describes an execution agent machine: its endpoint, last score, credentials, and the available
 * runtime groups and types. The chosen group is held both as a RuntimeGroup object and as an int
 * index.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ExecutionAgentMachineVM
    {
        public int Id { get; set; }
        public string Endpoint { get; set; }
        public int LastScore { get; set; }
        public RuntimeGroup SelectedRuntimeGroup { get; set; }
        public int SelectedGroupIndex { get; set; }
        public List<RuntimeGroup> RuntimeGroups { get; set; }
        public List<RuntimeType> RuntimeTypes { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
    }
}
