namespace GaldaLor
{
	/// <summary>
	/// Represents the method that handles a change of a persistent setting.
	/// </summary>
	public delegate void PersistentSettingChangingEventHandler(
		string settingName, object settingValue);
}
