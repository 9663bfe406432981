using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Sikuli.UIRecorder.Designers
{
    /// <summary>
    /// The designers the activities name with [Designer(typeof(...))], in their plainest form.
    /// </summary>
    public class ClickDesigner : ActivityDesigner { }

    public class ExistsDesigner : ActivityDesigner { }

    public class RightClickDesigner : ActivityDesigner { }

    public class DoubleClickDesigner : ActivityDesigner { }

    public class WaitVanishDesigner : ActivityDesigner { }
}
