using System;
namespace GaldaLor
{
	/// <summary>
	/// Interface provides methods to access Local Manager specific
	/// information in a Manage.NET exception in addition to the exception 
	/// message, stack trace, and inner-exception(s).
	/// </summary>
	public interface ErrorDetails
	{
		/// <summary>
		/// Gets exception message specific to Manage.NET(Oncommand SDK)
		/// operation.  Overrides generic 
		/// <see cref="Exception.Message"/>.
		/// </summary>
		/// <returns>Exception message string.</returns>
		string GetMessage();

		/// <summary>
		/// <para>Gets the inner-exception instance.</para>
		/// <para>
		///     This property read-only property indicates availability of 
		///     inner exception instance.  Can be called even if inner-exception
		///     is MgrReturnValue.
		/// </para>
		/// <para>
		///     Different from standard <see cref="Exception.InnerException"/>,
		///     which is null-reference if there is no inner-exception available.
		/// </para>
		/// </summary>
		/// <returns>Inner-exception instance.</returns>
		/// <remarks>
		///     For application-level errors, GaldaLor Local Manager (DFM) returns
		///     message in <see cref="MgrReturnValue"/> class in order for error 
		///     information to be translate into DfmError enum value in site locale 
		///     translated error message text.  For transport level errors, 
		///     inner-exception instances are available.
		/// </remarks>
		Exception GetException();

		/// <summary>
		/// Gets exception details information received from the controller/filer
		/// appliance.  If details information is unavailable, null-reference will
		/// be returned.
		/// </summary>
		/// <returns>Exception details string.</returns>
		string GetDetails();

		/// <summary>
		/// Provides DFM action to take to remove the cause of exception.
		/// </summary>
		string GetCorrectiveAction();
	}
}
