/*
 * Shows a checkbox tree of groups and their members and reports which nodes the user checked. On
 * load, it fetches top-level groups (admin-type groups, all groups, or all groups without local
 * ones, chosen by the flags) and filters them further. It then replaces each group's children with
 * those fetched by group Id and binds the result to the tree. Checking a group disables and
 * unchecks everything beneath it. Setting items before loading pre-checks matching nodes, and
 * GetSelectedItems walks the tree to rebuild items from the checked nodes.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Designer.CustomControls
{
    /// <summary>
    /// Interaction logic for UserGroupAssignment.xaml
    /// </summary>
    public partial class UserGroupAssignment : UserControl
    {
        public List<GroupUserBaseDto> items { get; set; }
        public WorkflowTimestampDto Workflow { get; set; }
        public bool HideAdmins { get; set; }
        public bool ShowOnlyAdminUsers { get; set; }
        public bool ShowOnlyAdmins { get; set; }
        public bool HideLocalUserGroups { get; set; }

        public object AdministratorThemeManager { get; private set; }

        private static readonly UsersService _usersService = new UsersService();

        public UserGroupAssignment()
        {
            InitializeComponent();            
        }

        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);

            List<GroupUserBaseDto> admins = new List<GroupUserBaseDto>();
            if (ShowOnlyAdmins)
            {
                List<GroupContainerDto> adminsList = new List<GroupContainerDto>();
                foreach (var g in await _usersService.GetAdminTypeGroups())
                {
                    // These children are discarded anyway, because the loop further down reloads
                    // every group's children from the service.
                    g.Children.Clear();
                    adminsList.Add(g);
                }
                admins.AddRange(adminsList);
            }
            else
            {
                if(HideLocalUserGroups)
                    admins.AddRange(await _usersService.GetAllGroupsWithoutLocal());
                else
                    admins.AddRange(await _usersService.GetAllGroups());
            }



            if (HideAdmins)
            {
                // Keeps only user groups. Combined with ShowOnlyAdminUsers, which keeps only
                // admin groups, this leaves the tree empty.
                admins = admins.Where(item => item is GroupContainerDto && ((GroupContainerDto)item).GroupType == GroupTypeEnum.UserGroup).ToList();
            }

            foreach (var group in admins)
            {
                // Cleared first so that children already on the DTO are not listed twice once the
                // fetched ones are added.
                group.Children.Clear();
                group.Children.AddRange(await _usersService.GetAllChildrenInGroup(group.Id));
            }

            if (ShowOnlyAdminUsers)
            {
                // This list collects across all admin groups, so each group's removal loop also
                // tries members found in earlier groups; List.Remove returns false for those.
                var adminUsers = new List<GroupUserBaseDto>();
                admins = admins.Where(item => item is GroupContainerDto && ((GroupContainerDto)item).GroupType == GroupTypeEnum.AdminGroup).ToList();
                foreach (var item in admins)
                {
                    // The cast throws if any child of an admin group is not a
                    // GroupChildDto.
                    foreach (GroupChildDto child in item.Children)
                    {
                        // Members of these three kinds are removed from the group, leaving
                        // children of any other type.
                        if (child.ChildType == GroupChildTypeEnum.User || child.ChildType == GroupChildTypeEnum.LocalUser ||
                            child.ChildType == GroupChildTypeEnum.LocalGroup)
                        {
                            adminUsers.Add(child);
                        }
                    }

                    foreach (var remUser in adminUsers)
                    {
                        item.Children.Remove(remUser);
                    }
                }
            }

            // items holds nodes preselected by the host or by an earlier GetSelectedItems call;
            // when it is null, nothing is pre-checked.
            if (items != null)
            {
                foreach (var group in admins)
                {
                    CheckExistingItems(group);
                }
            }

            treeAssignments.ItemsSource = admins;
        }

        private void ui_treeGroup_Checked(object sender, RoutedEventArgs e)
        {
            // Tag carries the group DTO bound to this checkbox. Checking it makes its descendants
            // unselectable, so a checked group stands for its whole subtree.
            var tag = (sender as CheckBox).Tag as GroupContainerDto;
            foreach (var item in tag.Children)
            {
                SetEnabled(item, false);
            }
        }

        private void ui_treeGroup_UnChecked(object sender, RoutedEventArgs e)
        {
            var tag = (sender as CheckBox).Tag as GroupContainerDto;
            foreach (var item in tag.Children)
            {
                SetEnabled(item, true);
            }
        }

        /// <summary>
        /// Set the enabled state for the checkbox according to the checked state of the parent checkbox.
        /// </summary>
        private void SetEnabled(GroupUserBaseDto grp, bool value)
        {
            // IsChecked is cleared whether enabling or disabling, so unchecking a parent also
            // leaves its descendants unchecked.
            grp.IsEnabled = value;
            grp.IsChecked = false;
            foreach (var item in grp.Children)
            {
                SetEnabled(item, value);
            }
        }

        public List<GroupUserBaseDto> GetSelectedItems()
        {
            // Replaces items, so a later Loaded pre-checks exactly what this call returns.
            items = new List<GroupUserBaseDto>();
            if (treeAssignments.ItemsSource != null)
            {
                foreach (GroupContainerDto item in treeAssignments.ItemsSource)
                {
                    CheckGroupsToDelete(item);

                }
            }
            // Members and groups are deduplicated by Id separately. A user checked under two
            // groups appears once, while a group and a user sharing an Id both remain.
            return items.Where(x => x is GroupChildDto).DistinctBy(g => g.Id).Union(items.Where(x => x is GroupContainerDto).DistinctBy(g => g.Id)).ToList();
        }

        private void CheckExistingItems(GroupUserBaseDto grpUser)
        {
            // A match needs both the same runtime type and the same Id, so a group and a user with
            // equal Ids are told apart.
            if (items.Any(x => grpUser.GetType() == x.GetType() && x.Id == grpUser.Id))
            {
                grpUser.IsChecked = true;
                foreach (GroupUserBaseDto item in grpUser.Children)
                {
                    SetEnabled(item, false);
                }
            }

            // Recurses into all children whether or not this node matched.
            foreach (GroupUserBaseDto item in grpUser.Children)
            {
                CheckExistingItems(item);
            }
        }

        private void CheckGroupsToDelete(GroupUserBaseDto grp)
        {
            if (grp.IsChecked)
            {
                // Checked nodes are added in tree order, and the same member may be reached under
                // several groups.
                items.Add(grp);
            }

            foreach (var item in grp.Children)
            {
                CheckGroupsToDelete(item);
            }
        }
    }
}
