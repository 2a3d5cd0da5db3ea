/*
 * Callback contract for objects told that playback has stopped.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerStoppedListener
	{
		void OnPlayerStopped();
	}

	#endregion Listener Interfaces
}
