/*
 * Receives PlayerManagerLogs.PlayerLog entries through the OnLogMassage callback.
 */
namespace UMP
{
	/// <summary>
	/// Log Message Listener.
	/// </summary>
	/// 
	public interface ILogMessageListener
	{
		#region Methods


		void OnLogMassage(PlayerManagerLogs.PlayerLog message);

		#endregion Methods

	}
}
