/*
 * Callback contract for objects told that playback has started.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerPlayingListener
	{
		void OnPlayerPlaying();
	}

	#endregion Listener Interfaces
}
