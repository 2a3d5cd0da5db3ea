/*
 * Callback contract receiving each new playback time as a long.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerTimeChangedListener
	{
		void OnPlayerTimeChanged(long time);
	}

	#endregion Listener Interfaces
}
