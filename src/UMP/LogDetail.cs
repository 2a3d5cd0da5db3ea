/*
 * Log verbosity options; Disable is zero, so it is the default.
 */
namespace UMP
{
	#region Enums

	public enum LogDetail
	{
		Disable,
		Debug,
		Error,
		Warning
	}

	#endregion Enums
}
