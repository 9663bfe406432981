using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.ParameterEditors
{
    // The property-grid editors the activities name with [Editor(typeof(...))], in their plainest
    // form (the value is typed as text).
    public class AddRemoveEditor : ExtendedPropertyValueEditor { }

    public class UserLocaleEditor : ExtendedPropertyValueEditor { }
}
