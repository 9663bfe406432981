/*
 * Creates a designer combo-box editor whose choices come from the names of a nested enum rather
 * than from string constants. Each name is wrapped as a string element, and the elements are
 * spliced into a DataTemplate markup string. The parsed template becomes InlineEditorTemplate,
 * with its selection bound two-way to the property's Value. A failure while parsing is caught and
 * reported in a message box.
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
    public class AuthenticationDigestEditor : PropertyValueEditor
    {
        /// <summary>
        /// Adding, removing or renaming a member changes the list automatically. The combo items
        /// are the member names as strings, so the selected item is text such as "SHA1", not an
        /// enum value.
        /// </summary>
        public enum AuthenticationDigestEnum
        {
            MD5,
            None,
            SHA1
        }

        public AuthenticationDigestEditor()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";

                // Enum.GetNames returns names ordered by underlying value. With no explicit values
                // here that is declaration order, so the list reads MD5, None, SHA1.
                foreach (string continent in Enum.GetNames(typeof(AuthenticationDigestEnum)))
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

                inlineString = inlineString.Replace("{0}", continentElements);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineString)))
                {
                    this.InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                // Only the first inner exception's message is appended; causes nested deeper are
                // not shown.
                string exceptionMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    exceptionMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(exceptionMessage);
            }
        }
    }
}
