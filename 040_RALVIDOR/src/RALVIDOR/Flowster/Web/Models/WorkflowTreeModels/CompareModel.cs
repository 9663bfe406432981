/*
 * Holds two workflow paths, each with its own ordered list of key-value parameters, for a
 * side-by-side comparison.
 */
#region Usings

using System.Collections.Generic;

#endregion

namespace RALVIDOR.Flowster.Web.Models.WorkflowTreeModels
{

    public class CompareModel
    {
        public string WorkflowPath1 { get; set; }
        public string WorkflowPath2 { get; set; }
        public List<KeyValuePair<string, string>> Parameters1 { get; set; }
        public List<KeyValuePair<string, string>> Parameters2 { get; set; }
    }
}
