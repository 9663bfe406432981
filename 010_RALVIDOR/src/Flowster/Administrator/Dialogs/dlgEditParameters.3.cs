using System.Activities;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALVIDOR.Flowster;
using System.Net.Sockets;
using System.Security.Cryptography;
using MahApps.Metro.Controls;
using System.ServiceModel.Channels;
using Microsoft.VisualBasic;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Exchange.WebServices.Data;
using RALVIDOR.Flowster.Administrator.Dialogs;

namespace RALVIDOR.Flowster.Administrator.Dialogs{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow,INotifyPropertyChanged
    {
         /// <summary>
         /// These flags are static, so every instance of this dialog shares them and they keep
         /// their values after a window closes.
         /// </summary>
         private static string SSHCertificateContent = "";
        private static bool _hasCertificate = false;
        private static bool _hasCertificate1 = false;
        private static bool _hasCertificate2 = false;
        private static bool _hasCertificate3 = false;
        private static bool isTxtKeyboardInteractive = false;
        private static bool isCBKeyboardInteractive = false;
        // ListViewScrollViewer_PreviewMouseWheel is built from its fuller piece, dlgEditParameters.11.xaml.cs.
    }
}
