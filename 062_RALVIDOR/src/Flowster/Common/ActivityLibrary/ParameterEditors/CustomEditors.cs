/*
 * Provides property-grid value editors for a workflow designer; most let the user pick a value
 * from a fixed list, and one takes it from a screen capture. Most constructors wrap each list
 * entry in a `<sys:String>` element, insert the result into a DataTemplate written as XAML, parse
 * it with XamlReader and assign it as an editor template. The ExtendedPropertyValueEditor
 * subclasses put that combo box in the extended editor and take their inline editor from a shared
 * resource dictionary. The PropertyValueEditor subclasses use the parsed combo box as the inline
 * editor and bind it without a converter. Every constructor catches any failure and shows it in a
 * message box, so an editor can exist with its templates left null.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Converters;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Microsoft.Win32;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Windows = System.Windows;
using System.Windows.Media;
using System.Threading;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// Offers two fixed port numbers rather than enum names, and passes the chosen string through
    /// the converter declared in the template before it reaches Value.
    /// </summary>
    public class RemoteConnectionPortEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Builds both templates when the editor is created, so any parse or resource error appears
        /// as soon as the designer instantiates the editor.
        /// </summary>
        public RemoteConnectionPortEditor()
        {
            try
            {
                string binding = "";
                // Each entry becomes an element of mscorlib's String type, matching the x:Array
                // Type in the template; entries are inserted without XML escaping, so they must
                // not contain '<' or '&'.
                string basestring = "<sys:String>{0}</sys:String>";
                // An int formatted with no format string has no group separators, so this appends
                // `<sys:String>5985</sys:String>`; the combo box therefore holds strings, not
                // numbers.
                binding += string.Format(basestring, 5985);
                // The order of the appends sets the order of the drop-down, so this value is
                // listed second.
                binding += string.Format(basestring, 5986);

                // In this interpolated verbatim string, doubled braces produce the literal braces
                // of the WPF markup extensions, and {binding} is the only inserted value. The
                // converters namespace names the TalveNix.Common assembly, which must be loadable
                // at run time or Load throws.
                var myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array> 
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter>
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Horizontal'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay, Converter={{StaticResource StringToInargumentConverter}}}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                // GetBytes writes no byte-order mark, and XML with no mark and no encoding
                // declaration is read as UTF-8, so the bytes and the parser agree.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    // Load returns object; the `as` cast gives null if the root were not a
                    // DataTemplate, and a parse error jumps to the catch below, which skips the
                    // inline template assignment.
                    ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
                // A new dictionary is built for each editor instance, so the resource file is
                // loaded again every time one of these editors is constructed.
                Windows.ResourceDictionary res = new Windows.ResourceDictionary();
                // A relative URI in the "/Assembly;component/Path" form names a resource compiled
                // into that assembly, here the same assembly the converters namespace points to.
                Uri source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // Setting Source loads the file at once; if the assembly or file cannot be found,
                // the exception reaches the catch and InlineEditorTemplate stays unset.
                res.Source = source;
                // The ResourceDictionary indexer returns null for a missing key, so a renamed key
                // leaves a null inline template and raises no error.
                InlineEditorTemplate = (res["EditableTextboxWithDialogTemplate"]) as Windows.DataTemplate;
            }
            catch (Exception ex)
            {
                // The message includes only the top exception and its direct inner exception;
                // deeper nested exceptions are not shown.
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                // The message box replaces the exception, so the constructor still returns
                // normally and the caller receives an editor whose templates may be null.
                Windows.MessageBox.Show(error);
            }
        }
    }
     /// <summary>
     /// Lists the two Status names as choices, with the same converter-backed combo box and shared
     /// inline template as the port editor.
     /// </summary>
     public class WorkflowStatusEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The drop-down text comes from these member names, so renaming a member changes the
        /// string that is offered and stored.
        /// </summary>
        public enum Status
        {
            Activate ,
            Deactivate 

            }
        public WorkflowStatusEditor()
        {
            try
            {
                string binding = "";
                string basestring = "<sys:String>{0}</sys:String>";
                // Enum.GetNames orders names by underlying value; with the implicit values 0 and 1
                // it yields
                // `<sys:String>Activate</sys:String><sys:String>Deactivate</sys:String>`.
                foreach (string myString in Enum.GetNames(typeof(Status)))
                {
                    binding += string.Format(basestring, myString);
                }

                // The markup matches the port editor's template; only the inserted item list
                // differs.
                var myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array> 
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter>
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Horizontal'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay, Converter={{StaticResource StringToInargumentConverter}}}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    // As above, a parse failure here leaves both templates unset, because the
                    // dictionary lookup below never runs.
                    ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
                Windows.ResourceDictionary res = new Windows.ResourceDictionary();
                Uri source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                res.Source = source;
                // Uses the same shared key as the other extended editors, so changing that
                // resource changes all of their inline editors together.
                InlineEditorTemplate = (res["EditableTextboxWithDialogTemplate"]) as Windows.DataTemplate;
            }
            catch (Exception ex)
            {
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                // Shows the failure in a message box instead of rethrowing it, the same as every
                // other constructor here.
                Windows.MessageBox.Show(error);
            }
        }
    }

    /// <summary>
    /// Builds its drop-down from the five names of the nested ticket-type enum.
    /// </summary>
    public class ValuemationTicketTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// GetNames sorts by value, so the explicit values 0 to 4 also fix the display order:
        /// Disturbance first, Information last.
        /// </summary>
        public enum ValuemationTicketType
        {
            Disturbance = 0,
            Complaint = 1,
            Handling = 2,
            Request = 3,
            Information = 4
        }

        public ValuemationTicketTypeEditor()
        {
            try
            {
                string binding = "";
                string basestring = "<sys:String>{0}</sys:String>";
                foreach (string myString in Enum.GetNames(typeof(ValuemationTicketType)))
                {
                    binding += string.Format(basestring, myString);
                }

                // Differs from the two templates above only in using a vertical StackPanel: there
                // the combo box stretches to the available width, while in a horizontal panel it
                // takes only its desired width.
                string myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array>
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay, Converter={{StaticResource StringToInargumentConverter}}}}' />
                    </StackPanel>
                </DataTemplate>";

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    // The parsed template is the extended editor; the inline editor is still the
                    // shared text box template loaded below.
                    ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
                Windows.ResourceDictionary res = new Windows.ResourceDictionary();
                Uri source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                res.Source = source;
                // If the parse above failed, control never reaches this lookup, so both templates
                // stay null.
                InlineEditorTemplate = (res["EditableTextboxWithDialogTemplate"]) as Windows.DataTemplate;
            }
            catch (Exception ex)
            {
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                Windows.MessageBox.Show(error);
            }
        }
    }

    /// <summary>
    /// Offers the seven object-type names of its nested enum in value order.
    /// </summary>
    public class ValuemationObjectTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Only the first member has an explicit value; the rest count up from it, Person 1 through
        /// Ticket 6, so the list keeps declaration order.
        /// </summary>
        public enum ValuemationObjectType
        {
            Componente = 0,
            Person,
            PI,
            Reqitem,
            RequisitionComment,
            System,
            Ticket
        }
        public ValuemationObjectTypeEditor()
        {
            try
            {
                string binding = "";
                string basestring = "<sys:String>{0}</sys:String>";
                foreach (string myString in Enum.GetNames(typeof(ValuemationObjectType)))
                {
                    binding += string.Format(basestring, myString);
                }

                // Uses the same vertical layout and converter binding as the ticket-type editor.
                string myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array>
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay, Converter={{StaticResource StringToInargumentConverter}}}}' />
                    </StackPanel>
                </DataTemplate>";

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
                Windows.ResourceDictionary res = new Windows.ResourceDictionary();
                Uri source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                res.Source = source;
                // On success, this editor ends up with both an extended and an inline template,
                // like its four sibling extended editors.
                InlineEditorTemplate = (res["EditableTextboxWithDialogTemplate"]) as Windows.DataTemplate;
            }
            catch (Exception ex)
            {
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                Windows.MessageBox.Show(error);
            }
        }
    }

    /// <summary>
    /// Derives from PropertyValueEditor, so the parsed combo box becomes the inline editor itself,
    /// with no extended template and no resource dictionary lookup.
    /// </summary>
    public class AmazonEBSVolumeType : PropertyValueEditor
    {
        /// <summary>
        /// Five members with values 0 to 4, so the combo box lists Gp2, Io1, Sc1, St1, Standard in
        /// that order.
        /// </summary>
        public enum AmazonEBSVolumeTypeEnum
        {
            Gp2 = 0,
            Io1,
            Sc1,
            St1,
            Standard
        }

        public AmazonEBSVolumeType()
        {
            try
            {
                string binding = "";
                string basestring = "<sys:String>{0}</sys:String>";
                // Each enum name is a plain identifier, so the inserted elements need no escaping.
                foreach (string myString in Enum.GetNames(typeof(AmazonEBSVolumeTypeEnum)))
                {
                    binding += string.Format(basestring, myString);
                }

                // This template declares no converters namespace, so it does not depend on the
                // TalveNix.Common assembly being loadable.
                string myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay}}' />
                    </StackPanel>
                </DataTemplate>";

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    // With no converter in the binding, the selected member name is written
                    // straight to Value as a plain string.
                    InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                Windows.MessageBox.Show(error);
            }
        }
    }

    /// <summary>
    /// Offers fifteen region names from its nested enum, using the same inline-only template as the
    /// volume-type editor.
    /// </summary>
    public class AmazonRegionEndpoint : PropertyValueEditor
    {
        /// <summary>
        /// Values run from 0 to 14 in declaration order, so the list follows this order rather than
        /// alphabetical order; for example APSouth1 (4) comes after APSoutheast2 (3).
        /// </summary>
        public enum AmazonRegionEndpointEnum
        {
            APNortheast1 = 0,
            APNortheast2,
            APSoutheast1,
            APSoutheast2,
            APSouth1,
            CaCentral1,
            EUCentral1,
            EUWest1,
            EUWest2,
            EUWest3,
            SAEast1,
            USEast1,
            USEast2,
            USWest1,
            USWest2
        }

        public AmazonRegionEndpoint()
        {
            try
            {
                string binding = "";
                string basestring = "<sys:String>{0}</sys:String>";
                // Produces fifteen `<sys:String>` elements, one for each member, in value order.
                foreach (string myString in Enum.GetNames(typeof(AmazonRegionEndpointEnum)))
                {
                    binding += string.Format(basestring, myString);
                }

                string myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay}}' />
                    </StackPanel>
                </DataTemplate>";

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    // A parse failure leaves InlineEditorTemplate null, since there is no second
                    // template to fall back on.
                    InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                Windows.MessageBox.Show(error);
            }
        }
    }

    /// <summary>
    /// Offers the six image names of its nested enum as inline choices.
    /// </summary>
    public class AzureLinuxRM : PropertyValueEditor
    {
        /// <summary>
        /// Underscores are part of the member names, so the combo box shows and stores text such as
        /// UbuntuServer14_04_Lts exactly as spelled.
        /// </summary>
        public enum KnownLinuxVirtualMachineImage
        {

            UbuntuServer14_04_Lts = 0,
            UbuntuServer16_04_Lts,
            Debian8,
            CentOS7_2,
            OpenSuseLeap42_1,
            Sles12Sp1
        }

        public AzureLinuxRM()
        {
            try
            {
                string binding = "";
                string basestring = "<sys:String>{0}</sys:String>";
                // GetNames follows the values 0 to 5 here, which match declaration order.
                foreach (string myString in Enum.GetNames(typeof(KnownLinuxVirtualMachineImage)))
                {
                    binding += string.Format(basestring, myString);
                }

                string myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay}}' />
                    </StackPanel>
                </DataTemplate>";

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                Windows.MessageBox.Show(error);
            }
        }
    }

    /// <summary>
    /// Offers two choices, Windows and Linux, through the inline-only combo box.
    /// </summary>
    public class AzureRMOSType : PropertyValueEditor
    {
        public enum OSType
        {
            /// <summary>
            /// This member name is scoped to the enum, so `Windows.MessageBox` in this class's
            /// constructor still resolves to the System.Windows alias.
            /// </summary>
            Windows = 0,
            Linux
        }

        public AzureRMOSType()
        {
            try
            {
                string binding = "";
                string basestring = "<sys:String>{0}</sys:String>";
                foreach (string myString in Enum.GetNames(typeof(OSType)))
                {
                    binding += string.Format(basestring, myString);
                }

                string myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay}}' />
                    </StackPanel>
                </DataTemplate>";

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    // The chosen name is written to Value unchanged, the same as in the other
                    // inline-only editors.
                    InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                Windows.MessageBox.Show(error);
            }
        }
    }

    /// <summary>
    /// Offers the five image names of its nested enum through the inline-only combo box.
    /// </summary>
    public class AzureRMWindowsOSType : PropertyValueEditor
    {
        public enum KnownWindowsVirtualMachineImage
        {
            /// <summary>
            /// The explicit 0 on the first member makes the rest 1 to 4, so the list keeps
            /// declaration order.
            /// </summary>
            WindowsServer2008R2_SP1 = 0,
            WindowsServer2012Datacenter,
            WindowsServer2012R2Datacenter,
            WindowsServer2016TechnicalPreviewWithContainers,
            WindowsServerTechnicalPreview
        }

        public AzureRMWindowsOSType()
        {
            try
            {
                string binding = "";
                string basestring = "<sys:String>{0}</sys:String>";
                // Produces five items, one for each member, listed from WindowsServer2008R2_SP1 to
                // WindowsServerTechnicalPreview.
                foreach (string myString in Enum.GetNames(typeof(KnownWindowsVirtualMachineImage)))
                {
                    binding += string.Format(basestring, myString);
                }

                string myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay}}' />
                    </StackPanel>
                </DataTemplate>";

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                Windows.MessageBox.Show(error);
            }
        }
    }

    /// <summary>
    /// Edits a capture pattern through dialogs: the constructor loads only an inline template from
    /// the shared dictionary, and ShowDialog gathers the image and an offset point.
    /// </summary>
    public class CustomSnippingToolEditor : DialogPropertyValueEditor
    {

        public CustomSnippingToolEditor()
        {
            try
            {
                var res = new Windows.ResourceDictionary();
                Uri source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                res.Source = source;
                // The key differs from the one the combo editors use; a missing key leaves the
                // inline template null without raising an error.
                this.InlineEditorTemplate = (res["SnippingToolDataTemplate"]) as Windows.DataTemplate;

            }
            catch (Exception ex)
            {
                // Unlike the combo editors, this reports only the top exception's message.
                Windows.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Called when the property's dialog is requested; it writes propertyValue.Value only when
        /// both dialogs are confirmed, and leaves it unchanged if either is cancelled.
        /// </summary>
        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            var snippingTool = new CustomSnippingTool();
            // The worker waits one second on a pool thread, and its completion event is raised
            // through the UI thread's synchronization context, so StartSnipping runs on the UI
            // thread while the modal window below is already handling messages.
            using (var bgWorker = new System.ComponentModel.BackgroundWorker())
            {
                bgWorker.DoWork += delegate
                {
                    System.Threading.Thread.Sleep(1000);
                };
                bgWorker.RunWorkerCompleted += delegate
                {
                    snippingTool.StartSnipping();
                };
                bgWorker.RunWorkerAsync();
            }

            // Blocks until the capture window closes; a false or null result skips the offset step
            // and the assignment.
            if (snippingTool.ShowDialog().GetValueOrDefault())
            {
                var offsetWindow = new SelectOffsetPointDialog();
                var byteArray2Image = new ByteArrayToImageConverter();
                // Calls the converter directly, outside any binding, with null target type,
                // parameter and culture; the explicit cast throws if the result is neither null
                // nor an ImageSource.
                offsetWindow.img_selectedPattern.Source = (Windows.Media.ImageSource)byteArray2Image.Convert(snippingTool.SelectedPattern, null, null, null);

                // Another modal wait; SelectOffsetPointDialog is read for its offset only after
                // the user confirms it.
                if (offsetWindow.ShowDialog().GetValueOrDefault())
                {
                    var offset = offsetWindow.offsetPoint;
                    // The stored value pairs the captured bytes with the chosen offset; the same
                    // bytes produced the preview above.
                    propertyValue.Value = new SnippingPattern() { Image = snippingTool.SelectedPattern, OffsetPoint = offset };
                }

            }

            // Runs whatever the dialogs returned, showing the application's main window again; it
            // requires Application.Current and its MainWindow to be set.
            Windows.Application.Current.MainWindow.Show();

        }
    }

    /// <summary>
    /// Offers four fixed descriptive sentences instead of enum names, and passes the choice through
    /// the converter like the other extended editors.
    /// </summary>
    public class XHuntAlgorithmEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// These constants are the exact texts shown in the list and passed to the converter, so
        /// editing one changes what later selections produce.
        /// </summary>
        public class XHuntAlgorithm
        {
            public const string Opt1 = "Try next member; then, try next group in Hunt List";
            public const string Opt2 = "Try next member, but do not go to next group";
            public const string Opt3 = "Skip remaining members, and go directly to next group";
            public const string Opt4 = "Stop hunting";
        }

        public XHuntAlgorithmEditor()
        {
            try
            {
                string binding = "";
                string basestring = "<sys:String>{0}</sys:String>";
                // The append order sets the drop-down order, Opt1 first and Opt4 last; the commas
                // and semicolons in the texts are valid in XML element content.
                binding += string.Format(basestring, XHuntAlgorithm.Opt1);
                binding += string.Format(basestring, XHuntAlgorithm.Opt2);
                binding += string.Format(basestring, XHuntAlgorithm.Opt3);
                binding += string.Format(basestring, XHuntAlgorithm.Opt4);

                var myXAML = $@"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {binding}
                        </x:Array> 
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter>
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Horizontal'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{{Binding Source={{StaticResource BindingList}}}}' 
                             SelectedItem='{{Binding Path=Value, Mode=TwoWay, Converter={{StaticResource StringToInargumentConverter}}}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(myXAML)))
                {
                    // A parse failure here skips the resource lookup below, leaving both templates
                    // null.
                    ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as Windows.DataTemplate;
                }
                Windows.ResourceDictionary res = new Windows.ResourceDictionary();
                Uri source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                res.Source = source;
                InlineEditorTemplate = (res["EditableTextboxWithDialogTemplate"]) as Windows.DataTemplate;
            }
            catch (Exception ex)
            {
                var error = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                {
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }

                // Shows the error in a message box, so the editor is still created even if its
                // templates failed to load.
                Windows.MessageBox.Show(error);
            }
        }
    }
}
