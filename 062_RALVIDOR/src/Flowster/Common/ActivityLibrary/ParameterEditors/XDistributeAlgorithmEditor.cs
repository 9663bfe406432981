/*
 * Gives a property two editors: an inline text box with a dialog button from the shared resource
 * dictionary, and an extended ComboBox view listing four distribution choices. The constructor
 * builds the extended template as XAML text, inserting each XDistributeAlgorithm constant as a
 * sys:String item, and parses it with XamlReader. It then looks up the inline template. The
 * combo's selection is bound two-way to the property's Value through
 * StringToInargumentStringConverter, and any exception is shown in a message box.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Converters;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class XDistributeAlgorithmEditor : ExtendedPropertyValueEditor
    {
        public XDistributeAlgorithmEditor()
        {
            try
            {
                string datatempplates = "";
                string itemString = "<sys:String>{0}</sys:String>";
                // Items appear as Top Down, Circular, Longest Idle Time, Broadcast. Each
                // constant's text, spaces included, is both what the user sees and what the
                // binding hands to the converter.
                datatempplates += string.Format(itemString, XDistributeAlgorithm.TopDown);
                datatempplates += string.Format(itemString, XDistributeAlgorithm.Circular);
                datatempplates += string.Format(itemString, XDistributeAlgorithm.LongestIdleTime);
                datatempplates += string.Format(itemString, XDistributeAlgorithm.Broadcast);

                string datatemplate = @"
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
                // The {Binding ...} and {StaticResource ...} braces rule out string.Format, so the
                // placeholder is swapped with Replace.
                datatemplate = datatemplate.Replace("{0}", datatempplates);
                using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(datatemplate)))
                {
                    // The extended template is built first. If parsing throws, the inline template
                    // below is never assigned and the editor ends up with neither.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary resourceDictionary = new ResourceDictionary();
                Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceLocater;
                // This is the same key GlobalVariablesEditor uses, so both editors share one
                // inline look. A missing key leaves the inline template null.
                this.InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string exception = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    exception += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(exception);
            }
        }


        /// <summary>
        /// These are the exact strings offered and stored. Changing one changes the values written
        /// to activities, and stored text that no longer equals an item leaves the combo with no
        /// selection.
        /// </summary>
        public class XDistributeAlgorithm
        {
            public const string TopDown = "Top Down";
            public const string Circular = "Circular";
            public const string LongestIdleTime = "Longest Idle Time";
            public const string Broadcast = "Broadcast";
        }
    }
}
