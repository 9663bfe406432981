namespace GaldaLor.Validate
{
	/// <summary>
	/// Indicates that the current instance of the object has complex 
	/// validation rules to implement.
    /// </summary>
    public interface IValidatable
    {
		/// <summary>
		/// Allows complex validation processing for the data contract class
		/// instance that inherits this interface.
		/// </summary>
		void ValidateExtra();
    }

	/// <summary>
	/// Interface guarantees VM attribute and value pair enforcement to the
	/// custom attribute class that validates information associated with the
	/// data contract class.
	/// </summary>
	public interface IValidatorAttribute
	{
		/// <summary>
		/// Allows programmatic validation of parameter values against
		/// pre-defined VM rules.
		/// </summary>
		/// <param name="fieldValue">Field value specified.</param>
		/// <param name="fieldName">Field arribute specified.</param>
		void Validate(object fieldValue, string fieldName);
	}
}
