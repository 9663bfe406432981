// The designer named by Notification's [Designer] attribute. Its XAML view is not in the
// repository: it is the plain activity designer (the WPF Designer shows the activity's properties
// in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Approval.Designers
{
    public class NotificationDesigner : ActivityDesigner
    {
    }
}
