/*
 * Provides a two-choice drop-down editor for a workflow designer property. Two descriptive
 * constant texts are turned into string elements of an x:Array resource, the resource is inserted
 * into a DataTemplate markup string, and the parsed template is assigned to InlineEditorTemplate.
 * The combo box reads the array through StaticResource and keeps its selected text in step with
 * the property's Value in both directions. Build errors appear in a message box.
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
    public class CitrixDeployingMethodEditor : PropertyValueEditor
    {
        /// <summary>
        /// The texts contain spaces and parentheses, which are fine as element content; a picked
        /// text is stored exactly as written.
        /// </summary>
        public class CitrixDeployingMethod
        {
            public const string PVS = "Citrix Provisioning Services (PVS)";
            public const string Other = "Another Service or Technology";
        }

        public CitrixDeployingMethodEditor()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";
                continentElements += string.Format(continentString, CitrixDeployingMethod.PVS);
                continentElements += string.Format(continentString, CitrixDeployingMethod.Other);

                // DataTemplate.Resources declares the array under the key BindingList. The combo's
                // ItemsSource must use that same key, or the StaticResource lookup fails.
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
                    // If parsing throws, this assignment is skipped and the template is left
                    // unassigned by this constructor.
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
