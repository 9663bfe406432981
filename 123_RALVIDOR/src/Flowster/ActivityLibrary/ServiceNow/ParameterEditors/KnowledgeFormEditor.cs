/*
 * Lets a designer edit a string activity property through a modal knowledge form dialog. The
 * constructor loads the inline editor template from a shared resource dictionary. ShowDialog finds
 * the activity that owns the property and passes it to the dialog. It then seeds the dialog with
 * the current value, minus any surrounding quotes. On confirmation it writes the text back, trying
 * a model item first, then a literal InArgument, then the plain string.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Globalization;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public class KnowledgeFormEditor : DialogPropertyValueEditor
    {
        public KnowledgeFormEditor()
        {
            // Load dialog template from Common
            var dict = new ResourceDictionary();
            var uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            dict.Source = uri;
            // The template is found by key; if it is missing or is not a DataTemplate, the cast
            // yields null.
            InlineEditorTemplate = dict["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            ModelItem toolItem = null;
            try
            {
                if (propertyValue != null && propertyValue.ParentProperty != null)
                {
                    var converter = new ModelPropertyEntryToOwnerActivityConverter();
                    toolItem = converter.Convert(propertyValue.ParentProperty, null, null, (CultureInfo)null) as ModelItem;
                }
            }
            catch (Exception)
            {
                // If the owner cannot be resolved, the dialog still opens with a null owner.
                toolItem = null;
            }

            var dialog = new KnowledgeFormDialog(toolItem);

            string existing = "";
            try
            {
                if (propertyValue != null && propertyValue.Value != null)
                {
                    existing = propertyValue.Value as string ?? "";
                    if (existing.StartsWith("\"") && existing.EndsWith("\""))
                    {
                        // "\"abc\"" becomes "abc"; a lone quote character passes both checks, then
                        // Substring(1, -1) throws and the catch resets it to empty.
                        existing = existing.Substring(1, existing.Length - 2);
                    }
                }
            }
            catch (Exception)
            {
                existing = "";
            }

            dialog.KnowledgeData = existing;

            var result = dialog.ShowDialog();
            // A nullable result, so cancelling or closing leaves the property unchanged.
            if (result == true)
            {
                string newValue = dialog.KnowledgeData ?? "";

                try
                {
                    if (toolItem != null)
                    {
                        var context = toolItem.GetEditingContext();
                        if (context != null)
                        {
                            var mi = ModelFactory.CreateItem(context, newValue);
                            propertyValue.Value = mi;
                            // Returning here skips the InArgument fallback below.
                            return;
                        }
                    }

                    var inArg = new InArgument<string>(new Literal<string>(newValue));
                    propertyValue.Value = inArg;
                }
                catch
                {
                    // If setting StringValue also throws, the raw string is assigned to Value.
                    try { propertyValue.StringValue = newValue; } catch { propertyValue.Value = newValue; }
                }
            }
        }
    }
}
