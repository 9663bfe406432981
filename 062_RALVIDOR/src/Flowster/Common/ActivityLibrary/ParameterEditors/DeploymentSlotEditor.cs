/*
 * Provides a property-grid editor that offers the names of the nested DeploymentSlot enum in a
 * combo box. The constructor formats each name as a sys:String element and splices the elements
 * into a DataTemplate text. It parses that text with XamlReader as the inline template;
 * SelectedItem binds two-way to Value, so the chosen name is stored as a string. Construction
 * errors are reported in a MessageBox.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DeploymentSlotEditor : PropertyValueEditor
    {
        /// <summary>
        /// Staging and Production have the implicit values 0 and 1, so Enum.GetNames lists them in
        /// that order.
        /// </summary>
        public enum DeploymentSlot { Staging, Production }

        public DeploymentSlotEditor()
        {
            try
            {
                // For this enum the loop turns this into
                // <sys:String>Staging</sys:String><sys:String>Production</sys:String>.
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                foreach (string country in Enum.GetNames(typeof(DeploymentSlot)))
                    continents += String.Format(sourceDataItemTemplate, country);

                // {0} is replaced with Replace rather than String.Format because the binding
                // markup also uses braces.
                string inlineTemplateText = @"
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
                </DataTemplate>".Replace("{0}", continents);

                // A malformed template throws here and the as-cast gives null for a
                // non-DataTemplate root; in the first case InlineEditorTemplate is never set.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg = msg + Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }
}
