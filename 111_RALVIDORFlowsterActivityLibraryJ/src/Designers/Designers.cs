// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers
{
    public class CreateIssueDesigner : ActivityDesigner { }

    public class CreateUserDesigner : ActivityDesigner { }

    public class DeleteIssueDesigner : ActivityDesigner { }

    public class DeleteUserDesigner : ActivityDesigner { }

    public class EditUserDesigner : ActivityDesigner { }

    public class DisconnectFromJIRADesigner : ActivityDesigner { }

    public class GetIssuesDesigner : ActivityDesigner { }

    public class GetProjectsDesigner : ActivityDesigner { }

    public class GetUserDesigner : ActivityDesigner { }

    public class ListUsersDesigner : ActivityDesigner { }

    public class ResolveIssueDesigner : ActivityDesigner { }

    public class UpdateIssueDesigner : ActivityDesigner { }
}
