/*
 * Supplies a combo-box editor for a workflow designer property that lists the names of the nested
 * enum. Each name becomes a sys:String element, and the elements are substituted for {0} in a
 * DataTemplate markup string. XamlReader produces the template stored in InlineEditorTemplate,
 * with the chosen item bound two-way to the property's Value. Exceptions are reported to the user
 * through a message box.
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
    public class UserPrivilegeEditor : PropertyValueEditor
    {
        /// <summary>
        /// The combo shows these identifiers exactly as declared, upper case included: seven
        /// entries from NOACCESS through MANAGER.
        /// </summary>
        public enum UserEditor
        {
            NOACCESS,
            DEPOSITOR,
            READER,
            AUTHOR,
            EDITOR,
            DESIGNER,
            MANAGER
        }
        public UserPrivilegeEditor()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";

                // Enum.GetNames orders the names by underlying value; since none are assigned,
                // declaration order is kept.
                foreach (string continent in Enum.GetNames(typeof(UserEditor)))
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

                // string.Format would reject the braces of the binding markup extensions in this
                // template, so the marker is replaced as plain text instead.
                inlineString = inlineString.Replace("{0}", continentElements);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineString)))
                {
                    this.InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                // Only one level of InnerException is included in the message.
                string exceptionMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    exceptionMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(exceptionMessage);
            }
        }


    }
}
