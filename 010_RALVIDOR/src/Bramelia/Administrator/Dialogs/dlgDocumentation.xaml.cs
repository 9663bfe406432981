/*
 * Shows the product documentation in two tabs: an embedded web browser for the online pages, and
 * hyperlinks to PDF files stored on disk. Window_Loaded applies the theme and translations, opens
 * the online start page, and points nine hyperlinks at PDFs in a Documentation folder. The
 * Navigating and LoadCompleted handlers hide the browser behind a loading indicator while each
 * page loads. After each navigation, script error dialogs are silenced by setting a property on
 * the browser's underlying COM object through reflection. Clicking a PDF hyperlink hands its URI
 * to the operating system shell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Navigation;
using MahApps.Metro.Controls;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgDocumentation.xaml
    /// </summary>
    public partial class dlgDocumentation : MetroWindow
    {
        public dlgDocumentation()
        {
            InitializeComponent();

            // Navigating fires when each navigation starts, including back and forward, and
            // LoadCompleted fires when the document has finished loading, so together they bracket
            // the loading indicator.
            webBrowserDocOnline.Navigating += new NavigatingCancelEventHandler(browser_Navigating);
            webBrowserDocOnline.LoadCompleted += new LoadCompletedEventHandler(browser_Navigated);

        }

        /// <summary>
        /// Each caption is looked up in LMC.Phrase by its English text; Window_Loaded calls this
        /// after the theme is applied.
        /// </summary>
        public void TranslateDialog()
        {
            this.Title = LMC.Phrase["Documentation"];
            this.tabItemOnline.Header = LMC.Phrase["Online"];
            this.tabItemPDF.Header = LMC.Phrase["PDF"];
            this.lblOnlineDoc.Content = LMC.Phrase["Online Documentation"];
        }

        /// <summary>
        /// The WPF control has no setting to suppress script errors, so this reads its private
        /// _axIWebBrowser2 field by reflection and sets Silent on that COM object. If the field is
        /// not found, the method returns and leaves the browser unchanged.
        /// </summary>
        public void HideScriptErrors(System.Windows.Controls.WebBrowser wb, bool hide)
        {
            var fiComWebBrowser = typeof(System.Windows.Controls.WebBrowser).GetField("_axIWebBrowser2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (fiComWebBrowser == null)
                return;
            var objComWebBrowser = fiComWebBrowser.GetValue(wb);
            // The COM object exists only once the control is loaded; until then the same call is
            // registered on the control's Loaded event and retried there.
            if (objComWebBrowser == null)
            {
                wb.Loaded += (o, s) => HideScriptErrors(wb, hide); //In case we are to early
                return;
            }
            // InvokeMember with SetProperty performs a late-bound property set, so no interop type
            // for the browser interface is needed.
            objComWebBrowser.GetType().InvokeMember("Silent", System.Reflection.BindingFlags.SetProperty, null, objComWebBrowser, new object[] { hide });
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            TranslateDialog();
            var pathDir = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
      
            // Its Parent is used below, so the PDFs are looked up in a Documentation folder that
            // sits next to the assembly's folder, for example C:\App\Documentation when the
            // assembly is in C:\App\bin.
            DirectoryInfo parentDir = new DirectoryInfo(new DirectoryInfo(pathDir).FullName);

            // This runs after every completed navigation, so each page reached, including the
            // first one, has script errors hidden.
            webBrowserDocOnline.Navigated += (a, b) => { HideScriptErrors(webBrowserDocOnline, true); };
            webBrowserDocOnline.Navigate(new Uri("https://docs.example/wiki/display/DOC/4.1.+Administrator", UriKind.RelativeOrAbsolute));

            string path1 = System.IO.Path.Combine(parentDir.Parent.FullName, @"Documentation", "Flowster Installation.pdf");
            string path2 = System.IO.Path.Combine(parentDir.Parent.FullName, @"Documentation", "Flowster Portal.pdf");
            string path3 = System.IO.Path.Combine(parentDir.Parent.FullName, @"Documentation", "Flowster Administrator.pdf");
            string path4 = System.IO.Path.Combine(parentDir.Parent.FullName, @"Documentation", "Flowster Activity Library.pdf");
            string path5 = System.IO.Path.Combine(parentDir.Parent.FullName, @"Documentation", "Flowster Activity Library - System.pdf");
            string path6 = System.IO.Path.Combine(parentDir.Parent.FullName, @"Documentation", "Flowster Designer.pdf");
            string path7 = System.IO.Path.Combine(parentDir.Parent.FullName, @"Documentation", "Designer - Quick Workflow Guide (VMware).pdf");
            string path8 = System.IO.Path.Combine(parentDir.Parent.FullName, @"Documentation", "Designer - Quick Workflow Guide (Citrix).pdf");
            string path9 = System.IO.Path.Combine(parentDir.Parent.FullName, @"Documentation", "Flowster Client Apps.pdf");

            this.pdf1.NavigateUri = new Uri("file:///" + path1);
            this.pdf2.NavigateUri = new Uri("file:///" + path2);
            this.pdf3.NavigateUri = new Uri("file:///" + path3);
            this.pdf4.NavigateUri = new Uri("file:///" + path4);
            this.pdf5.NavigateUri = new Uri("file:///" + path5);
            this.pdf6.NavigateUri = new Uri("file:///" + path6);
            this.pdf7.NavigateUri = new Uri("file:///" + path7);
            this.pdf8.NavigateUri = new Uri("file:///" + path8);
            this.pdf9.NavigateUri = new Uri("file:///" + path9);

        }

        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnForward_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnBackward_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Goes back to the same start page that Window_Loaded opens.
        /// </summary>
        private void btnHomeOnline_Click(object sender, RoutedEventArgs e)
        {
            webBrowserDocOnline.Navigate(new Uri("https://docs.example/wiki/display/DOC/4.1.+Administrator", UriKind.RelativeOrAbsolute));
        }

        private void btnForwardOnline_Click(object sender, RoutedEventArgs e)
        {
            // The CanGoForward and CanGoBack checks stop GoForward and GoBack from being called
            // when there is no history entry in that direction.
            if (webBrowserDocOnline.CanGoForward)
                webBrowserDocOnline.GoForward();
        }

        private void btnBackwardOnline_Click(object sender, RoutedEventArgs e)
        {
            if (webBrowserDocOnline.CanGoBack)
                webBrowserDocOnline.GoBack();
        }

        private void browser_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            // These steps are undone by browser_Navigated, which is wired to LoadCompleted in the
            // constructor.
            this.uiLoading.IsActive = true;
            this.webBrowserDocOnline.Visibility = Visibility.Hidden;
            this.webBrowserDocOnline.Opacity = -1;
        }

        private void browser_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            this.uiLoading.IsActive = false;
            this.webBrowserDocOnline.Visibility = Visibility.Visible;
            this.webBrowserDocOnline.Opacity = 1;
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // The shell opens the URI with its registered application, for example the default PDF
            // viewer for the file links. Setting Handled stops the hyperlink from doing its own
            // navigation.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
