// The designer named by this library's [Designer] attributes. Its XAML view is not in the
// repository: it is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Designers
{
    public class ServiceNowDesigner : ActivityDesigner
    {
    }
}
