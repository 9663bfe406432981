/*
 * Defines two designer property editors, one for update kinds and one for job kinds, each offering
 * the names of its nested enum in a drop-down. Both constructors follow the same steps: wrap every
 * enum name in a sys:String element, insert that text into the {0} slot of a DataTemplate string,
 * parse it with XamlReader and assign it to InlineEditorTemplate. The ComboBox in that template
 * binds SelectedItem two-way to Value on its data context, so picking an item writes the chosen
 * name string back. Parsing failures are reported in a message box, and the editor then has no
 * template.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class UpdateTypeEditor : PropertyValueEditor
    {
        /// <summary>
        /// Enum.GetNames returns these names ordered by value, so the list reads Important,
        /// Optional, All.
        /// </summary>
        public enum UpdateType
        {
            Important,
            Optional,
            All
        }
        #region "Constructors"
        public UpdateTypeEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                // For UpdateType the loop yields
                // <sys:String>Important</sys:String><sys:String>Optional</sys:String><sys:String>All</sys:String>.
                // The names go in unescaped, which works because C# identifiers carry no XML
                // special characters.
                foreach (var en in Enum.GetNames(typeof(UpdateType)))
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

                rdSource = rdSource.Replace("{0}", enumerators);

                using (var rdStream = new MemoryStream(Encoding.UTF8.GetBytes(rdSource)))
                {
                    // The as cast yields null rather than throwing if the parsed root is not a
                    // DataTemplate; malformed markup throws from Load and lands in the catch.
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

    public class OrchestratorJobTypeEditor : PropertyValueEditor
    {
        /// <summary>
        /// The trailing comma is allowed in C# and adds no member, so the list shows just Running
        /// and All.
        /// </summary>
        public enum JobType
        {
            Running,
            All,
        }
        #region "Constructors"
        public OrchestratorJobTypeEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                foreach (var en in Enum.GetNames(typeof(JobType)))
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

                // Replace substitutes every literal {0} in the markup, so the template must
                // contain that marker only at the array slot.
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
