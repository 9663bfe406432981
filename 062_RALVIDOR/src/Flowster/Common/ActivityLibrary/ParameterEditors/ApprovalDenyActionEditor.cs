/*
 * Supplies a designer property editor that offers two fixed choices in a combo box. The two
 * constant texts become string elements of a markup array, and the array is inserted into a
 * DataTemplate string. XamlReader turns that string into the InlineEditorTemplate, whose selection
 * is bound two-way to the property's Value. Errors while building are caught and shown to the user
 * instead of failing construction.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.IO;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ApprovalDenyActionEditor : PropertyValueEditor
    {
        /// <summary>
        /// Only these two texts are offered, and the chosen one is stored as is, so any other value
        /// already on the property matches no item in the combo.
        /// </summary>
        public class ApprovalDenyAction
        {
            public const string StopExecution = "Stop Execution";
            public const string Continue = "Continue";
        }
        
        public ApprovalDenyActionEditor()
        {
            try
            {
                string continentElements = "";
                // The text values are inserted without XML escaping; a constant containing < or &
                // would make the markup unparsable, and the error would fall into the catch block.
                string continentString = "<sys:String>{0}</sys:String>";
                continentElements += string.Format(continentString, ApprovalDenyAction.StopExecution);
                continentElements += string.Format(continentString, ApprovalDenyAction.Continue);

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
                    // The markup is parsed from a UTF-8 byte stream. The as cast yields null
                    // instead of throwing if the parsed root were not a DataTemplate.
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
