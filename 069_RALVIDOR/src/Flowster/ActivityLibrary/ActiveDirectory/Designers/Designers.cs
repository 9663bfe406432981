// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer (the WPF Designer shows
// the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers
{
    public class AddComputerToGroupDesigner : ActivityDesigner
    {
    }

    public class AddDomainUserToLocalGroupDesigner : ActivityDesigner
    {
    }

    public class AddGroupToGroupDesigner : ActivityDesigner
    {
    }

    public class AddUserToGroupDesigner : ActivityDesigner
    {
    }

    public class ChangeUserPasswordDesigner : ActivityDesigner
    {
    }

    public class ComputerExistsDesigner : ActivityDesigner
    {
    }

    public class ConnectToADirectoryDesigner : ActivityDesigner
    {
    }

    public class CreateComputerDesigner : ActivityDesigner
    {
    }

    public class CreateGroupDesigner : ActivityDesigner
    {
    }

    public class CreateUserDesigner : ActivityDesigner
    {
    }

    public class DeleteEntryDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromADirectoryDesigner : ActivityDesigner
    {
    }

    public class EditComputerAcconuntStatusDesigner : ActivityDesigner
    {
    }

    public class EditEntryDesigner : ActivityDesigner
    {
    }

    public class EditUserAccountStatusDesigner : ActivityDesigner
    {
    }

    public class GetEntriesDesigner : ActivityDesigner
    {
    }

    public class GetEntryAttributesDesigner : ActivityDesigner
    {
    }

    public class GetEntryDesigner : ActivityDesigner
    {
    }

    public class GetEntrySIDDesigner : ActivityDesigner
    {
    }

    public class GetPasswordExpirationDateDesigner : ActivityDesigner
    {
    }

    public class GetUserAccountExpiresDesigner : ActivityDesigner
    {
    }

    public class GetUserAccountStatusDesigner : ActivityDesigner
    {
    }

    public class GetUserGroupsDesigner : ActivityDesigner
    {
    }

    public class GetUsersInGroupDesigner : ActivityDesigner
    {
    }

    public class JoinComputerToDomainDesigner : ActivityDesigner
    {
    }

    public class RemoveComputerFromGroupDesigner : ActivityDesigner
    {
    }

    public class RemoveGroupFromGroupDesigner : ActivityDesigner
    {
    }

    public class UserExistsDesigner : ActivityDesigner
    {
    }
}
