// The designer of this library's approval activities, named by their [Designer] attributes. Its
// XAML view is not in the repository: it is the plain activity designer (the WPF Designer shows
// the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.ApprovalBPM.Designers
{
    public class ApprovalDesigner : ActivityDesigner
    {
    }
}
