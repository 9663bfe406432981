/*
 * Gives integer workflow arguments a text box with a dialog button. The dialog is told a selection
 * type, which ShowDialog reads from the edited activity's CustomData. On acceptance, the chosen
 * number is written back as an InArgument. A static AssigningGrp value is filled on demand by
 * CheckAssigningGroup from a static property on the running WPF Application.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.VisualBasic.Activities;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class GlobalVariablesEditor : DialogPropertyValueEditor
    {
        /// <summary>
        /// This stays null until CheckAssigningGroup finds a value. CheckAssigningGroup does not
        /// overwrite a non-null value.
        /// </summary>
        public static int? AssigningGrp { get; set; }

        private GVType SelectionType { get; set; }

        public GlobalVariablesEditor()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            resourceDictionary.Source = resourceLocater;
            this.InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
        }
        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            try
            {
                var modelItemIn = new ModelPropertyEntryToModelItemConverter().Convert(propertyValue.ParentProperty.PropertyValue, null, null, null);
                var modelItemType = modelItemIn.GetType();

                var inst = (modelItemType.GetProperty("ModelItem").GetValue(modelItemIn) as ModelItem)?.GetCurrentValue();
                var fmsact = inst as RALVIDORActivityBase;
                // The chain runs converter, then the "ModelItem" property via reflection, then the
                // current value, then CustomData["GVType"]. A null at any step, a missing key or a
                // wrong type throws. The empty catch then leaves SelectionType as this instance's
                // previous call set it, or the enum default.
                SelectionType = (GVType)fmsact.CustomData["GVType"];
            }
            catch
            {
            }
            
            GlobalVariablesDialog dialog = new GlobalVariablesDialog();
            dialog.SelectionType = this.SelectionType;
            if (dialog.ShowDialog() == true)
            {
                // Nullable arguments get a Visual Basic expression holding the value's text; for
                // example, a selected 7 becomes the expression "7". Every other property type
                // takes the else branch and gets a literal InArgument<int>.
                if (propertyValue.ParentProperty.PropertyType == typeof(InArgument<int?>))
                {
                    propertyValue.Value = new InArgument<int?>(new VisualBasicValue<int?>(dialog.SelectedValue.ToString()));
                }
                else
                {
                    propertyValue.Value = new InArgument<int>(dialog.SelectedValue);
                }
            }
        }

        public static void CheckAssigningGroup()
        {
            if (AssigningGrp == null)
            {
                try
                {
                    var application = System.Windows.Application.Current;
                    // Only static properties match, because the flags omit Instance, so the
                    // application object passed to GetValue is ignored. A missing property, a null
                    // Application.Current or a value that is not a boxed int leaves AssigningGrp
                    // null, and the next call tries again.
                    var prop = application.GetType().GetProperty("DefaultAssigningGrp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
                    if (prop != null)
                    {
                        object val = prop.GetValue(application);
                        if (val != null)
                        {
                            AssigningGrp = (int?)val;
                        }
                    }
                }
                catch { }
            }
        }
    }

}
