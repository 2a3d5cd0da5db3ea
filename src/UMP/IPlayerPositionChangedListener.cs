/*
 * Callback contract receiving each new playback position as a float.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerPositionChangedListener
	{
		void OnPlayerPositionChanged(float position);
	}

	#endregion Listener Interfaces
}
