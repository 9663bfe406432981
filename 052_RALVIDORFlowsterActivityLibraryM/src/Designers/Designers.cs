// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers
{
    public class ChannelMessageSendDesigner : ActivityDesigner
    {
    }

    public class ChatMessageSendDesigner : ActivityDesigner
    {
    }

    public class TeamArchiveDesigner : ActivityDesigner
    {
    }

    public class TeamCreateDesigner : ActivityDesigner
    {
    }

    public class TeamDeleteDesigner : ActivityDesigner
    {
    }

    public class TeamRestoreDesigner : ActivityDesigner
    {
    }

    public class TokenGetDesigner : ActivityDesigner
    {
    }
}
