using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Editors
{
    // The property-grid editors the activities name with [Editor(typeof(...))], in their plainest
    // form (the value is typed as text).
    public class ActionTypeEditor : ExtendedPropertyValueEditor { }

    public class SystemEditor : ExtendedPropertyValueEditor { }

    public class SCCMCOllectionEditor : ExtendedPropertyValueEditor { }

    public class ResourceTypeEditor : ExtendedPropertyValueEditor { }

    public class FolderTypeEditor : ExtendedPropertyValueEditor { }

    public class DeployPurposeEditor : ExtendedPropertyValueEditor { }

    public class DistributionPointSelectedMethodEditor : ExtendedPropertyValueEditor { }
}
