using System.Collections.Generic;
using RALVIDOR.Flowster.Common.Utils;

namespace RALVIDOR.Flowster.Common.GlobalModels
{
    /// <summary>
    /// A global variable as the host application (Designer) lists it: RALVIDORActivityBase reads
    /// the host's list through a JSON round trip into this shape.
    /// </summary>
    public class GlobalVariableWithTypeModel
    {
        public string Name { get; set; }
        public GlobalVariableType Type { get; set; }

        public List<GlobalVariableAttributeWithTypeModel> Attributes { get; set; }
    }

    public class GlobalVariableAttributeWithTypeModel
    {
        public string Name { get; set; }
        public GlobalVariableType Type { get; set; }
    }
}
