using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// One parameter as api/WfOperations/GetParameters lists it ({Key, Value, Type, Required}).
    /// </summary>
    public class WorkflowParameter
    {
        [JsonProperty("Key")]
        public string Name { get; set; }
        [JsonProperty("Value")]
        public string DisplayName { get; set; }
        [JsonProperty("Type")]
        public string ParameterType { get; set; }
        [JsonProperty("Required")]
        public bool IsRequired { get; set; }
    }
}
