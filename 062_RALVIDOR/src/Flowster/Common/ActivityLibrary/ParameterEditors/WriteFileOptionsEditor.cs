/*
 * Builds designer property editors that offer a fixed list of strings in a combo box for workflow
 * activity properties. Each constructor takes a list of names, either from a nested enum through
 * Enum.GetNames or from nested string constants, and turns it into sys:String elements. It splices
 * them into a XAML DataTemplate string and parses that with XamlReader into an editor template.
 * Most editors derive from ExtendedPropertyValueEditor, put the combo in ExtendedEditorTemplate
 * and take InlineEditorTemplate from a shared resource dictionary; FolderRightsEditor puts the
 * combo inline instead. No state is shared between editors, and every constructor catches its own
 * failures and reports them in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// Property editor whose extended template is a combo box of the WriteFileOptions names, with
    /// its inline template taken from the shared DataTemplates.xaml dictionary. The combo items are
    /// plain strings such as "append"; what the edited property holds is whatever the converter in
    /// the template resources produces from that string.
    /// </summary>
    public class WriteFileOptionsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Only the member names matter here. Enum.GetNames orders them by underlying value, which
        /// for the implicit values 0 and 1 is declaration order, so replace is listed first.
        /// Renaming a member changes the text the combo offers.
        /// </summary>
        public enum WriteFileOptions
        {
            replace,
            append,
        }

        /// <summary>
        /// All template construction happens here, once per editor instance.
        /// </summary>
        public WriteFileOptionsEditor()
        {
            try
            {
                string strBindingList = "";
                // Per-item XAML fragment. string.Format fills {0} with the option text, so
                // "append" becomes <sys:String>append</sys:String>. The text goes in unescaped, so
                // an option containing < or & would make the XAML unparsable.
                string itemRow = "<sys:String>{0}</sys:String>";


                // For the two members this yields replace and append, concatenated to
                // <sys:String>replace</sys:String><sys:String>append</sys:String>.
                string[] functions = Enum.GetNames(typeof(WriteFileOptions));
                foreach (string ss in functions)
                    strBindingList += string.Format(itemRow, ss);

                // XAML for the extended editor. The sys:String items become an x:Array resource
                // keyed BindingList that feeds the ComboBox, and SelectedItem binds TwoWay to
                // Value through the StringToInargumentConverter resource. A pick therefore writes
                // back to the property, and a current value that converts to one of the strings
                // selects that entry. The converters prefix must resolve to a loadable assembly
                // when XamlReader parses this, or parsing throws.
                string template = @"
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                // Replace is used rather than string.Format because the template also holds markup
                // extensions in braces such as {Binding ...}, which string.Format would read as
                // malformed format items and throw on. The single {0} inside the x:Array is the
                // only match. The variable now holds the full XAML text rather than just the
                // items.
                strBindingList = template.Replace("{0}", strBindingList);

                // XamlReader.Load reads from a stream here, so the text is encoded as UTF-8 bytes.
                // The using disposes the MemoryStream once parsing has finished.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strBindingList)))
                {
                    // The root element is a DataTemplate, so the cast succeeds whenever parsing
                    // does. A parse error throws instead and skips the rest of the try block,
                    // leaving both templates unset.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                // Runs only after the extended template is built. If loading this dictionary
                // fails, the combo template stays assigned but InlineEditorTemplate does not.
                ResourceDictionary rd = new ResourceDictionary();
                // This relative pack URI names the TalveNix.Common assembly, and so does the
                // converters xmlns in the template. Renaming that assembly breaks both at run
                // time, not at build.
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // Setting Source loads and parses the referenced XAML at this point, so a missing
                // or broken resource throws here into the catch below.
                rd.Source = uri;
                // Looks up the shared template by key. The as cast leaves InlineEditorTemplate
                // null when the entry is not a DataTemplate.
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // Every exception from the steps above lands here and the constructor still
                // returns normally, so the designer gets an editor with whatever templates were
                // assigned before the failure.
                string msg = "An error has occured: " + ex.Message;
                // Adds only one level of inner exception. XAML load failures often wrap the
                // underlying cause, which this puts on a second line of the message.
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                // Shows a modal box on the calling thread, so constructing the editor blocks until
                // the user closes it.
                MessageBox.Show(msg);
            }
        }
    }



    /// <summary>
    /// A plain PropertyValueEditor, so it has no extended template: the combo is the inline editor
    /// itself. Its SelectedItem binding has no converter, so the selected name string is written
    /// straight to Value, and a Value equal to one of the names selects it.
    /// </summary>
    public class FolderRightsEditor : PropertyValueEditor
    {
        /// <summary>
        /// The names are offered in declaration order: Read, Write, Modify, FullControl.
        /// Enum.GetNames sorts by the implicit values 0 to 3.
        /// </summary>
        public enum FolderRights
        {
            Read,
            Write,
            Modify,
            FullControl
        }

        /// <summary>
        /// Builds the single inline template, with the same try/catch reporting as the extended
        /// editors.
        /// </summary>
        public FolderRightsEditor()
        {
            try
            {
                string strBindingList = "";
                string itemRow = "<sys:String>{0}</sys:String>";


                // Yields four names, turned into four sys:String items the same way as in
                // WriteFileOptionsEditor.
                string[] FilterStatus = Enum.GetNames(typeof(FolderRights));
                foreach (string ss in FilterStatus)
                    strBindingList += string.Format(itemRow, ss);

                // Declares no converters namespace, so this template does not depend on the
                // TalveNix.Common assembly. The panel is vertical and holds only the combo.
                string template = @"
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

                // Plain substitution keeps the braces of the Binding markup intact; string.Format
                // would throw on them.
                strBindingList = template.Replace("{0}", strBindingList);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strBindingList)))
                {
                    // This is the only template this editor sets. If parsing fails, the catch
                    // leaves InlineEditorTemplate unset.
                    this.InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                // Same reporting as the other editors: the outer message, then one inner message
                // if present.
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(msg);
            }
        }
    }

    /// <summary>
    /// Same layout as WriteFileOptionsEditor: a combo of FolderADAttribute names in the extended
    /// template, with the shared template inline.
    /// </summary>
    public class FolderADAttributeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The names are shown with their exact casing, for example sAMAccountName and
        /// distinguishedName, and that exact text is what the combo offers for selection.
        /// </summary>
        public enum FolderADAttribute
        {
            sAMAccountName,
            name,
            distinguishedName,
            cn,
            ou
        }

        public FolderADAttributeEditor()
        {
            try
            {
                string strBindingList = "";
                string itemRow = "<sys:String>{0}</sys:String>";

                // Five names in declaration order, since the implicit values run 0 to 4.
                string[] FilterStatus = Enum.GetNames(typeof(FolderADAttribute));
                foreach (string ss in FilterStatus)
                    strBindingList += string.Format(itemRow, ss);

                string template = @"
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                // Plain text substitution of the one {0} placeholder; string.Format would trip
                // over the {Binding ...} braces.
                strBindingList = template.Replace("{0}", strBindingList);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strBindingList)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary rd = new ResourceDictionary();
                // Same assembly-qualified URI as in WriteFileOptionsEditor. A new
                // ResourceDictionary is created for each editor instance.
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rd.Source = uri;
                // Assigned last, after ExtendedEditorTemplate, so a failure in the dictionary load
                // leaves only the combo template in place.
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(msg);
            }
        }
    }

    /// <summary>
    /// Offers High, Normal and Low in that order, following the same two-template pattern as
    /// WriteFileOptionsEditor.
    /// </summary>
    public class MessagePriorityEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The implicit values 0, 1 and 2 make declaration order the list order, so High comes
        /// first, not Normal.
        /// </summary>
        public enum MessagePriority
        {
            High,
            Normal,
            Low,
        }

        public MessagePriorityEditor()
        {
            try
            {
                string strBindingList = "";
                string itemRow = "<sys:String>{0}</sys:String>";


                string[] functions = Enum.GetNames(typeof(MessagePriority));
                foreach (string ss in functions)
                    strBindingList += string.Format(itemRow, ss);

                string template = @"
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                // Substitutes the three priority items into the x:Array; every other part of the
                // template text is left as written.
                strBindingList = template.Replace("{0}", strBindingList);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strBindingList)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary rd = new ResourceDictionary();
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rd.Source = uri;
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(msg);
            }
        }
    }

    /// <summary>
    /// Offers "True" and "False" as text items, not bool values. The edited property receives
    /// whatever the converter makes of the chosen string.
    /// </summary>
    public class TrueFalseEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Supplies only the two names. Enum.GetNames gives True before False because their
        /// implicit values are 0 and 1.
        /// </summary>
        public enum TrueFalse
        {
            True,
            False,
        }

        public TrueFalseEditor()
        {
            try
            {
                string strBindingList = "";
                string itemRow = "<sys:String>{0}</sys:String>";


                string[] functions = Enum.GetNames(typeof(TrueFalse));
                foreach (string ss in functions)
                    strBindingList += string.Format(itemRow, ss);

                string template = @"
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                strBindingList = template.Replace("{0}", strBindingList);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strBindingList)))
                {
                    // A parse failure here is reported by the catch below, and the inline template
                    // is then never looked up.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary rd = new ResourceDictionary();
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rd.Source = uri;
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(msg);
            }
        }
    }

    /// <summary>
    /// A combo of HTTP verb names in upper case, with the shared inline template.
    /// </summary>
    public class HttpMethodListEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Listed in declaration order starting with POST, not alphabetically, because
        /// Enum.GetNames sorts by the implicit values 0 to 6. The offered text is exactly the
        /// upper-case member name, for example PATCH.
        /// </summary>
        public enum HttpMethodList
        {
            POST,
            GET,
            PUT,
            DELETE,
            PATCH,
            HEAD,
            OPTIONS
        }

        public HttpMethodListEditor()
        {
            try
            {
                string strBindingList = "";
                string itemRow = "<sys:String>{0}</sys:String>";


                // Produces seven sys:String items, one per member.
                string[] functions = Enum.GetNames(typeof(HttpMethodList));
                foreach (string ss in functions)
                    strBindingList += string.Format(itemRow, ss);

                string template = @"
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                strBindingList = template.Replace("{0}", strBindingList);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strBindingList)))
                {
                    // The XAML is parsed again for every new editor instance; nothing here caches
                    // the template across instances.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary rd = new ResourceDictionary();
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rd.Source = uri;
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(msg);
            }
        }
    }

    /// <summary>
    /// Unlike the enum-based editors, the list comes from string constants appended one by one, so
    /// the combo shows them in the order of the Format calls below.
    /// </summary>
    public class ProvisioningDeviceBootOptionsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Constants rather than an enum let an entry contain a space, as "Hard Disk" does, which
        /// an enum member name cannot. The combo offers these literal texts.
        /// </summary>
        public class ProvisioningDeviceBootOptions
        {
            public const string Vdisk = "Vdisk";
            public const string HardDisk = "Hard Disk";
            public const string Floppy = "Floppy";
        }


        /// <summary>
        /// Same steps as the enum-based editors, except that the items come from the constants.
        /// </summary>
        public ProvisioningDeviceBootOptionsEditor()
        {
            try
            {
                string strBindingList = "";
                string itemRow = "<sys:String>{0}</sys:String>";



                // Three items in fixed order: Vdisk, Hard Disk, Floppy. Adding a constant to the
                // nested class does not add it to the combo; it needs its own line here.
                strBindingList += string.Format(itemRow, ProvisioningDeviceBootOptions.Vdisk);
                strBindingList += string.Format(itemRow, ProvisioningDeviceBootOptions.HardDisk);
                strBindingList += string.Format(itemRow, ProvisioningDeviceBootOptions.Floppy);


                string template = @"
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                // Uses Replace for the same reason as the other editors: the template's own braces
                // rule out string.Format.
                strBindingList = template.Replace("{0}", strBindingList);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strBindingList)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary rd = new ResourceDictionary();
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rd.Source = uri;
                // The key lookup only succeeds if the shared dictionary defines
                // EditableTextboxWithDialogTemplate as a DataTemplate; otherwise the inline
                // template is null.
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(msg);
            }
        }
    }

    /// <summary>
    /// A combo of the access mode texts from the nested constants, using the same two-template
    /// pattern as the other extended editors.
    /// </summary>
    public class ProvisioningAccessModeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Each constant is the full display text, including its trailing " - n" suffix, and that
        /// whole string is what the combo offers for selection.
        /// </summary>
        public class ProvisioningAccessMode
        {
            public const string PrivateImage = "Private image - 0";
            public const string StandardImageServerDisk = "Standard image - Server Disk - 1";
            public const string StandardImageServerDiskEncrypted = "Standard image - Server Disk Encrypted - 2";
            public const string StandardImageRam = "Standard image - RAM - 3";
            public const string StandardImageHardDisk = "Standard image - Hard Disk - 4";
            public const string StandardImageHardDiskEncrypted = "Standard image - Hard Disk Encrypted - 5";
            public const string RamDisk = "RAM Disk - 6";
            public const string DifferenceDisk = "Difference Disk - 7";
        }


        public ProvisioningAccessModeEditor()
        {
            try
            {
                string strBindingList = "";
                string itemRow = "<sys:String>{0}</sys:String>";



                // Items are appended in declaration order, from PrivateImage through
                // DifferenceDisk, giving eight entries. The strings contain only letters, digits,
                // spaces and dashes, so they embed in the XAML without escaping.
                strBindingList += string.Format(itemRow, ProvisioningAccessMode.PrivateImage);
                strBindingList += string.Format(itemRow, ProvisioningAccessMode.StandardImageServerDisk);
                strBindingList += string.Format(itemRow, ProvisioningAccessMode.StandardImageServerDiskEncrypted);
                strBindingList += string.Format(itemRow, ProvisioningAccessMode.StandardImageRam);
                strBindingList += string.Format(itemRow, ProvisioningAccessMode.StandardImageHardDisk);
                strBindingList += string.Format(itemRow, ProvisioningAccessMode.StandardImageHardDiskEncrypted);
                strBindingList += string.Format(itemRow, ProvisioningAccessMode.RamDisk);
                strBindingList += string.Format(itemRow, ProvisioningAccessMode.DifferenceDisk);


                string template = @"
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                strBindingList = template.Replace("{0}", strBindingList);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strBindingList)))
                {
                    // The converters namespace in this template ties parsing to the
                    // TalveNix.Common assembly, as it does in the other extended editors.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary rd = new ResourceDictionary();
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rd.Source = uri;
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(msg);
            }
        }
    }
    
    /// <summary>
    /// A combo of operation names built from string constants. The list holds exactly the values
    /// passed to the Format calls below, in that order.
    /// </summary>
    public class ProvisioningSetOperationsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// These names contain no spaces, so each constant's text equals its identifier, for
        /// example ServerBiosBootstrap.
        /// </summary>
        public class ProvisioningSetOperations
        {
            public const string AuthGroup = "AuthGroup";
            public const string Collection = "Collection";
            public const string Device = "Device";
            public const string Disk = "Disk";
            public const string DiskLocator = "DiskLocator";
            public const string Farm = "Farm";
            public const string FarmView = "FarmView";
            public const string Server = "Server";
            public const string ServerBiosBootstrap = "ServerBiosBootstrap";
            public const string ServerBootstrap = "ServerBootstrap";
            public const string ServerStore = "ServerStore";
            public const string Site = "Site";
            public const string SiteView = "SiteView";
            public const string Store = "Store";
        }


        public ProvisioningSetOperationsEditor()
        {
            try
            {
                string strBindingList = "";
                string itemRow = "<sys:String>{0}</sys:String>";



                // Each line adds one item; the combo contains only the constants named in these
                // calls.
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.AuthGroup);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.Collection);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.Device);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.Disk);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.Farm);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.FarmView);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.Server);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.ServerBiosBootstrap);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.ServerBootstrap);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.ServerStore);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.Site);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.SiteView);
                strBindingList += string.Format(itemRow, ProvisioningSetOperations.Store);



                string template = @"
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                // Splices the accumulated items into the single {0} placeholder, leaving the
                // template's Binding braces untouched.
                strBindingList = template.Replace("{0}", strBindingList);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strBindingList)))
                {
                    // Parsing must succeed before the dictionary lookup runs, since an exception
                    // here jumps straight to the catch.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary rd = new ResourceDictionary();
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rd.Source = uri;
                // As in every extended editor here, the inline template is looked up last, so a
                // missing key or failed dictionary load affects only InlineEditorTemplate.
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                // The failure is reported and swallowed, so no exception reaches the code that
                // creates the editor.
                MessageBox.Show(msg);
            }
        }
    }
}
