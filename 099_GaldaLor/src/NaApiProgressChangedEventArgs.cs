using System.ComponentModel;

namespace GaldaLor
{
	/// <summary>
	/// Represents event argument information available upon completion of 
	/// send/receive HTTP request.
	/// </summary>
	public delegate void NaApiProgressChangedEventHandler(
		ProgressChangedEventArgs e);
}
