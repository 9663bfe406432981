/*
 * Collects a group's name, description and admin or user type into the GroupContainer `grp`, which
 * the caller reads back once the dialog closes with a true result. The parameterless constructor
 * sets up adding a new group. The other constructor takes an existing container and either edits
 * it, with its fields prefilled, or treats it as a subgroup to add. Window_Loaded chooses the
 * title and preselects the radio buttons from the two mode flags. On confirm, the name must be
 * non-empty and free unless unchanged, and an edited child group may be an admin group only if its
 * parent is one.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgGroup.xaml
    /// </summary>
    public partial class dlgGroup : MetroWindow
    {
        /// <summary>
        /// In the parameterized constructor this is replaced by the caller's own instance, so
        /// values written on confirm land directly on the caller's object.
        /// </summary>
        public GroupContainer grp = new GroupContainer();
        /// <summary>
        /// The two flags give three modes: addNew alone means a new group, neither flag means a
        /// subgroup, and editExisting means editing.
        /// </summary>
        private bool editExisting;
        private bool addNew;


        public dlgGroup()
        {
            InitializeComponent();
            addNew = true;
            txtGrpName.Focus();
            TranslateGroupDialog();
        }
        public dlgGroup(GroupContainer group,bool edit)
        {
            InitializeComponent();
            addNew = false;
            editExisting = edit;
            grp = group;

            if (editExisting)
            {
                txtGrpName.Text = group.Name;
                txtGrpDescription.Text = group.Description;
                grp.GroupType = group.GroupType;
            }
            txtGrpName.Focus();
            TranslateGroupDialog();
        }

        /// <summary>
        /// Sets a default title and the label texts; Window_Loaded later overwrites the title
        /// according to the mode.
        /// </summary>
        private void TranslateGroupDialog()
        {
            this.Title = LMC.Word["add_group", LMC.TranslateTypes.OnlyFirst];
            grpName.Content = LMC.Word["group_name", LMC.TranslateTypes.OnlyFirst] + ":";
            grpDescription.Content = LMC.Word["group_description", LMC.TranslateTypes.OnlyFirst] + ":";
            group_type.Content = LMC.Word["group_type", LMC.TranslateTypes.OnlyFirst] + ":";
            uiRbtnAdmin.Content = LMC.Phrase["Admin Group"];
            uiRbtnUser.Content = LMC.Phrase["User Group"];
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // User is the default choice, and only the edit branch below can switch it to Admin.
            uiRbtnUser.IsChecked = true;
            if (addNew && !editExisting)
            {
                this.Title = LMC.Word["add_new_group", LMC.TranslateTypes.UpperFirstLetters];
            }
            else if(!addNew && !editExisting)
            {
                this.Title = LMC.Word["add_subgroup", LMC.TranslateTypes.UpperFirstLetters];
            }
            else if (editExisting)
            {
                this.Title = LMC.Word["edit_group", LMC.TranslateTypes.UpperFirstLetters];
                if (grp.GroupType == GroupTypeEnum.AdminGroup)
                {
                    uiRbtnAdmin.IsChecked = true;
                    if (grp.ID == 1)//the admin group so you canot modify him
                    {
                        uiRbtnUser.IsEnabled = false;
                    }
                }
                else
                {
                    uiRbtnUser.IsChecked = true;
                }
            }
        }

        private void btnGroup_Click(object sender, RoutedEventArgs e)
        {
            if (this.txtGrpName.Text != "")
            {
                // An unavailable name is still accepted when it equals grp's current name, so an
                // edited group that keeps its name passes.
                if (!(ServiceInterface.CheckNameAvailability(txtGrpName.Text)) && (txtGrpName.Text != grp.Name))//name is not free
                {
                    MessageBox.Show(LMC.Word["MG93", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["security_groups", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }
                grp.Name = txtGrpName.Text;
                grp.Description = txtGrpDescription.Text;
                if (uiRbtnAdmin.IsChecked == true)
                {
                    grp.GroupType = GroupTypeEnum.AdminGroup;
                }
                else
                {
                    grp.GroupType = GroupTypeEnum.UserGroup;
                }
                // Runs only when editing a group with a non-zero ID_Parent: choosing admin is
                // refused if the parent fetched from the service is not an admin group, while
                // choosing user is never checked.
                if (grp.ID_Parent != 0 && editExisting)
                {
                    GroupContainer parentGroup = ServiceInterface.getGroupForID(grp.ID_Parent);
                    if (grp.GroupType == GroupTypeEnum.AdminGroup && parentGroup.GroupType != GroupTypeEnum.AdminGroup)
                    {
                        MessageBox.Show(LMC.Word["MG94", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }   
                }
                // Closing with a true result tells the caller that grp now holds accepted values.
                this.DialogResult = true;
                this.Close();
            }
            else
            {
                // With an empty name only the message is shown and the dialog stays open.
                MessageBox.Show(LMC.Word["MG95", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["security_groups", LMC.TranslateTypes.UpperFirstLetters]);
            }
        }
    }
}
