namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media.Imaging;
	using System.Activities.Presentation.PropertyEditing;
	using Microsoft.Win32;
	using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
	using RALVIDOR.Flowster.Common.ActivityLibrary;
	using Classes = RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
	using System.Activities.Presentation.Model;

    /// <summary>
	/// Dialog for editing a collection of call forwarding settings.
	/// </summary>
	public partial class CiscoCallForwardingCollectionDialog : Window
	{
		public CiscoCallForwardingCollectionDialog()
		{
			InitializeComponent();
			Activate();
			uiBtnAdd.Focus();
			img_help.Source = new BitmapImage(new Uri("pack://application:,,,/TalveNix.Common;component/Resources/Images/MagGlass_16x16.png", UriKind.RelativeOrAbsolute));
		}

		/// <summary>
		/// Starts as the ten default entries, so the dialog has content even if Collection is never
		/// assigned.
		/// </summary>
		private ObservableCollection<Classes.CiscoCallForwarding> _collection = BuildDefaultCallForwardingCollection();
        
        /// <summary>
        /// Maps the API name of each forwarding type to its display label.
        /// BuildDefaultCallForwardingCollection makes one entry per pair.
        /// </summary>
        static Dictionary<string, string> CallForwardingProperties = new Dictionary<string, string>()
        {
            { "callForwardAll", "Forward All" },
            { "callForwardBusyInt", "Forward Busy Internal" },
            { "callForwardBusy", "Forward Busy External"},
            { "callForwardNoAnswerInt", "Forward No Answer Internal"},
            { "callForwardNoAnswer", "Forward No Answer External" },
            { "callForwardNoCoverageInt", "Forward No Coverage Internal" },
            { "callForwardNoCoverage", "Forward No Coverage External" },
            { "callForwardOnFailure", "Forward on CTI Failure" },
            { "callForwardNotRegisteredInt", "Forward Unregistered Internal" },
            { "callForwardNotRegistered", "Forward Unregistered External" },
        };

        /// <summary>
        /// Static because the instance field initializer calls it. The static dictionary is always
        /// initialized before any instance exists.
        /// </summary>
        static ObservableCollection<Classes.CiscoCallForwarding> BuildDefaultCallForwardingCollection()
		{
			ObservableCollection<Classes.CiscoCallForwarding> coll = new ObservableCollection<Classes.CiscoCallForwarding>();
            foreach (var cpf in CallForwardingProperties)
            {
                // ApiName holds the key and Name the label. Entries added through uiBtnAdd_Click
                // get a Name but no ApiName.
                Classes.CiscoCallForwarding cstp = new Classes.CiscoCallForwarding()
                {
                    ApiName = cpf.Key,
                    Name = cpf.Value,
                    IsEnabled = true
                };

                coll.Add(cstp);
            }
			return coll;
		}

		public ObservableCollection<Classes.CiscoCallForwarding> Collection
		{
			get
			{
				if (_collection != null)
				{
					return this._collection;
				}
				else
				{
					_collection = BuildDefaultCallForwardingCollection();
					return _collection;
				}
			}
			// A null or empty value keeps the current collection, and both branches rebind the
			// list. Assigning an empty collection therefore leaves the defaults in place.
			set
			{
				if (value != null && value.Count > 0)
				{
					this._collection = value;
					this.uiLbxMembers.ItemsSource = Collection;
				}
				else
				{
					this.uiLbxMembers.ItemsSource = Collection;
				}
			}
		}

		/// <summary>
		/// Handles the Click event of the uiBtnOK control. Save parameters and close the window.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
		private void uiBtnOK_Click(object sender, RoutedEventArgs e)
		{

			this.DialogResult = true;
			this.Close();
		}

		/// <summary>
		/// Handles the Click event of the uiBtnCancel control. Cancel changes and close the window.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
		private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		/// <summary>
		/// Handles the SelectionChanged event of the uiLbxMembers control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs" /> instance containing the event data.</param>
		private void uiLbxMembers_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Filling the editors below raises their change handlers, which write the same values
			// back to the selected entry.
			if (this.uiLbxMembers.SelectedItem != null)
			{
				this.uiGrdVariableDetails.Visibility = Visibility.Visible;
				this.tbxName.Text = (this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).Name;
				this.tbxCallingSearchSpace.Text = (this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).CallingSearchSpace;
                this.tbxDestination.Text = (this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).Destination;

                this.chbxVoiceMail.IsChecked = (this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).Voicemail;
				this.chbxIsEnabled.IsChecked = (this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).IsEnabled;


			}
			else
			{
				this.uiGrdVariableDetails.Visibility = Visibility.Hidden;
			}
		}

		/// <summary>
		/// Handles the TextChanged event of the uiTbxName control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Controls.TextChangedEventArgs" /> instance containing the event data.</param>
		private void uiTbxName_TextChanged(object sender, TextChangedEventArgs e)
		{
			string newValue = this.tbxName.Text;
			// Setting Text back to the stored name raises this handler again with a non-empty
			// value. That second pass takes the else branch.
			if (string.IsNullOrEmpty(newValue))
			{
				MessageBox.Show("Attribute name should not be empty. Please insert at least one character.", "No NULL allowed", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				this.tbxName.Text = (this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).Name;
				e.Handled = true;
			}
			else
			{
				(this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).Name = newValue;
				e.Handled = false;
			}
		}

		/// <summary>
		/// Handles the Click event of the uiBtnAdd control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
		private void uiBtnAdd_Click(object sender, RoutedEventArgs e)
		{
			this.Collection.Add(new Classes.CiscoCallForwarding() { Name = "New Callforwarding" });
		}

		/// <summary>
		/// Handles the Click event of the uiBtnRemove control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
		private void uiBtnRemove_Click(object sender, RoutedEventArgs e)
		{
			if (this.uiLbxMembers.SelectedItems != null)
			{
				// Each pass removes the primary selected item. The ListBox drops removed items
				// from SelectedItems, and that is what lets the count reach zero and end the loop.
				while (this.uiLbxMembers.SelectedItems.Count > 0)
				{
					int index = this.Collection.IndexOf(this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding);
					this.Collection.RemoveAt(index);
                }
			}
		}

		/// <summary>
		/// Handles the TextChanged event of the tbxName control. Save the changed text direct to the instance.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Controls.TextChangedEventArgs"/> instance containing the event data.</param>
		private void tbxName_TextChanged(object sender, TextChangedEventArgs e)
		{
			(this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).Name = tbxName.Text;
		}

		private void tbxDestination_TextChanged(object sender, TextChangedEventArgs e)
		{
			(this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).Destination = tbxDestination.Text;
		}

		private void tbxCallingSearchSpace_TextChanged(object sender, TextChangedEventArgs e)
		{
			(this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).CallingSearchSpace = tbxCallingSearchSpace.Text;
		}

		private void chbxVoiceMail_Changed(object sender, RoutedEventArgs e)
		{
			(this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).Voicemail = chbxVoiceMail.IsChecked.Value;
		}

		/// <summary>
		/// Wired to both Checked and Unchecked. A disabled entry keeps its values but locks every
		/// other editor, including the name box.
		/// </summary>
		private void chbxIsEnabled_Checked(object sender, RoutedEventArgs e)
		{
			(this.uiLbxMembers.SelectedItem as Classes.CiscoCallForwarding).IsEnabled = chbxIsEnabled.IsChecked.Value;
			this.tbxName.IsEnabled = chbxIsEnabled.IsChecked.Value;
			this.tbxCallingSearchSpace.IsEnabled = chbxIsEnabled.IsChecked.Value;
			this.tbxDestination.IsEnabled = chbxIsEnabled.IsChecked.Value;
			this.chbxVoiceMail.IsEnabled = chbxIsEnabled.IsChecked.Value;
		}
	}
}
