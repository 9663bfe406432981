/*
 * Help windows that each show localized example snippets (regular expressions, visibility
 * expressions, SSH, WMI, SQL and PowerShell) and let the user copy an example to the clipboard.
 * Every window is a partial class whose constructor calls InitializeComponent first, so the named
 * controls exist, and then fills the Title and label text through LMC lookups by key. Each window
 * applies the administrator theme in its Loaded handler, and a separate handler closes it. Most
 * copy handlers read the clicked button's Name, copy the matching text box, and then show the same
 * localized confirmation; the PowerShell window instead copies a script built in code.
 */
using System;
using System.Windows;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.HelpWindows
{
    /// <summary>
    /// Interaction logic for hlpRegex.xaml
    /// </summary>
    public partial class hlpRegex
    {        
        /// <summary>
        /// Builds the regex help window: the five example patterns go into txtEx1 to txtEx5, and
        /// each one's localized description goes into the matching lblDescription1 to
        /// lblDescription5.
        /// </summary>
        public hlpRegex()
        {
            InitializeComponent();
            string strInfo = "";
            // LMC.Word takes a key plus a TranslateTypes option; UpperFirstLetters is used for
            // every lookup in this file.
            Title = LMC.Word["regular_expressions_example", LMC.TranslateTypes.UpperFirstLetters];
            strInfo = strInfo + "[a-z]a\t\t-\t " + LMC.Word["MGHLP1", LMC.TranslateTypes.UpperFirstLetters] + "" + Environment.NewLine;
            strInfo = strInfo + @"cat|dog|bird" + "\t" + "-\t" + LMC.Word["MGHLP2", LMC.TranslateTypes.UpperFirstLetters] + "" + Environment.NewLine;
            strInfo = strInfo + "th.*s\t\t-\t ," + LMC.Word["MGHLP3", LMC.TranslateTypes.UpperFirstLetters] + "" + Environment.NewLine +
                      "\t\t-\t " + LMC.Word["MGHLP4", LMC.TranslateTypes.UpperFirstLetters] + "" + Environment.NewLine;
            strInfo = strInfo + @".*abc*.txt" + "\t\t-\t " + LMC.Word["MGHLP5", LMC.TranslateTypes.UpperFirstLetters] + "" + Environment.NewLine +
                      "\t\t-\t" + LMC.Word["extension", LMC.TranslateTypes.UpperFirstLetters] + Environment.NewLine;
            strInfo = strInfo + "[0-9].[0-2]\t-\t" + LMC.Word["MGHLP6", LMC.TranslateTypes.UpperFirstLetters] + "," + Environment.NewLine +
                      "\t\t-\t" + LMC.Word["MGHLP7", LMC.TranslateTypes.UpperFirstLetters] + "" + Environment.NewLine +
                      "\t\t-\t " + LMC.Word["set", LMC.TranslateTypes.UpperFirstLetters] + Environment.NewLine;
            // The patterns are literals rather than localized text, so the copied pattern is the
            // same in every language; only the descriptions change.
            txtEx1.Text = "[a-z]a";
            txtEx2.Text = "cat|dog|bird";
            txtEx3.Text = "th.*s";
            txtEx4.Text = ".*abc*.txt";
            txtEx5.Text = "[0-9].[0-2]";

            // Description keys follow the box order, so MGHLP7 describes txtEx1 and MGHLP11
            // describes txtEx5; changing an example means changing its key at the same position.
            lblDescription1.Text =  LMC.Word["MGHLP7", LMC.TranslateTypes.UpperFirstLetters];
            lblDescription2.Text = LMC.Word["MGHLP8", LMC.TranslateTypes.UpperFirstLetters];
            lblDescription3.Text = LMC.Word["MGHLP9", LMC.TranslateTypes.UpperFirstLetters];
            lblDescription4.Text =LMC.Word["MGHLP10", LMC.TranslateTypes.UpperFirstLetters];
            lblDescription5.Text = LMC.Word["MGHLP11", LMC.TranslateTypes.UpperFirstLetters];

        }

        /// <summary>
        /// One click handler serves the five copy buttons. The sender must be a Button, because the
        /// cast throws otherwise. The Names are distinct, so at most one branch copies; the
        /// confirmation below runs whether or not a name matched.
        /// </summary>
        private void CopyButton(object sender, RoutedEventArgs e)
        {
            var bt = (System.Windows.Controls.Button) sender;
                if (bt.Name == "btnEx1")
                {
                    Clipboard.SetText(txtEx1.Text);
                }
                if (bt.Name == "btnEx2")
                {
                    Clipboard.SetText(txtEx2.Text);
                }
                if (bt.Name == "btnEx3")
                {
                    Clipboard.SetText(txtEx3.Text);
                }
                if (bt.Name == "btnEx4")
                {
                    Clipboard.SetText(txtEx4.Text);
                }
                if (bt.Name == "btnEx5")
                {
                    Clipboard.SetText(txtEx5.Text);
                }
            
            // MG125 is the shared copy confirmation, shown with the fixed caption "Info" in every
            // window here.
            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");
        }

        private void okButton(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Theming runs when the window raises Loaded, not in the constructor, and the window
        /// passes itself to AdministratorThemeManager.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

        }
    }

    /// <summary>
    /// Interaction logic for hlpNCalc.xaml
    /// </summary>
    public partial class hlpNCalc
    {
        /// <summary>
        /// Unlike the other windows, the title is looked up with LMC.Phrase by an English phrase
        /// rather than with a Word key.
        /// </summary>
        public hlpNCalc()
        {
            InitializeComponent();
            Title = LMC.Phrase["Visibility expressions example"];
            lblEx1.Text = LMC.Word["MGHLPNCALC", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Copies txtEx only when the sender is named btnEx; CopyHandler2 and CopyHandler3 follow
        /// the same pattern for btnEx2 and btnEx3, each checking a single name.
        /// </summary>
        private void CopyHandler(object sender, RoutedEventArgs e)
        {
            var bt = (System.Windows.Controls.Button)sender;
            if (bt.Name == "btnEx")
            {Clipboard.SetText(txtEx.Text);}
            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");

        }

        private void btn_ok(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

        }

        /// <summary>
        /// If this handler is raised by a button not named btnEx2, nothing is copied but the
        /// confirmation still appears.
        /// </summary>
        private void CopyHandler2(object sender, RoutedEventArgs e)
        {
            var bt = (System.Windows.Controls.Button)sender;
            if (bt.Name == "btnEx2")
            { Clipboard.SetText(txtEx2.Text); }
            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");
        }

        private void CopyHandler3(object sender, RoutedEventArgs e)
        {
            var bt = (System.Windows.Controls.Button)sender;
            if (bt.Name == "btnEx3")
            { Clipboard.SetText(txtEx3.Text); }
            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");
        }
    }

    /// <summary>
    /// Interaction logic for hlpSSHCombo.xaml
    /// </summary>
    public partial class hlpSSHCombo
    {
        
        /// <summary>
        /// Only the title and the descriptive txtContent are set here; txtEx, the text that gets
        /// copied, is not assigned in this code.
        /// </summary>
        public hlpSSHCombo()
        {
            InitializeComponent();
            Title = LMC.Word["ssh_command_example", LMC.TranslateTypes.UpperFirstLetters];
            txtContent.Text = LMC.Word["ssh_text_example", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Same single-button copy pattern as the other windows, tied to btnEx and txtEx.
        /// </summary>
        private void CopyHandler(object sender, RoutedEventArgs e)
        {
            var bt = (System.Windows.Controls.Button)sender;
            if (bt.Name == "btnEx")
            { Clipboard.SetText(txtEx.Text); }
            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");
        }

        private void btn_ok(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

        }
    }

    /// <summary>
    /// Interaction logic for hlpSSH.xaml
    /// </summary>
    public partial class hlpSSH
    {
        public hlpSSH()
        {
            InitializeComponent();
            Title = LMC.Word["ssh_command_example", LMC.TranslateTypes.UpperFirstLetters];
            // String.Format passes Environment.NewLine as argument {0}, so the localized MGHLP16
            // text can place line breaks wherever it has {0}.
            lblEx1.Text = String.Format(LMC.Word["MGHLP16", LMC.TranslateTypes.UpperFirstLetters], Environment.NewLine);
        }

        private void CopyHandler(object sender, RoutedEventArgs e)
        {
            var bt = (System.Windows.Controls.Button)sender;
            // Copies txtEx for btnEx, then confirms.
            if (bt.Name == "btnEx")
            { Clipboard.SetText(txtEx.Text); }
            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");
        }

        private void btn_ok(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

    }

    /// <summary>
    /// Interaction logic for hlpWMI.xaml
    /// </summary>
    public partial class hlpWMI
    {
        public hlpWMI()
        {
            InitializeComponent();
            Title = LMC.Word["wmi_command_example", LMC.TranslateTypes.UpperFirstLetters];
            // lblEx is given Content, not Text, and its {0} placeholder is replaced by a line
            // break the same way as in hlpSSH.
            lblEx.Content = String.Format(LMC.Word["MGHLP17", LMC.TranslateTypes.UpperFirstLetters], Environment.NewLine);
            // txtMIEx holds the localized WMI sample, while copying reads txtEx.
            txtMIEx.Text =LMC.Word["wmi_text_example", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void CopyHandler(object sender, RoutedEventArgs e)
        {
            var bt = (System.Windows.Controls.Button)sender;
            if (bt.Name == "btnEx")
            { Clipboard.SetText(txtEx.Text); }
            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");
        }

        private void btn_ok(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }

    /// <summary>
    /// Interaction logic for hlpSQL.xaml
    /// </summary>
    public partial class hlpSQLShell
    {
        public hlpSQLShell()
        {
            InitializeComponent();
            Title = LMC.Word["sql_code_example", LMC.TranslateTypes.UpperFirstLetters];
            // The three messages are joined with a line break followed by one space, so the second
            // and third lines start indented by a space.
            lblExx1.Text = LMC.Word["MGHLP12", LMC.TranslateTypes.UpperFirstLetters] + Environment.NewLine +" "+
                           LMC.Word["MGHLP13", LMC.TranslateTypes.UpperFirstLetters] + Environment.NewLine + " " +
                           LMC.Word["MGHLP14", LMC.TranslateTypes.UpperFirstLetters];

        }

        /// <summary>
        /// Two buttons share this handler: btnEx1 copies txtEx1 and btnEx2 copies txtEx2.
        /// </summary>
        private void CopyHandler(object sender, RoutedEventArgs e)
        {
            var bt = (System.Windows.Controls.Button) sender;
            if (bt.Name == "btnEx1")
            { Clipboard.SetText(txtEx1.Text);}
            if (bt.Name == "btnEx2")
            { Clipboard.SetText(txtEx2.Text); }
            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");
        }

        private void btn_ok(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

    }

    /// <summary>
    /// Interaction logic for hlpPowerShell.xaml
    /// </summary>
    public partial class hlpPowerShell
    {
        public hlpPowerShell()
        {
            InitializeComponent();
            Title = LMC.Word["powershell_code_example", LMC.TranslateTypes.UpperFirstLetters];
            // Three localized paragraphs fill lblPS, lblPSEx2 and lblPSEX3; the copied script
            // below is not taken from these labels.
            lblPS.Text = LMC.Word["MGHLP18", LMC.TranslateTypes.UpperFirstLetters];
            lblPSEx2.Text = LMC.Word["MGHLP19", LMC.TranslateTypes.UpperFirstLetters];
            lblPSEX3.Text = LMC.Word["MGHLP20", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The script is three lines joined with Environment.NewLine: it stores the process
            // list, prints each process name and Id separated by ';', and lists services whose
            // status is stopped. The escaped quotes keep "stopped" quoted in the copied text.
            var PScommand = "$itemsList=Get-Process" + Environment.NewLine + "foreach($item in $itemsList) {$item.ProcessName + ';' + $item.Id}" + Environment.NewLine + "Get-Service | Where-Object {$_.status -eq \"stopped\"}";
            Clipboard.SetText(PScommand);
            MessageBox.Show(LMC.Word["MG125", LMC.TranslateTypes.UpperFirstLetters], "Info");
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }

}
