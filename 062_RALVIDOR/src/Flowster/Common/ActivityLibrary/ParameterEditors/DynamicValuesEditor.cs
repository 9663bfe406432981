/*
 * Builds a ComboBox inline editor at run time from a list of strings held in a static field.
 * Whatever LoadValues stored last becomes the choice list of every editor constructed afterwards.
 * The constructor writes each string into a XAML DataTemplate as a sys:String array item and
 * parses it with XamlReader. It then binds the combo's selection two-way to the edited property's
 * Value.
 */
using System;
using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DynamicValuesEditor : PropertyValueEditor
    {
        /// <summary>
        /// This is shared by all instances and read only in the constructor. An editor already
        /// built keeps its items, so LoadValues has to run before the editor is created.
        /// </summary>
        private static List<string> showingValues = new List<string>();

        public static void LoadValues(params string[] values)
        {
            // This replaces the list rather than appending to it. Calling LoadValues with no
            // arguments leaves an empty list, which gives an empty array and a combo with no
            // items.
            showingValues = values.ToList();
        }

        public DynamicValuesEditor()
        {
            try
            {
                string datatempplates = "";
                string itemString = "<sys:String>{0}</sys:String>";
                foreach (string showingValue in showingValues)
                {
                    // Values are inserted as raw XAML text. A value containing markup characters
                    // such as < or & makes XamlReader.Load throw, and the catch reports it.
                    datatempplates += string.Format(itemString, showingValue);
                }

                string datatemplate = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {0}
                        </x:Array> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay}' />
                    </StackPanel>
                </DataTemplate>";
                // The template's {Binding ...} braces would be read as format items, so the
                // placeholder is swapped with Replace. Example: values "Red" and "Blue" put
                // <sys:String>Red</sys:String><sys:String>Blue</sys:String> inside the array.
                datatemplate = datatemplate.Replace("{0}", datatempplates);
                using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(datatemplate)))
                {
                    this.InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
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
    }
}
