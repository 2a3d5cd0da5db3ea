/* Enums handled by LibVLC */

namespace UMP.Wrappers
{
	#region Enums

	// Libvlc structure events.
	internal enum lib_event
	{
		/// <summary>
		/// Implicit numbering from 0, so the media events run from 0 to 5.
		/// </summary>
		lib_MediaMetaChanged,
		lib_MediaSubItemAdded,
		lib_MediaDurationChanged,
		lib_MediaParsedChanged,
		lib_MediaFreed,
		lib_MediaStateChanged,

		/// <summary>
		/// Each event group restarts at its own multiple of 0x100, so the high byte gives the
		/// group; here MediaChanged is 256 and NothingSpecial is 257.
		/// </summary>
		lib_MediaPlayerMediaChanged = 0x100,
		lib_MediaPlayerNothingSpecial,
		lib_MediaPlayerOpening,
		lib_MediaPlayerBuffering,
		lib_MediaPlayerPlaying,
		lib_MediaPlayerPaused,
		lib_MediaPlayerStopped,
		lib_MediaPlayerForward,
		lib_MediaPlayerBackward,
		lib_MediaPlayerEndReached,
		lib_MediaPlayerEncounteredError,
		lib_MediaPlayerTimeChanged,
		lib_MediaPlayerPositionChanged,
		lib_MediaPlayerSeekableChanged,
		lib_MediaPlayerPausableChanged,
		lib_MediaPlayerTitleChanged,
		lib_MediaPlayerSnapshotTaken,
		/// <summary>
		/// Counted on from 0x100, LengthChanged is 0x111 (273).
		/// </summary>
		lib_MediaPlayerLengthChanged,

		/// <summary>
		/// List events occupy 0x200 to 0x203 (512 to 515).
		/// </summary>
		lib_MediaListItemAdded = 0x200,
		lib_MediaListWillAddItem,
		lib_MediaListItemDeleted,
		lib_MediaListWillDeleteItem,

		/// <summary>
		/// List-view events occupy 0x300 to 0x303.
		/// </summary>
		lib_MediaListViewItemAdded = 0x300,
		lib_MediaListViewWillAddItem,
		lib_MediaListViewItemDeleted,
		lib_MediaListViewWillDeleteItem,

		/// <summary>
		/// List-player events occupy 0x400 to 0x402.
		/// </summary>
		lib_MediaListPlayerPlayed = 0x400,
		lib_MediaListPlayerNextItemSet,
		lib_MediaListPlayerStopped,

		/// <summary>
		/// Discoverer events are 0x500 and 0x501.
		/// </summary>
		lib_MediaDiscovererStarted = 0x500,
		lib_MediaDiscovererEnded,

		/// <summary>
		/// Counting on from 0x600, the last member, StatusError, is 0x60A.
		/// </summary>
		lib_VlmMediaAdded = 0x600,
		lib_VlmMediaRemoved,
		lib_VlmMediaChanged,
		lib_VlmMediaInstanceStarted,
		lib_VlmMediaInstanceStopped,
		lib_VlmMediaInstanceStatusInit,
		lib_VlmMediaInstanceStatusOpening,
		lib_VlmMediaInstanceStatusPlaying,
		lib_VlmMediaInstanceStatusPause,
		lib_VlmMediaInstanceStatusEnd,
		lib_VlmMediaInstanceStatusError,
	};

	// Libvlc structure log level.
	public enum lib_log_level
	{
		/// <summary>
		/// No member has value 1, so a native level of 1 would cast to an unnamed value.
		/// </summary>
		LIB_DEBUG = 0, /**< Debug message */
		LIB_NOTICE = 2, /**< Important informational message */
		LIB_WARNING = 3,  /**< Warning (potential error) message */
		LIB_ERROR = 4  /**< Error message */
	};

	// Libvlc structure metadata.
	internal enum lib_meta
	{
		/// <summary>
		/// Implicit numbering from 0: Title is 0 and TrackID is 16.
		/// </summary>
		lib_meta_Title,
		lib_meta_Artist,
		lib_meta_Genre,
		lib_meta_Copyright,
		lib_meta_Album,
		lib_meta_TrackNumber,
		lib_meta_Description,
		lib_meta_Rating,
		lib_meta_Date,
		lib_meta_Setting,
		lib_meta_URL,
		lib_meta_Language,
		lib_meta_NowPlaying,
		lib_meta_Publisher,
		lib_meta_EncodedBy,
		lib_meta_ArtworkURL,
		lib_meta_TrackID,
	};

	// Libvlc structure states.
	internal enum lib_state
	{
		/// <summary>
		/// NothingSpecial is 0 through Error 7; media_state_changed carries one of these as
		/// new_state.
		/// </summary>
		lib_NothingSpecial,
		lib_Opening,
		lib_Buffering,
		lib_Playing,
		lib_Paused,
		lib_Stopped,
		lib_Ended,
		lib_Error,
	};

	#endregion Enums
}
