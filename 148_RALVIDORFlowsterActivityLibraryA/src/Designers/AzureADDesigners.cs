// The designers of the Azure AD activities, named by their [Designer] attributes. Their XAML views
// are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers
{
    public class CreateDesigner : ActivityDesigner
    {
    }

    public class DeleteDesigner : ActivityDesigner
    {
    }

    public class EditDesigner : ActivityDesigner
    {
    }

    public class GetAndUpdateDesigner : ActivityDesigner
    {
    }

    public class TokenGetDesigner : ActivityDesigner
    {
    }
}
