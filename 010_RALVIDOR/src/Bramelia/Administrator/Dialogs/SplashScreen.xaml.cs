using System;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class SplashScreen : Window
    {
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string),
            typeof(SplashScreen), new UIPropertyMetadata(null));
         

        public SplashScreen()
        {
            // Message is set before InitializeComponent, so the initial text is already in place
            // when the bindings attach.
            Message = "Loading ...";
            InitializeComponent();
            // Making the window its own DataContext lets the XAML bindings to Message resolve
            // against this instance.
            DataContext = this;

            lblCopyright.Content = "Copyright © 2013-" + DateTime.Now.Year + " flowster.example";
        }

        public void SetMessage(string content)
        {
            Message = content;
            DispatcherHelper.DoEvents();
        }
    }
}
