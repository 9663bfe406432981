/*
 * Provides an inline drop-down of time zone names for a designer property, built from the
 * TimeZoneIndexGuiUnattended enum. The constructor writes every enum name into a string array
 * resource of a XAML DataTemplate, parses it, and assigns it to InlineEditorTemplate. The ComboBox
 * binds the selected name two-way to Value without a converter, so the property holds the name
 * string and this editor never writes the numeric values. Parse errors are shown in a message box.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class TimeZonePickerEditor : PropertyValueEditor
    {
        /// <summary>
        /// The values are spaced with gaps, and two names share one value: SA_Pacific and
        /// Pacific_SA are both 45. Parsing either name gives the same number, and converting 45
        /// back to a name can yield only one of them.
        /// </summary>
        public enum TimeZoneIndexGuiUnattended
        {
            /// <summary>
            /// The names double as display text, so underscores appear as written, for example
            /// Mountain_US_and_Canada.
            /// </summary>
            Samoa = 1,
            Hawaii = 2,
            Alaskan = 3,
            Pacific = 4,
            Mountain_US_and_Canada = 10,
            US_Mountain_Arizona = 15,
            Central_US_and_Canada = 20,
            Canada_Central = 25,
            Mexico = 30,
            Central_America = 33,
            Eastern_US_and_Canada = 35,
            US_Eastern_Indiana_East = 40,
            SA_Pacific = 45,
            Atlantic_Canada = 50,
            SA_Western = 55,
            Pacific_SA = 45,
            Newfoundland = 60,
            E_South_America = 65,
            SA_Eastern = 70,
            Greenland = 73,
            Mid_Atlantic = 75,
            Azores = 80,
            Cape_Verde_Islands = 83,
            GMT_Greenwich_Mean_Time = 85,
            GMT_Greenwich = 90,
            Central_Europe = 95,
            Central_European = 100,
            Romance = 105,
            W_Europe = 110,
            W_Central_Africa = 113,
            E_Europe = 115,
            Egypt = 120,
            FLE_Helsinki_Riga_Tallinn = 125,
            GTB_Athens_Istanbul_Minsk = 130,
            Israel_Jerusalem = 135,
            S_Africa_Harare_Pretoria = 140,
            Russian = 145,
            Arab = 150,
            E_Africa = 155,
            Iran = 160,
            Arabian = 165,
            Caucasus = 170,
            Afghanistan = 175,
            Russia_Ekaterinburg = 180,
            W_Asia = 185,
            India = 190,
            Nepal = 193,
            Central_Asia = 195,
            Sri_Lanka = 200,
            N_Central_Asia = 201,
            Myanmar_Rangoon = 203,
            SE_Asia = 205,
            N_Asia = 207,
            China = 210,
            Singapore = 215,
            Taipei = 220,
            W_Australia = 225,
            N_Asia_East = 227,
            Korea_Seoul = 230,
            Tokyo = 235,
            Sakha_Yakutsk = 240,
            AUS_Central_Darwin = 245,
            Central_Australia = 250,
            AUS_Eastern = 255,
            E_Australia = 260,
            Tasmania = 265,
            Vladivostok = 270,
            W_Pacific = 275,
            Central_Pacific = 280,
            Fiji = 285,
            New_Zealand = 290,
            Tonga = 300,

        }

        public TimeZonePickerEditor()
        {
            try
            {
                string xmltemplate = "";
                string tmpString = "<sys:String>{0}</sys:String>";

                // GetNames sorts by value rather than by declaration order. Pacific_SA (45) is
                // declared after SA_Western (55), yet it is listed before Atlantic_Canada (50).
                // Both names at 45 are included, so the list has one entry per declared name.
                foreach (string eValue in Enum.GetNames(typeof(TimeZoneIndexGuiUnattended)))
                {
                    xmltemplate += string.Format(tmpString, eValue);
                }

                string xaml =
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
                </DataTemplate>";
                // Replace is used rather than string.Format, so the binding braces in the template
                // stay as written.
                xaml = xaml.Replace("{0}", xmltemplate);

                using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    // Parsing happens once per editor instance, and the enum fixes the list at
                    // compile time.
                    InlineEditorTemplate = XamlReader.Load(s) as DataTemplate;
                }

            }
            catch (Exception ex)
            {
                string caption = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    caption += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(caption);
            }
        }
    }
}
