/*
 * Callback contract for objects told that the player encountered an error.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerEncounteredErrorListener
	{
		void OnPlayerEncounteredError();
	}

	#endregion Listener Interfaces
}
