/*
 * Callback contract for objects told that playback has been paused.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerPausedListener
	{
		void OnPlayerPaused();
	}

	#endregion Listener Interfaces
}
