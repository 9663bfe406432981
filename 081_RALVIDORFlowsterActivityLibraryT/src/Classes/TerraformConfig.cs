using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes
{
    /// <summary>
    /// The value the HCL editor stores as JSON in an activity's TerraformConfig property: the HCL
    /// text, the template picked, the AI context and requirements, and the variables (name=value).
    /// </summary>
    public class TerraformConfig
    {
        public string HclContent { get; set; }
        public string SelectedTemplate { get; set; }
        public string AiContext { get; set; }
        public string Requirements { get; set; }
        public Dictionary<string, string> Variables { get; set; } = new Dictionary<string, string>();
    }
}
