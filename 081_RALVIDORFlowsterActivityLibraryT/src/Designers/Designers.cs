// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Terraform.Designers
{
    public class TerraformInitDesigner : ActivityDesigner
    {
    }

    public class TerraformPlanDesigner : ActivityDesigner
    {
    }

    public class TerraformApplyDesigner : ActivityDesigner
    {
    }

    public class TerraformDestroyDesigner : ActivityDesigner
    {
    }
}
