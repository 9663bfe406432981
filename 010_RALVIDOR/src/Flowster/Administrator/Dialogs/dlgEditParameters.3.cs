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
         /// SSH certificate and keyboard-interactive state of this dialog, read and set through
         /// this. by the SSH data-source handlers.
         /// </summary>
         private string SSHCertificateContent = "";
        private bool _hasCertificate = false;
        private bool _hasCertificate1 = false;
        private bool _hasCertificate2 = false;
        private bool _hasCertificate3 = false;
        private bool isTxtKeyboardInteractive = false;
        private bool isCBKeyboardInteractive = false;
        // ListViewScrollViewer_PreviewMouseWheel is built from its fuller piece, dlgEditParameters.11.xaml.cs.
    }
}
