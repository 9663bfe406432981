/*
 * Creates a drop-down designer editor whose items are the names of the nested enum. The names are
 * emitted as sys:String elements in the order Enum.GetNames returns them, inserted into a
 * DataTemplate markup string and parsed into InlineEditorTemplate. The combo's selection and the
 * property's Value are bound two-way. Parsing failures are shown in a message box.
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
    public class PrivilegeLevelEditor : PropertyValueEditor
    {

        /// <summary>
        /// With no explicit values the members are numbered 0 to 5 in declaration order, which is
        /// also the order shown. The combo items are name strings, so reordering changes only the
        /// display order, while renaming changes the selected text.
        /// </summary>
        public enum PrivilegeLevel
        {
            None,
            Callback,
            User,
            Operator, 
            Administrator,
            Oem
        }

        public PrivilegeLevelEditor()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";

                // Each iteration concatenates one element, so six members produce six elements in
                // a single string with no separators.
                foreach (string continent in Enum.GetNames(typeof(PrivilegeLevel)))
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

                // XamlReader.Load parses the UTF-8 bytes, and the using block releases the stream
                // whether loading succeeds or throws.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineString)))
                {
                    this.InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }
              }
              catch (Exception ex)
              {
                string exceptionMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    exceptionMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(exceptionMessage);
            }
        }
    }
}
