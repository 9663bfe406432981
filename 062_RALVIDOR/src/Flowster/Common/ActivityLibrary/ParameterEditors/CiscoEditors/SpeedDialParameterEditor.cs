/*
 * Property editor for a collection of CiscoSpeedDial items. The constructor loads the inline
 * template named CiscoSpeedDialView from a XAML resource dictionary. ShowDialog opens a collection
 * dialog over the current value and then writes the dialog's collection back to the property.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.CiscoEditors
{
    public class SpeedDialParameterEditor : DialogPropertyValueEditor
    {
        public SpeedDialParameterEditor()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            Uri source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            resourceDictionary.Source = source;
            InlineEditorTemplate = resourceDictionary["CiscoSpeedDialView"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            CiscoSpeedDialCollectionDialog ciscoSpeedDialCollectionDialog = new CiscoSpeedDialCollectionDialog();
            // If the property value is not an ObservableCollection<CiscoSpeedDial>, the dialog
            // receives null.
            ciscoSpeedDialCollectionDialog.Collection = (propertyValue.Value as ObservableCollection<CiscoSpeedDial>);
            ciscoSpeedDialCollectionDialog.ShowDialog();
            // The return value of ShowDialog is ignored, so the property takes the dialog's
            // Collection however the dialog was closed.
            propertyValue.Value = ciscoSpeedDialCollectionDialog.Collection;
        }
    }
}
