/*
 * Adds a dialog-based property editor for a collection-valued activity property. It shows a data
 * template from a shared resource dictionary inline, and opens a modal collection dialog to edit
 * the value.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.CiscoEditors
{
  public class CallForwardingParameterEditor : DialogPropertyValueEditor
  {
    public CallForwardingParameterEditor()
    {
      // The dictionary is loaded from another assembly's resource file by relative pack path. The
      // template is then looked up by key; the `as` cast yields null if the key holds no
      // DataTemplate.
      ResourceDictionary resourceDictionary = new ResourceDictionary();
      resourceDictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
      this.InlineEditorTemplate = resourceDictionary["CiscoCallForwardingView"] as DataTemplate;
    }

    public override void ShowDialog( PropertyValue propertyValue, IInputElement commandSource)
    {
      WPFDialogs.CiscoCallForwardingCollectionDialog collectionDialog = new WPFDialogs.CiscoCallForwardingCollectionDialog();
      // A value of any other type becomes null through the `as` cast before it reaches the dialog.
      collectionDialog.Collection = propertyValue.Value as ObservableCollection<RALVIDOR.Flowster.Common.ActivityLibrary.Classes.CiscoCallForwarding>;
      collectionDialog.ShowDialog();
      // The dialog's collection is written back after it closes, without checking DialogResult.
      propertyValue.Value = collectionDialog.Collection;
    }
  }
}
