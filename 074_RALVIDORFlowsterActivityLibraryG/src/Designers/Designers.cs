using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers
{
    // The plainest form of the designers the activities name in [Designer(typeof(...))].
    public class AddGVAttributeDesigner : ActivityDesigner { }
    public class AddGVFolderDesigner : ActivityDesigner { }
    public class AddGlobalVariableDesigner : ActivityDesigner { }
    public class ConnectToGVManagerDesigner : ActivityDesigner { }
    public class DeleteGVAttributeDesigner : ActivityDesigner { }
    public class DeleteGVFolderDesigner : ActivityDesigner { }
    public class DeleteGlobalVariableDesigner : ActivityDesigner { }
    public class DisconnectFromGVManagerDesigner : ActivityDesigner { }
    public class EditGVAttributeDesigner : ActivityDesigner { }
    public class EditGVFolderDesigner : ActivityDesigner { }
    public class EditGlobalVariableDesigner : ActivityDesigner { }
    public class GetGVAttributesDesigner : ActivityDesigner { }
    public class GetGVFoldersDesigner : ActivityDesigner { }
    public class GetGlobalVariablesDesigner : ActivityDesigner { }
}
