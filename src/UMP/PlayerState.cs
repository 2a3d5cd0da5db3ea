/*
 * Enumerates player lifecycle and event states; Empty has value zero, so it is the default.
 */
namespace UMP
{
	#region Enums

	public enum PlayerState
	{
		Empty,
		Opening,
		Buffering,
		Prepared,
		Playing,
		Paused,
		Stopped,
		EndReached,
		EncounteredError,
		TimeChanged,
		PositionChanged,
		SnapshotTaken
	}

	#endregion Enums
}
