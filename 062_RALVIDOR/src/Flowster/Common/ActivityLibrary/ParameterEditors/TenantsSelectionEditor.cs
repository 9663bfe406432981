/*
 * Supplies a designer editor whose extended view picks a tenant name from
 * RALVIDORActivityBase.AvailableTenants and whose inline view is the shared text box with a dialog
 * button. The constructor turns each tenant into a sys:String element and splices the elements
 * into a XAML DataTemplate. It then parses that template into ExtendedEditorTemplate and loads
 * EditableTextboxWithDialogTemplate from DataTemplates.xaml. A failure at any point is reported in
 * a message box, and the steps after it are skipped.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// Extended editor listing RALVIDORActivityBase.AvailableTenants as read at construction.
    /// Tenants added later appear only in editors built afterwards.
    /// </summary>
    public class TenantsSelectionEditor : ExtendedPropertyValueEditor
    {
        public TenantsSelectionEditor()
        {
            try
            {
                string xmltemplate = "";
                string tmpString = "<sys:String>{0}</sys:String>";

                // Tenant names are inserted as raw XML text, so a name containing < or & makes the
                // template unparsable and the load error lands in the catch. An empty tenant list
                // gives an empty combo, and a null collection throws and is caught the same way.
                foreach (string eValue in RALVIDORActivityBase.AvailableTenants)
                {
                    xmltemplate += string.Format(tmpString, eValue);
                }

                // The selection passes through StringToInargumentStringConverter from
                // TalveNix.Common, which must load when the template is parsed.
                string xaml =
                @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {0}
                        </x:Array> 
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter>
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Horizontal'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";
                // Replace is used instead of string.Format because Format would read the {Binding
                // ...} braces as format items. Replace also does not rescan the inserted text, so
                // braces inside tenant names stay as they are.
                xaml = xaml.Replace("{0}", xmltemplate);

                using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    // If this parse fails, the inline template below is never loaded.
                    this.ExtendedEditorTemplate = XamlReader.Load(s) as DataTemplate; ;
                }

                var resourceDictionary = new ResourceDictionary();
                var resourceUri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceUri;

                this.InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string caption = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    caption += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(caption);
            }
        }
    }
}
