/*
 * An internal class with only an empty constructor and no members, properties or Execute method,
 * so it does nothing on its own.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.Cloud
{
    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.Cloud;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    /// <summary>
    /// Has no base class, unlike the activities beside it that derive from RALVIDORActivityBase.
    /// </summary>
    class EditCustomerInfo
    {
        public EditCustomerInfo()
        {

        }
    }
}
