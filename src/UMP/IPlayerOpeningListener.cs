/*
 * Callback contract for objects told that the player has begun opening media.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerOpeningListener
	{
		void OnPlayerOpening();
	}

	#endregion Listener Interfaces
}
