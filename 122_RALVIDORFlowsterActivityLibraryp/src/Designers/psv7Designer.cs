// The activity designer [Designer(typeof(psv7Designer))] names: a WPF view, in its plainest form.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.psv7.Designers
{
    public class psv7Designer : ActivityDesigner { }
}
