using System.Collections.Generic;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>
    /// A workflow snippet as the Designer lists it (RALVIDORActivityBase.WfSnippets): its id, name
    /// and the names of its parameters.
    /// </summary>
    public class WfSnippet
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public List<string> Parameters { get; set; }
    }
}
