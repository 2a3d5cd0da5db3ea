/*
 * Callback contract receiving the file path of each snapshot taken.
 */
namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerSnapshotTakenListener
	{
		void OnPlayerSnapshotTaken(string path);
	}

	#endregion Listener Interfaces
}
