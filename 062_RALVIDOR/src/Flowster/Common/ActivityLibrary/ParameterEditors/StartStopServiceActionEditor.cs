/*
 * Provides a property-grid editor with an extended template built at runtime and an inline
 * template from the shared DataTemplates.xaml dictionary. The extended template lists the nested
 * ServiceActionType names in a combo box. It passes the two-way SelectedItem binding through
 * StringToInargumentStringConverter from TalveNix.Common and initially selects index 1. The
 * extended template is assigned before the dictionary lookup, so a dictionary failure still leaves
 * it set. Exceptions are shown in a MessageBox.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class StartStopServiceActionEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Start, Stop and Restart have values 0, 1 and 2, which is both the listing order and the
        /// index used by SelectedIndex below.
        /// </summary>
        public enum ServiceActionType
        {
            Start,
            Stop,
            Restart
        }

        public StartStopServiceActionEditor()
	    {
	        try
	        {
	            // Becomes
	            // <sys:String>Start</sys:String><sys:String>Stop</sys:String><sys:String>Restart</sys:String>
	            // after the loop.
	            string actions = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                foreach (string action in Enum.GetNames(typeof(ServiceActionType)))
                    actions += String.Format(sourceDataItemTemplate, action);


                // SelectedIndex='1' starts the combo on the item at index 1, which is Stop with
                // the current enum order; reordering the enum changes which item that is.
                string inlineTemplateText = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {0}
                        </x:Array> 
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter>
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Horizontal'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' 
                            SelectedIndex='1'/>
                        
                    </StackPanel>
                </DataTemplate>".Replace("{0}", actions);

                // The runtime XAML supplies only the extended template; an unresolvable converters
                // assembly makes this throw before the inline template is looked up.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;

                // A missing EditableTextboxWithDialogTemplate key makes the lookup return null, so
                // InlineEditorTemplate becomes null without an exception.
                ResourceDictionary ds = new ResourceDictionary();
                Uri myuri = new Uri(@"/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                ds.Source = myuri;
                InlineEditorTemplate = ds["EditableTextboxWithDialogTemplate"] as DataTemplate;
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
