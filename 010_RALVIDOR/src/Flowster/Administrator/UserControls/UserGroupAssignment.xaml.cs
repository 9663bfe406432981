using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Administrator.UserControls
{
	public class UserGroupAssignment : UserControl, IComponentConnector, IStyleConnector
	{
		internal TreeView treeAssignments;
		private bool _contentLoaded;

		public List<GroupUserBase> items
		{
			get;
			set;
		}

		public bool HideAdmins
		{
			get;
			set;
		}

		public bool ShowOnlyAdminUsers
		{
			get;
			set;
		}

		public bool ShowOnlyAdmins
		{
			get;
			set;
		}

		public bool HideLocalUserGroups
		{
			get;
			set;
		}

		public UserGroupAssignment()
		{
			this.InitializeComponent();
		}

		public WorkflowTimestamp Workflow
		{
			get;
			set;
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			AdministratorThemeManager.ApplyTheme(this);
			List<GroupUserBase> allGroups = ServiceInterface.GetAllGroups();
			if (this.HideLocalUserGroups)
			{
				allGroups = ServiceInterface.GetAllGroupsWithoutLocal();
			}
			if (this.ShowOnlyAdmins)
			{
				List<GroupUserBase> groupUserBases = new List<GroupUserBase>();
				foreach (GroupContainer adminTypeGroup in ServiceInterface.GetAdminTypeGroups())
				{
					adminTypeGroup.Children.Clear();
					groupUserBases.Add(adminTypeGroup);
				}
				allGroups = groupUserBases;
			}
			if (this.HideAdmins)
			{
				allGroups = (
					from item in allGroups
					where item is GroupContainer && (item as GroupContainer).GroupType == GroupTypeEnum.UserGroup
					select item).ToList();
			}
			if (this.ShowOnlyAdminUsers)
			{
				List<GroupUserBase> groupUserBases1 = new List<GroupUserBase>();
				allGroups = (
					from item in allGroups
					where item is GroupContainer && (item as GroupContainer).GroupType == GroupTypeEnum.AdminGroup
					select item).ToList();
				foreach (GroupUserBase allGroup in allGroups)
				{
					if (!(allGroup is GroupContainer))
					{
						continue;
					}
					foreach (GroupUserBase child in allGroup.Children)
					{
						if (!(child is GroupChild))
						{
							continue;
						}
						if (!((GroupChild)child).ChildType.Equals(GroupChildType.Group) && !((GroupChild)child).ChildType.Equals(GroupChildType.LocalGroup) && !((GroupChild)child).ChildType.Equals(GroupChildType.LocalUser))
						{
							continue;
						}
						groupUserBases1.Add(child);
					}
					foreach (GroupUserBase groupUserBase in groupUserBases1)
					{
						allGroup.Children.Remove(groupUserBase);
					}
				}
			}
			if (this.items != null)
			{
				foreach (GroupContainer allGroup1 in allGroups)
				{
					this.CheckExistingItems(allGroup1);
				}
			}
			this.treeAssignments.ItemsSource = allGroups;
		}

		private void CheckExistingItems(GroupUserBase grpUser)
		{
			if (this.items.Any((GroupUserBase x) => {
				if (grpUser.GetType() != x.GetType())
				{
					return false;
				}
				return x.ID == grpUser.ID;
			}))
			{
				grpUser.IsChecked = true;
				foreach (GroupUserBase child in grpUser.Children)
				{
					this.SetEnabled(child, false);
				}
			}
			foreach (GroupUserBase child1 in grpUser.Children)
			{
				this.CheckExistingItems(child1);
			}
		}

		private void CheckGroupsToDelete(GroupUserBase grp)
		{
			if (grp.IsChecked)
			{
				this.items.Add(grp);
			}
			foreach (GroupUserBase child in grp.Children)
			{
				this.CheckGroupsToDelete(child);
			}
		}

		public List<GroupUserBase> GetSelectedItems()
		{
			this.items = new List<GroupUserBase>();
			if (this.treeAssignments.ItemsSource != null)
			{
				foreach (GroupContainer itemsSource in this.treeAssignments.ItemsSource)
				{
					this.CheckGroupsToDelete(itemsSource);
				}
			}
			return Enumerable.Union<GroupUserBase>(Distinct.DistinctBy<GroupUserBase, int>(
				from x in this.items
				where x is GroupChild
				select x, (GroupUserBase g) => g.ID), Distinct.DistinctBy<GroupUserBase, int>(
				from x in this.items
				where x is GroupContainer
				select x, (GroupUserBase g) => g.ID)).ToList();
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
			Application.LoadComponent(this, new Uri("/Administrator;component/usercontrols/usergroupassignment.xaml", UriKind.Relative));
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
				{
					((UserGroupAssignment)target).Loaded += new RoutedEventHandler(this.UserControl_Loaded);
					return;
				}
				case 3:
				{
					this.treeAssignments = (TreeView)target;
					return;
				}
			}
			this._contentLoaded = true;
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
		void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
		{
			if (connectionId == 2)
			{
				((CheckBox)target).Unchecked += new RoutedEventHandler(this.ui_treeGroup_UnChecked);
				((CheckBox)target).Checked += new RoutedEventHandler(this.ui_treeGroup_Checked);
			}
		}

		private void ui_treeGroup_Checked(object sender, RoutedEventArgs e)
		{
			foreach (GroupUserBase child in ((sender as CheckBox).Tag as GroupContainer).Children)
			{
				this.SetEnabled(child, false);
			}
		}

		private void ui_treeGroup_UnChecked(object sender, RoutedEventArgs e)
		{
			foreach (GroupUserBase child in ((sender as CheckBox).Tag as GroupContainer).Children)
			{
				this.SetEnabled(child, true);
			}
		}

		private void SetEnabled(GroupUserBase grp, bool value)
		{
			grp.IsEnabled = value;
			grp.IsChecked = false;
			foreach (GroupUserBase child in grp.Children)
			{
				this.SetEnabled(child, value);
			}
		}
	}
}
