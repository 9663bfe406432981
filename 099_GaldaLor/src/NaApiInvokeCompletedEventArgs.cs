namespace GaldaLor
{
	/// <summary>
	/// Represents strongly typed event argument information available upon
	/// completion of the ManageONTAP or DFM Web service requests.
	/// </summary>
	/// <typeparam name="T">API specific response data tye.</typeparam>
	public delegate void NaApiInvokeCompletedEventHandler<T>(object sender, NaApiInvokeCompletedEventArgs<T> e);
}
