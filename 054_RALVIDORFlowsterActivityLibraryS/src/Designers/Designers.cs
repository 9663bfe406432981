// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Sevenio.Designers
{
    public class CheckRcsCapabilityDesigner : ActivityDesigner { }

    public class MakeVoiceCallDesigner : ActivityDesigner { }

    public class SendRcsDesigner : ActivityDesigner { }

    public class SendSmsDesigner : ActivityDesigner { }
}
