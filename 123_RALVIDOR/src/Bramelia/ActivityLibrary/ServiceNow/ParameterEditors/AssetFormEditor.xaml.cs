/*
 * Opens an AssetFormDialog for one activity property and writes the edited text back into the
 * workflow designer. ShowDialog first finds the activity that owns the property, then fills the
 * dialog with the current string value. On OK it stores AssetData as a model item, an
 * InArgument<string> or plain text, trying each form in that order.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.Utils;
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
	public class AssetFormEditor : DialogPropertyValueEditor
	{
		public AssetFormEditor()
		{
			var template = new ResourceDictionary() { Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative) };
			// The inline editor reuses the shared script dialog template, looked up by key; if the
			// key is absent, the as-cast leaves the template null.
			this.InlineEditorTemplate = template["InlineScriptDialogTemplate"] as DataTemplate;
		}

		public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
		{
			ModelItem activityModelItem = null;
			try
			{
				// A failed lookup leaves activityModelItem null, and the dialog still opens
				// without it.
				if (propertyValue != null && propertyValue.ParentProperty != null)
				{
					var converter = new ModelPropertyEntryToOwnerActivityConverter();
					activityModelItem = converter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
				}
			}
			catch (Exception)
			{
			}

			var dlg = new AssetFormDialog(activityModelItem);
			string initial = "";
			try
			{
				if (propertyValue?.Value != null)
				{
					initial = propertyValue.Value as string ?? "";
					// Surrounding double quotes are stripped, so "abc" is shown as abc. A value
					// that is a single quote character makes Substring throw, and the catch resets
					// it to empty.
					if (initial.StartsWith("\"") && initial.EndsWith("\""))
					{
						initial = initial.Substring(1, initial.Length - 2);
					}
				}
			}
			catch (Exception)
			{
				initial = "";
			}
			dlg.AssetData = initial;
			if (dlg.ShowDialog() == true)
			{
				string updatedValue = dlg.AssetData ?? "";
				try
				{
					if (activityModelItem != null)
					{
						var context = activityModelItem.GetEditingContext();
						if (context != null)
						{
							// With an editing context the string is wrapped as a model item and
							// the method returns early, so the InArgument branch is skipped.
							var modelItem = ModelFactory.CreateItem(context, updatedValue);
							propertyValue.Value = modelItem;
							return;
						}
					}
					var inArg = new System.Activities.InArgument<string>(updatedValue);
					propertyValue.Value = inArg;
				}
				catch
				{
					// If the assignments above throw, StringValue is tried next and the raw Value
					// last.
					try
					{
						propertyValue.StringValue = updatedValue;
					}
					catch
					{
						propertyValue.Value = updatedValue;
					}
				}
			}
		}
	}
}
