using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// The parameters a waiting workflow asks for, as its bookmark names them: either a parameter
    /// group (_G{group}) or parameter ids (_P{4-7-9}), and the arguments sent back when it resumes.
    /// </summary>
    public class ParametersObject
    {
        public string SelectedParameterGroup { get; set; }
        public string[] SelectedParameters { get; set; }
        public List<KeyValuePair<string, string>> Arguments { get; set; }
    }
}
