namespace RALVIDOR.Flowster.Web.Infrastructure.Enums
{
	/// <summary>
	/// PS is 0 and is therefore the default value.
	/// </summary>
	public enum SearchVariableType
	{
		PS = 0,
		SQL = 1,
		WMI = 2,
		SSH = 3,
		// Python scripts and text with no script (the variable search of the start form names both).
		Python = 4,
		None = 5
	}
}
