/*
 * Provides a combo-box designer editor that offers the two names of a nested enum. The names
 * become sys:String elements and replace the {0} marker in a DataTemplate markup string. The
 * parsed template is stored in InlineEditorTemplate, with its selection bound two-way to the
 * property's Value. Construction errors surface as a message box.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.IO;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VeeamSchedulerEditor : PropertyValueEditor
    {
        /// <summary>
        /// The enum holds Daily and Monthly. The combo shows those names in declaration order, and
        /// the selected item is the name string.
        /// </summary>
        public enum TrueFalse
        {
            Daily,
            Monthly
        }

        public VeeamSchedulerEditor()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";

                // For two members the loop yields
                // "<sys:String>Daily</sys:String><sys:String>Monthly</sys:String>".
                foreach (string continent in Enum.GetNames(typeof(TrueFalse)))
                {
                    continentElements += string.Format(continentString, continent);
                }

                string inlineString = @"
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

                // The marker appears once, inside the x:Array, so exactly that spot receives the
                // elements.
                inlineString = inlineString.Replace("{0}", continentElements);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineString)))
                {
                    // If XamlReader.Load throws, this assignment does not run and the exception
                    // goes to the catch below.
                    this.InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    exceptionMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                // MessageBox.Show blocks until the user closes it, so on failure the creation of
                // this editor pauses here.
                MessageBox.Show(exceptionMessage);
            }
        }


    }
}
