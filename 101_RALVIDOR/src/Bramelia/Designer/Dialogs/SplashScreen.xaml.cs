using RALVIDOR.Flowster.Designer.Classes;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen
    {
        public SplashScreen()
        {
            // Message is set before InitializeComponent, so the initial text is already in place
            // when the XAML loads, even though the metadata default is null.
            Message = "Loading ...";
            InitializeComponent();
            DataContext = this;
            lblCopyright.Content = "Copyright © 2013-" + DateTime.Now.Year.ToString() +" vendor.example";
        }

        #region public property accessors
        /// <summary>
        /// This property is used to replace the text in display.
        /// </summary>
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        #endregion

        #region DependencyProperty declarations
        /// <summary>
        /// DependencyProperty for Message.
        /// </summary>
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message",
            typeof(string),
            typeof(SplashScreen),
            new UIPropertyMetadata(null));

        #endregion

        public void SetMessage(string content)
        {
            // Message is a dependency property, so setting it updates bound elements;
            // DispatcherHelper.DoEvents is then called before returning.
            Message = content;
            DispatcherHelper.DoEvents();
        }
    }
}
