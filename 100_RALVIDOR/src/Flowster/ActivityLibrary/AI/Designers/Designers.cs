// The activity designers the [Designer(typeof(...))] attributes name: WPF views, in their plainest form.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.AI.Designers
{
    public class AIDesigner : ActivityDesigner { }

    public class GeminiDesigner : ActivityDesigner { }

    public class ClaudeDesigner : ActivityDesigner { }
}
