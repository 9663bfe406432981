// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers
{
    public class AddOSImageDesigner : ActivityDesigner
    {
    }

    public class DeleteBlobDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromAmazonEC2Designer : ActivityDesigner
    {
    }

    public class GetOperatingSystemsDesigner : ActivityDesigner
    {
    }
}
