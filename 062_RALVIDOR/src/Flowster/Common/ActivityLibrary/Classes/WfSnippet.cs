using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>
    /// A workflow snippet as the Designer lists it (RALVIDORActivityBase.WfSnippets): its id, name
    /// and the names of its parameters; the Administrator also lists a snippet with its source.
    /// Serializable, as it travels to the designer in the Administrator's WorkflowDetails.
    /// </summary>
    [Serializable]
    public class WfSnippet
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public List<string> Parameters { get; set; }
        public string Source { get; set; }
    }
}
