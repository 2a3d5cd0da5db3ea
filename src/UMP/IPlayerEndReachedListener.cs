/*
 * Callback contract for objects told that playback reached the end.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerEndReachedListener
	{
		void OnPlayerEndReached();
	}

	#endregion Listener Interfaces
}
