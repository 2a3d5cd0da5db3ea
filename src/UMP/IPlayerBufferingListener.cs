/*
 * Callback contract receiving buffering progress from the player as a float percentage.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerBufferingListener
	{
		void OnPlayerBuffering(float percentage);
	}

	#endregion Listener Interfaces
}
