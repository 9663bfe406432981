/*
 * Shows one trackdata log as a control that can be expanded. Assigning TocData wraps the TOCData
 * in a ViewModel whose Display starts as the TOC header, and that ViewModel becomes the
 * DataContext the XAML binds to. TOCData holds the header, footer and display text plus a list of
 * Sequence items, and each Sequence can hold child Sequences in Elements, so the log forms a tree.
 * All models derive from ViewModelBase, so each property setter raises PropertyChanged with the
 * property's name. The computed properties TagColor, IsVisible and Sequence.Display raise no event
 * of their own.
 */
using De.TorstenMandelkow.MetroChart;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace RALVIDOR.Flowster.Administrator.UserControls
{
    /// <summary>
    /// Interaktionslogik für TrackdataExpander.xaml
    /// </summary>
    public partial class TrackdataExpander : UserControl
    {
        /// <summary>
        /// TOCData for UserControl
        /// </summary>
        private TOCData tocData;

        /// <summary>
        /// Public entry for the control's content. The setter replaces the whole DataContext, so
        /// bindings see a fresh ViewModel on every assignment rather than a changed one.
        /// </summary>
        public TOCData TocData
        {
            get { return tocData; }
            set {
                tocData = value;
                // The value must not be null, because its Header is read here. The header text
                // seeds Display, which in turn decides TagColor.
                this.DataContext = new ViewModel(tocData) { Display = tocData.Header };
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TrackdataExpander()
        {
            // InitializeComponent builds the XAML tree. Until TocData is assigned, the DataContext
            // is inherited from the parent element.
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Theming runs on Loaded, once the control is in the visual tree, rather than in the
            // constructor.
            Classes.AdministratorThemeManager.ApplyTheme(this);
        }

        #region Models
        /// <summary>
        /// Base for Notify Interactions
        /// </summary>
        public class ViewModelBase : INotifyPropertyChanged
        {
            /// <summary>
            /// Triggers on property value changes
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Property value changes
            /// </summary>
            /// <param name="propertyName">Name of the changed property</param>
            protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                // Copying the delegate to a local first means a handler removed between the null
                // test and the call cannot leave a null delegate to invoke.
                var handler = this.PropertyChanged;

                if (handler != null)
                {
                    // Callers in this file pass the property name explicitly. When it is omitted,
                    // CallerMemberName supplies the calling member's name.
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// ViewModel class 
        /// </summary>
        public class ViewModel : ViewModelBase
        {
            #region Fields
            /// <summary>
            ///Table of Contents
            /// </summary>
            TOCData tocData;
            /// <summary>
            /// Row Displayed text
            /// </summary>
            private string display;
            #endregion Fields
            #region Property
            /// <summary>
            /// Display String
            /// </summary>
            public string Display
            {
                get { return display; }
                set
                {
                    display = value;
                    OnPropertyChanged("Display");
                }
            }

            /// <summary>
            /// Color of Flowcharts
            /// </summary>
            public Brush TagColor
            {
                // Computed on every read, with new brushes each time. It has no backing field and
                // raises no change event, so a later Display change reaches bindings only when
                // they re-read it.
                get
                {
                    Brush brushDefault = new SolidColorBrush(Color.FromRgb(163, 213, 238));

                    Brush brushFlowchart = new SolidColorBrush(Color.FromRgb(234, 187, 106));

                    // Case-insensitive substring match via ToLower: "Main FlowChart" becomes "main
                    // flowchart" and gets the flowchart brush, while "Report" gets the default.
                    // Display must be non-null here, since ToLower is called on it.
                    if (display.ToLower().Contains("flowchart"))
                        return brushFlowchart;

                    return brushDefault;
                }

            }
            #endregion Property
            #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="toc"></param>
            public ViewModel(TOCData toc)
            {
                // Stores the TOC without raising PropertyChanged, since no handler can be attached
                // while the object is still being constructed.
                tocData = toc;
            }

            /// <summary>
            /// TOC Data
            /// </summary>
            public TOCData TocData
            {
                get { return tocData; }
                set
                {
                    tocData = value;
                    OnPropertyChanged("TocData");
                }
            }
            #endregion Constructor
        }
        #endregion Models
        /// <summary>
        /// Sequence Item
        /// </summary>
        public class Sequence:ViewModelBase
        {
            #region Properties
            /// <summary>
            /// Sequence type
            /// </summary>
            public enum SeqType { Header, Activity, Sequence, Footer, };

            /// <summary>
            /// Element Coll
            /// </summary>
            private ObservableCollection<Sequence> elements;

            /// <summary>
            /// Display Name
            /// </summary>
            private string name;

            /// <summary>
            /// Date and Time for visualisation
            /// </summary>
            private string displayDate;
            /// <summary>
            /// End date plus start and end times, kept as display strings rather than parsed
            /// values. Together with displayDate they feed Display and IsVisible.
            /// </summary>
            private string displayEndDate;
            private string displayTimestamp;
            private string displayEndTimestamp;

            /// <summary>
            /// Status and Error Msg
            /// </summary>
            private string status;
            private string msg;

            /// <summary>
            /// FlowcharType
            /// </summary>
            private string diagramType;

            /// <summary>
            /// Name of Row
            /// </summary>
            public string Name
            {
                // Name is the first part of the composed Display text. Display itself raises no
                // notification when Name changes.
                get { return name; }
                set 
                { 
                    name = value;
                    OnPropertyChanged("Name");
                }
            }

            /// <summary>
            /// Typ of Flowchart
            /// </summary>
            public string DiagramType
            {
                get{return diagramType;}
                set
                {
                    diagramType = value;
                    OnPropertyChanged("DiagramType");
                }
            }

            /// <summary>
            /// Show the Date and Time
            /// </summary>
            public Visibility IsVisible
            {
                get
                {
                    // Both start parts must be present. If either the start date or the start time
                    // is null, the date area is Hidden, which keeps its layout space unlike
                    // Collapsed. An empty string still counts as present. The DisplayDate and
                    // DisplayTimestamp setters do not notify IsVisible.
                    if ((displayDate == null) || (displayTimestamp == null))
                        return Visibility.Hidden;

                    return Visibility.Visible;
                }
            }

            /// <summary>
            /// Datum des Ausführungzeitraums
            /// </summary>
            public string DisplayDate
            {
                get { return displayDate; }
                set
                {
                    displayDate = value;
                    OnPropertyChanged("DisplayDate");
                }
            }

            /// <summary>
            /// Datum des Ausführungzeitraums
            /// </summary>
            public string DisplayEndDate
            {
                get { return displayEndDate; }
                set
                {
                    displayEndDate = value;
                    OnPropertyChanged("DisplayEndDate");
                }
            }
            /// <summary>
            /// Endzeitpunkt
            /// </summary>
            public string DisplayEndTimestamp
            {
                get { return displayEndTimestamp; }
                set
                {
                    displayEndTimestamp = value;
                    OnPropertyChanged("DisplayEndTimestamp");
                }
            }
            
            /// <summary>
            /// Startzeitpunkt
            /// </summary>
            public string DisplayTimestamp
            {
                get { return displayTimestamp; }
                set
                {
                    displayTimestamp = value;
                    OnPropertyChanged("DisplayTimestamp");
                }
            }
            public string Display
            {
                // Null parts become empty strings in concatenation and the separators are always
                // added. So a Sequence with only Name "Load" yields "Load" followed by spaces and
                // a lone dash.
                get { return name + " " + DisplayDate + " " + DisplayTimestamp + " - " + displayEndDate + " " + displayEndTimestamp;}
            }
            /// <summary>
            /// Status of activity
            /// </summary>
            public string Status
            {
                get { return status; }
                set
                {
                    status = value;
                    OnPropertyChanged("Status");
                }
            }
            /// <summary>
            /// Error Message
            /// </summary>
            public string Msg
            {
                get { return msg; }
                set
                {
                    msg = value;
                    OnPropertyChanged("Msg");
                }
            }
            /// <summary>
            /// Elements of Sequence
            /// </summary>
            public ObservableCollection<Sequence> Elements
            {
                // Child rows of this Sequence. Replacing the collection raises Elements, while
                // adds and removes are reported by the ObservableCollection itself.
                get { return elements; }
                set
                {
                    elements = value;
                    OnPropertyChanged("Elements");
                }
            }
            #endregion Properties


        }

        /// <summary>
        /// Content of trackdata log file
        /// </summary>
        public class TOCData : ViewModelBase
        {
            /// <summary>
            /// Coll of Sequences
            /// </summary>
            private ObservableCollection<Sequence> chapters;
            /// <summary>
            /// Display Text
            /// </summary>
            private string display;
            /// <summary>
            /// Metadata
            /// </summary>
            private string header;
            /// <summary>
            /// Metadata
            /// </summary>
            private string footer;
            /// <summary>
            /// Metadata access
            /// </summary>
            public string Header{
                // Header is what TrackdataExpander copies into ViewModel.Display when TocData is
                // set. Changing it afterwards does not update that copy.
                get { return header; }
                set
                {
                    header = value;
                    OnPropertyChanged("Header");
                }
            }
            /// <summary>
            /// Metadata access
            /// </summary>
            public string Footer
            {
                get { return footer; }
                set
                {
                    footer = value;
                    OnPropertyChanged("Footer");
                }
            }

            /// <summary>
            /// Display access
            /// </summary>
            public string Display { get { return display; } 
                                    // This Display belongs to TOCData and is separate from
                                    // ViewModel.Display, which the control seeds from Header
                                    // instead.
                                    set
                                    {
                                        display = value;
                                        OnPropertyChanged("Display"); 
                                    }}
            /// <summary>
            /// Control access
            /// </summary>
            public ObservableCollection<Sequence> Sequences {   get { return chapters; } 
                                                                set 
                                                                {
                                                                    // The backing field is named chapters, but
                                                                    // notification uses the public name Sequences so
                                                                    // bindings to that path refresh.
                                                                    chapters = value;
                                                                    OnPropertyChanged("Sequences"); 
                                                                } 
            }
        }
    }

}
