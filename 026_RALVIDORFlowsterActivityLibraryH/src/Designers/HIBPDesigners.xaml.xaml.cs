/*
 * Code-behind for the designer that all three HIBP activities use; the constructor only loads its
 * XAML.
 */
using System.Activities.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.Haveibeenpwned.Designers
{
	/// <summary>
	/// Interaction logic for HIBPDesigners.xaml.
	/// </summary>
	public partial class HIBPDesigners
	{
		public HIBPDesigners()
		{
			InitializeComponent();
		}
	}
}
