/*
 * Holds installer state shared as static fields of frmBackground. The fields are filled once, when
 * the type is first used, from the product-code table, the registry and local machine and user
 * lookups. The domain and LDAP fields start at defaults for other code to set. frmListDisplay is a
 * sorted pick list that a browse button on frmBackground opens: the caller fills the list and puts
 * the button's name in _summonedFrom, and Select copies the choice into that form's SQL text
 * boxes. Impersonation logs a Windows account on and runs the thread under it until stop is
 * called.
 */
using System;
using System.Windows.Forms;
using NorreLor;
using System.Security.Cryptography;
using System.Linq;
using System.Drawing;

using System.Collections.Generic;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Net.Configuration;
using Microsoft.Win32.SafeHandles;
using System.Windows.Forms.VisualStyles;
using System.DirectoryServices.ActiveDirectory;
using Microsoft.Deployment.WindowsInstaller;


namespace BridaVo
{
	public partial class frmBackground : Form
	{
		///////////////////////////////////////////////////////////////////////////////
		public static string _currentProductVersion  = Utils._flowsterStudioProductCodes.Keys.LastOrDefault();
		/// <summary>
		/// Keys and Values of one dictionary enumerate in the same order, so this code pairs with
		/// _currentProductVersion; both are null when the table is empty.
		/// </summary>
		public static string _currentProductCode     = Utils._flowsterStudioProductCodes.Values.LastOrDefault();
		public static Dictionary<string, string> _installedLegacyComponents = Utils.InstalledLegacyComponents();

		/// <summary>
		/// Starts true; Program.Main sets it false when the computer domain lookup throws.
		/// </summary>
		public static bool _isMachineInDomain        = true;
		public static string _domainFQ               = string.Empty;
		public static string _domainNetBIOS          = string.Empty;

        public static string _localIP                = NorreLor.SystemOperations.GetLocalIp().Trim();
        public static string _localHostName          = NorreLor.SystemOperations.ReturnLocalMachineHostname().Trim();

		/// <summary>
		/// Uses the INSTALLDIR registry value or a default path under %ProgramW6432%, then drops
		/// trailing backslashes, so C:\Apps\Tool\ becomes C:\Apps\Tool and callers can append their
		/// own separator.
		/// </summary>
		public static string _installDir             = Utils.GetFSRegistryValue("INSTALLDIR", Environment.ExpandEnvironmentVariables(@"%ProgramW6432%") + @"\Flowster Solutions\Flowster Studio").TrimEnd(new char[] { '\\' });

		public static string _ldapServer             = string.Empty;
		public static bool _ldapUseSSL               = true;
		public static string _adSite                 = string.Empty;

		public static string _adUser                 = NorreLor.SystemOperations.GetCurrentUser();

		public static string _platformGuid           = string.Empty;

		public static bool _isCoreFeatureEnabled      = true;
	}

	///////////////////////////////////////////////////////////////////////////////
	public class frmListDisplay : Form
	{
		/// <summary>
		/// Owner form that receives the selection; only the second constructor sets it, and
		/// btnSelect_Click dereferences it.
		/// </summary>
		private frmBackground _frm;
		/////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public frmListDisplay()
		{
			// This call is required by the designer.
			InitializeComponent();
		}
		/////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// frmListDisplay constructor
		public frmListDisplay( frmBackground frmB )
		{
			_frm = frmB;
			// This call is required by the designer.
			InitializeComponent();
		}
		/////////////////////////////////////////////////////////////////////////////////////////////////////////////
		private void btnSelect_Click(object sender, EventArgs e)
		{
			// Any _summonedFrom value other than the three button names makes Select do nothing
			// and leaves the dialog open.
			if( _summonedFrom == "btnSqlServerBrowse" )
			{
				// SelectedIndex is -1 when nothing is picked; focus returns to the list so the
				// user can pick and press Select again.
				if( lbListDisplay.SelectedIndex < 0 )
				{
					MessageBox.Show("Please select an MS SQL Server (instance) before continuing.");
					lbListDisplay.Focus();
					return;
				}
				_frm.txtMSSQLServerInstance.Text = lbListDisplay.SelectedItem.ToString();
				Dispose();
				Close();
			}
			else if( _summonedFrom == "btnSQLMainDBBrowse" )
			{
				if( lbListDisplay.SelectedIndex < 0 )
				{
					MessageBox.Show("Please select an MS SQL database before continuing.");
					lbListDisplay.Focus();
					return;
				}
				_frm.txtSQLMainDatabase.Text = lbListDisplay.SelectedItem.ToString();
				// With Windows authentication the mode string is windows and user and password go
				// out empty; otherwise the trimmed SQL credentials from the owner form are sent.
				string authS = _frm.rbSQLWindowsAuthentication.Checked?"windows":"sql";
				string authU = _frm.rbSQLWindowsAuthentication.Checked?"":_frm.txtSQLUser.Text.Trim();
				string authP = _frm.rbSQLWindowsAuthentication.Checked?"":_frm.txtSQLPassword.Text.Trim();
				// Splits HOST\INSTANCE at the backslash, so SQL01\PROD gives SQL01 and PROD, while
				// SQL01 alone gives SQL01 and an empty instance name.
				string mssqlsI = _frm.txtMSSQLServerInstance.Text.Trim().Split('\\')[0];
				string mssqlsN = _frm.txtMSSQLServerInstance.Text.Trim().Contains("\\")?_frm.txtMSSQLServerInstance.Text.Trim().Split('\\')[1]:string.Empty;
				string tenDB = NorreLor.SQLOperations.GetFirstTenantDatabaseName_Main(mssqlsI, mssqlsN, authS, authU, authP, lbListDisplay.SelectedItem.ToString(), _frm.txtSQLTenantDatabase.Text.Trim());
				// The tenant box is overwritten only with a real name; an empty result or the
				// notRetrieved marker keeps the text already there.
				if( !string.IsNullOrEmpty(tenDB) && tenDB != "notRetrieved" ) _frm.txtSQLTenantDatabase.Text = tenDB;
				Dispose();
				Close();
			}
			else if( _summonedFrom == "btnSQLTenantDBBrowse" )
			{
				if( lbListDisplay.SelectedIndex < 0 )
				{
					MessageBox.Show("Please select an MS SQL database before continuing.");
					lbListDisplay.Focus();
					return;
				}
				_frm.txtSQLTenantDatabase.Text = lbListDisplay.SelectedItem.ToString();
				Dispose();
				Close();
			}
		}
		/////////////////////////////////////////////////////////////////////////////////////////////////////////////
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/////////////////////////////////////////////////////////////////////////////////////////////////////////////
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListDisplay));
			this.btnSelect = new System.Windows.Forms.Button();
			this.lbListDisplay = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(252, 305);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(85, 25);
			this.btnSelect.TabIndex = 3;
			this.btnSelect.Text = "Select";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// lbListDisplay
			// 
			this.lbListDisplay.FormattingEnabled = true;
			this.lbListDisplay.Location = new System.Drawing.Point(12, 18);
			this.lbListDisplay.Name = "lbListDisplay";
			this.lbListDisplay.Size = new System.Drawing.Size(325, 277);
			this.lbListDisplay.Sorted = true;
			this.lbListDisplay.TabIndex = 2;
			// 
			// frmListDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(349, 342);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.lbListDisplay);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmListDisplay";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "List Display";
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnSelect;
		/// <summary>
		/// Public so the opening code can fill the list before showing it; Sorted set in
		/// InitializeComponent orders the items alphabetically.
		/// </summary>
		public System.Windows.Forms.ListBox lbListDisplay;
		public string _summonedFrom { get; set; }
	}

	public class Impersonation
	{
		public nint accessToken = System.IntPtr.Zero;
		/// <summary>
		/// True after a successful start, false after a failed start or any stop.
		/// </summary>
		public bool State = false;

		/// <summary>
		/// Returned by Impersonate in start; stop calls Undo on it to return the thread to its own
		/// identity.
		/// </summary>
		private System.Security.Principal.WindowsImpersonationContext context;

		[System.Runtime.InteropServices.DllImport("advapi32.dll",
			 CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
		public static extern bool LogonUser(
				string userName,
				string domain,
				string passWord,
				int    logonType,
				int    logonProvider,
				ref nint accessToken
			);

    /// <summary>
    /// Logon type 2 is an interactive logon and provider 0 the default provider; on success a
    /// WindowsIdentity built from the token is impersonated, so later code runs as that user until
    /// stop.
    /// </summary>
    public bool start(string user, string domain, string password, nint accessToken)
    {
      try
      {
        bool result = LogonUser(user, domain, password, 2, 0, ref accessToken);
        if (result)
        {
          System.Security.Principal.WindowsIdentity wid = new System.Security.Principal.WindowsIdentity(accessToken);
          context = wid.Impersonate();
          State = true;
          return true;
        }
        State = false;
        return false;
      }
      catch (Exception ex)
      {
        // Any failure is rethrown as a plain Exception whose message carries the original text,
        // prefixed with !, plus the inner exception text when there is one.
        string msg = "!An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
        if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
          msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

        throw new Exception(msg);
      }
    }

    public bool stop()
    {
      try
      {
        // Calling stop before a successful start skips Undo and still clears State and returns
        // true.
        if (context != null)
          context.Undo();
        State = false;
        return true;
      }
      catch (Exception ex)
      {
        string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
        if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
          msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
        throw new Exception(msg);
      }
    }
	}
}
