/*
 * Builds an inline combo-box editor whose choices are the names of the nested EventLogLevel enum.
 * The constructor wraps each name in a sys:String element, splices those elements into a XAML
 * DataTemplate string, parses it at run time and keeps the result as the inline template. The
 * combo box binds its selected item two-way to the bound Value, so the chosen name is stored as a
 * string.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class EventLogLevelEditor: PropertyValueEditor
    {
        public enum EventLogLevel { Critical, Error, Info, Warning, Verbose};
        public EventLogLevelEditor()
        {
            try
            {

                string Values = "";
                string ItemTemplate = @"<sys:String>{0}</sys:String>";

                // The members have values 0 to 4 in declaration order, so GetNames yields
                // Critical, Error, Info, Warning, Verbose. Each name is a plain identifier and
                // needs no XML escaping.
                foreach (var value in Enum.GetNames(typeof(EventLogLevel)))
                {
                    Values += string.Format(ItemTemplate, value);
                }

                // Replace is used instead of string.Format because the braces in the binding
                // markup would be read as format items and rejected.
                string template =
                @"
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
                </DataTemplate>".Replace("{0}", Values);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(template)))
                {
                    // A parse error throws and is reported by the catch below. A root that is not
                    // a DataTemplate would leave the template null.
                    this.InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(errorMessage);
            }
            
        }
        
    }
}
