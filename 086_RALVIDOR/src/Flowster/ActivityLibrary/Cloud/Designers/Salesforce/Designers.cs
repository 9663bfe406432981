// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Salesforce
{
    public class AccountInfoDesigner : ActivityDesigner
    {
    }

    public class ConnectToSalesforceDesigner : ActivityDesigner
    {
    }

    public class CreateNewUserDesigner : ActivityDesigner
    {
    }

    public class DeleteFileDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromSalesforceDesigner : ActivityDesigner
    {
    }

    public class DownloadFileDesigner : ActivityDesigner
    {
    }

    public class ListAvailableObjectsDesigner : ActivityDesigner
    {
    }

    public class ListFilesDesigner : ActivityDesigner
    {
    }

    public class UploadFileDesigner : ActivityDesigner
    {
    }
}
