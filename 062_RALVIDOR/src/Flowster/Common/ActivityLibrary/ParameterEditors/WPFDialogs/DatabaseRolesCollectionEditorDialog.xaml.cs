/*
 * Lets the user pick SQL Server fixed database roles from a grid and returns their names. The
 * constructor fills the grid with nine Role rows, each holding a name and a description.
 * uiBtnOK_Click turns the grid's selected rows into a new collection of names in
 * SelectedCollection and closes with DialogResult true. Cancel closes with false and leaves
 * SelectedCollection as it was, so callers should read it only after a true result.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for DatabaseRolesCollectionEditorDialog.xaml
    /// </summary>
    public partial class DatabaseRolesCollectionEditorDialog : Window
    {
        /// <summary>
        /// Property used to set and get the items
        /// </summary>
        private Collection<string> _collection = new Collection<string>();

        /// <summary>
        /// Getter and setter of the items property
        /// </summary>
        public Collection<string> SelectedCollection
        {
            get
            {
                return this._collection;
            }
            set
            {
                this._collection = value;
            }
        }

        public DatabaseRolesCollectionEditorDialog()
        {
            InitializeComponent();
            this.Activate();
            this.uiBtnOK.Focus();
            // The rows are built in code in this fixed order. The grid is bound straight to these
            // Role objects, so the selected items that uiBtnOK_Click reads back are Role
            // instances.
            var dbRoles = new Collection<Role>();
            dbRoles.Add(new Role() { Name = "db_owner", Description = "Members of the db_owner fixed database role can perform all configuration and maintenance activities on the database, and can also drop the database." });
            dbRoles.Add(new Role() { Name = "db_securityadmin", Description = "Members of the db_securityadmin fixed database role can modify role membership and manage permissions. Adding principals to this role could enable unintended privilege escalation." });
            dbRoles.Add(new Role() { Name = "db_accessadmin", Description = "Members of the db_accessadmin fixed database role can add or remove access to the database for Windows logins, Windows groups, and SQL Server logins." });
            dbRoles.Add(new Role() { Name = "db_backupoperator", Description = "Members of the db_backupoperator fixed database role can back up the database." });
            dbRoles.Add(new Role() { Name = "db_ddladmin", Description = "Members of the db_ddladmin fixed database role can run any Data Definition Language (DDL) command in a database." });
            dbRoles.Add(new Role() { Name = "db_datawriter", Description = "Members of the db_datawriter fixed database role can add, delete, or change data in all user tables." });
            dbRoles.Add(new Role() { Name = "db_datareader", Description = "Members of the db_datareader fixed database role can read all data from all user tables." });
            dbRoles.Add(new Role() { Name = "db_denydatawriter", Description = "Members of the db_denydatawriter fixed database role cannot add, modify, or delete any data in the user tables within a database." });
            dbRoles.Add(new Role() { Name = "db_denydatareader", Description = "Members of the db_denydatareader fixed database role cannot read any data in the user tables within a database." });
            dg_Descriptions.ItemsSource = dbRoles;
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            // A fresh collection replaces whatever was held before, so the result holds only the
            // names of the rows selected when OK is clicked. If no row is selected, it is empty
            // but still comes back with DialogResult true.
            this.SelectedCollection = new Collection<string>();
            foreach (var item in dg_Descriptions.SelectedItems)
            {
                this.SelectedCollection.Add(((Role)item).Name);
            }

            this.DialogResult = true;
            this.Close();
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }
    }

    /// <summary>
    /// Row type for the roles grid. The dialog's code reads only Name, which is the value handed
    /// back to the caller.
    /// </summary>
    public class Role
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
