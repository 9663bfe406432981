// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers
{
    public class ConnectionDesigner : ActivityDesigner
    {
    }

    public class GetContactsDesigner : ActivityDesigner
    {
    }

    public class CreateContactDesigner : ActivityDesigner
    {
    }

    public class DeleteContactDesigner : ActivityDesigner
    {
    }
}
