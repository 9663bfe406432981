/*
 * Builds a WPF inline property editor for the workflow designer that lets the user pick one of the
 * ExternalAudience names from a drop-down. The constructor turns each enum name into a sys:String
 * XAML element and splices those elements into a DataTemplate markup string. It then parses the
 * markup with XamlReader and stores the result as InlineEditorTemplate. Any parse failure is
 * caught and shown in a message box, and the template stays unset.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ExternalAudienceEditor : PropertyValueEditor
    {
        /// <summary>
        /// Only the member names matter here: they become the combo box items in value order, so
        /// renaming a member changes the strings written to the bound property.
        /// </summary>
        public enum ExternalAudience
        {
            All,
            Known,
            None
        }
        #region "Constructors"
        public ExternalAudienceEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                foreach (var en in Enum.GetNames(typeof(ExternalAudience)))
                {
                    enumerators += string.Format(item, en);
                }

                string rdSource = @"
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

                // Replace is used instead of string.Format because the markup contains literal
                // braces such as {Binding ...}, which Format would reject. Here the result holds
                // All, Known and None as three sys:String elements.
                rdSource = rdSource.Replace("{0}", enumerators);

                using (var rdStream = new MemoryStream(Encoding.UTF8.GetBytes(rdSource)))
                {
                    this.InlineEditorTemplate = XamlReader.Load(rdStream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string mesage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null) mesage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(mesage);
            }
        }
        #endregion
    }
}
