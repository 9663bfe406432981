using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Administrator.UserControls
{
	public class UploadWorkflowStep2R : UserControl, IComponentConnector
	{
		internal GroupBox groupBox1;

		internal Label label1;

		internal Label label2;

		internal ListView lbxAvRoles;

		internal ListView lbxSelRoles;

		internal Button btnAddSel;

		internal TextBlock btnAddSelected;

		internal Button btnAddSelALL;

		internal TextBlock btnAddAll;

		internal Button btnRemSel;

		internal TextBlock btnRemoveSelected;

		internal Button btnRemSelALL;

		internal TextBlock btnRemoveAll;

		private bool _contentLoaded;

		public List<ApprovalRole> AvailableRoles
		{
			get;
			set;
		}

		public List<ApprovalRole> SelectedRoles
		{
			get;
			set;
		}

		public UploadWorkflowStep2R()
		{
			this.SelectedRoles = new List<ApprovalRole>();
			this.AvailableRoles = ServiceInterface.GetRoles();
			this.InitializeComponent();
			base.DataContext = this;
			this.TranslateUploadWFStep2();
		}

		private void TranslateUploadWFStep2()
		{
			this.groupBox1.Header = LMC.Word["role_assignment", LMC.TranslateTypes.UpperFirstLetters];
			this.label1.Content = string.Concat(LMC.Word["available_roles", LMC.TranslateTypes.UpperFirstLetters], ":");
			this.label2.Content = string.Concat(LMC.Word["selected_roles", LMC.TranslateTypes.UpperFirstLetters], ":");
			this.btnAddSelected.Text = LMC.Word["add_selected", LMC.TranslateTypes.OnlyFirst];
			this.btnAddAll.Text = LMC.Word["add_all", LMC.TranslateTypes.OnlyFirst];
			this.btnRemoveSelected.Text = LMC.Word["remove_selected", LMC.TranslateTypes.OnlyFirst];
			this.btnRemoveAll.Text = LMC.Word["remove_all", LMC.TranslateTypes.OnlyFirst];
		}

		private void btnRemSel_Click(object sender, RoutedEventArgs e)
		{
			foreach (object selectedItem in this.lbxSelRoles.SelectedItems)
			{
				if (selectedItem == null)
				{
					return;
				}
				ApprovalRole approvalRole = selectedItem as ApprovalRole;
				ApprovalRole approvalRole1 = this.SelectedRoles.Where<ApprovalRole>((ApprovalRole r) => r.ID.Equals(approvalRole.ID)).FirstOrDefault<ApprovalRole>();
				if (approvalRole1 == null)
				{
					continue;
				}
				this.SelectedRoles.Remove(approvalRole1);
				this.AvailableRoles.Add(approvalRole);
			}
			this.InitializeRoles();
		}

		private void btnAddSel_Click(object sender, RoutedEventArgs e)
		{
			foreach (object selectedItem in this.lbxAvRoles.SelectedItems)
			{
				if (selectedItem == null)
				{
					return;
				}
				ApprovalRole approvalRole = selectedItem as ApprovalRole;
				if (this.SelectedRoles.Where<ApprovalRole>((ApprovalRole r) => r.ID.Equals(approvalRole.ID)).Any<ApprovalRole>())
				{
					continue;
				}
				this.SelectedRoles.Add(approvalRole);
				this.AvailableRoles.Remove(approvalRole);
			}
			this.InitializeRoles();
		}

		private void btnRemSelAll_Click(object sender, RoutedEventArgs e)
		{
			this.SelectedRoles = new List<ApprovalRole>();
			this.AvailableRoles = ServiceInterface.GetRoles();
			this.InitializeRoles();
		}

		private void btnAddSelAll_Click(object sender, RoutedEventArgs e)
		{
			this.AvailableRoles = new List<ApprovalRole>();
			this.SelectedRoles = ServiceInterface.GetRoles();
			this.InitializeRoles();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			this.AvailableRoles = (
				from av in this.AvailableRoles
				where !this.SelectedRoles.Any<ApprovalRole>((ApprovalRole sr) => sr.ID.Equals(av.ID))
				select av).ToList<ApprovalRole>();
			this.InitializeRoles();
			AdministratorThemeManager.ApplyTheme(this);
		}

		private void InitializeRoles()
		{
			this.lbxAvRoles.ItemsSource = new ObservableCollection<ApprovalRole>(this.AvailableRoles);
			this.lbxSelRoles.ItemsSource = new ObservableCollection<ApprovalRole>(this.SelectedRoles);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Application.LoadComponent(this, new Uri("/Administrator;component/usercontrols/uploadworkflowstep2r.xaml", UriKind.Relative));
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
				{
					((UploadWorkflowStep2R)target).Loaded += new RoutedEventHandler(this.UserControl_Loaded);
					return;
				}
				case 2:
				{
					this.groupBox1 = (GroupBox)target;
					return;
				}
				case 3:
				{
					this.label1 = (Label)target;
					return;
				}
				case 4:
				{
					this.label2 = (Label)target;
					return;
				}
				case 5:
				{
					this.lbxAvRoles = (ListView)target;
					return;
				}
				case 6:
				{
					this.lbxSelRoles = (ListView)target;
					return;
				}
				case 7:
				{
					this.btnAddSel = (Button)target;
					this.btnAddSel.Click += new RoutedEventHandler(this.btnAddSel_Click);
					return;
				}
				case 8:
				{
					this.btnAddSelected = (TextBlock)target;
					return;
				}
				case 9:
				{
					this.btnAddSelALL = (Button)target;
					this.btnAddSelALL.Click += new RoutedEventHandler(this.btnAddSelAll_Click);
					return;
				}
				case 10:
				{
					this.btnAddAll = (TextBlock)target;
					return;
				}
				case 11:
				{
					this.btnRemSel = (Button)target;
					this.btnRemSel.Click += new RoutedEventHandler(this.btnRemSel_Click);
					return;
				}
				case 12:
				{
					this.btnRemoveSelected = (TextBlock)target;
					return;
				}
				case 13:
				{
					this.btnRemSelALL = (Button)target;
					this.btnRemSelALL.Click += new RoutedEventHandler(this.btnRemSelAll_Click);
					return;
				}
				case 14:
				{
					this.btnRemoveAll = (TextBlock)target;
					return;
				}
			}
			this._contentLoaded = true;
		}
	}
}
