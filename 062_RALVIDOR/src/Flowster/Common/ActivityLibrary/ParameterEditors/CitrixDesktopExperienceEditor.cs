/*
 * Builds a combo-box property editor for the workflow designer that offers "Random" and "Static".
 * The constructor writes both constants as string elements into a markup DataTemplate, parses the
 * result with XamlReader and stores it in InlineEditorTemplate. There the selected item is bound
 * two-way to the property's Value. Exceptions during construction are turned into a message box.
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
    public class CitrixDesktopExperienceEditor : PropertyValueEditor
    {
        /// <summary>
        /// The order of the two Format calls below decides the order of the list, not the order in
        /// which these constants are declared.
        /// </summary>
        public class DesktopExperienceType
        {
            public const string Random = "Random";
            public const string Static = "Static";
        }

        public CitrixDesktopExperienceEditor()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";
                continentElements += string.Format(continentString, DesktopExperienceType.Random);
                continentElements += string.Format(continentString, DesktopExperienceType.Static);

                // The markup defines a vertical StackPanel holding one ComboBox. The x:Key on the
                // array must stay in sync with the StaticResource reference inside ItemsSource.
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
                // The message is built from the exception's Message and, when present, its
                // InnerException message on a new line. It is then shown with MessageBox.Show,
                // which blocks the creating thread until it is dismissed.
                string exceptionMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    exceptionMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(exceptionMessage);
            }
        }
    }
}
