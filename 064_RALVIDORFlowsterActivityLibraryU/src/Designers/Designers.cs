using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.UIRecorder.Designers
{
    /// <summary>
    /// The designer the activities name with [Designer(typeof(...))], in its plainest form.
    /// </summary>
    public class ClickDesigner : ActivityDesigner { }
}
