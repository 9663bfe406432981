/*
 * Lets the user pick a file version from the application's file repository tree and exposes its id
 * as SelectedValue. The tree data and the refresh action are reached by reflection on the running
 * Application's type, and nothing happens if those members are absent. OK is enabled by choosing
 * an entry in cb_fileVersion, or by a tree selection when SelectionType is FileVersion.
 */
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
	using System;
	using System.Linq;
	using System.Windows;

	/// <summary>
	/// Interaction logic for FileRepositoryDialog.xaml
	/// </summary>
	public partial class FileRepositoryDialog : System.Windows.Window
	{
		/// <summary>
		/// Static, so only the first dialog created in the process subscribes to the
		/// refresh-finished callback, and that handler reloads the first dialog's tree.
		/// </summary>
		private static bool isInitialized = false;

		public int SelectedValue { get; set; }

		public FileRepoType SelectionType { get; set; }

		public FileRepositoryDialog()
		{
			InitializeComponent();
			this.Activate();
			if (!FileRepositoryDialog.isInitialized)
			{
				FileRepositoryDialog.isInitialized = true;
				RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase.GVariableRefreshFinishedCallback += delegate (object s, EventArgs e)
				{
					this.LoadTree();
				};
			}
			this.LoadTree();
		}

		private void LoadTree()
		{
			// The flags include Static but not Instance, so only a static property is found, and
			// the object passed to GetValue is ignored.
			System.Reflection.PropertyInfo pInfo = System.Windows.Application.Current.GetType().GetProperty("FileRepositoryTree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			if (pInfo != null)
			{
				var value = pInfo.GetValue(Application.Current);
				if (value != null)
				{
					// Builds a new object of the same type, passing the current tree to its
					// constructor, and binds that as ItemsSource.
					dynamic viewVm = Activator.CreateInstance(value.GetType(), value);
					this.treeFileRepository.ItemsSource = viewVm;
				}
			}
		}

		private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		private void uiBtnOK_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}

		private void treeFileRepository_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			if (this.treeFileRepository.SelectedItem != null)
			{
				switch (this.SelectionType)
				{
					case FileRepoType.Folder:
						{
							this.uiBtnOK.IsEnabled = false;
						}
						break;
					case FileRepoType.File:
						{
							this.uiBtnOK.IsEnabled = false;
						}
						break;
					case FileRepoType.FileVersion:
						{
							this.uiBtnOK.IsEnabled = true;
						}
						break;
				}
			}
		}

		private void btn_refreshTree_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			System.Reflection.MethodInfo mInfo = System.Windows.Application.Current.GetType().GetMethod("RefreshFileRepositoryTree", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			if (mInfo != null)
			{
				mInfo.Invoke(Application.Current, null);
			}
		}

		private void cb_fileVersion_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (this.cb_fileVersion.SelectedItem != null)
			{
				// Finds the item's property named id in any casing, such as Id or ID; First throws
				// if there is none, and the value must be an Int32 for the cast.
				var id = this.cb_fileVersion.SelectedItem.GetType().GetProperties().First(x => x.Name.ToLower() == "id").GetValue(this.cb_fileVersion.SelectedItem);
				this.SelectedValue = (Int32)id;
				this.uiBtnOK.IsEnabled = true;
			}
		}
	}
}
