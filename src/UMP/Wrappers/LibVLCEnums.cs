/* Enums handled by LibVLC */

namespace UMP.Wrappers
{
	#region Enums

	// Libvlc structure events.
	internal enum libvlc_event_e
	{
		/// <summary>
		/// Implicit numbering from 0, so the media events run from 0 to 5.
		/// </summary>
		libvlc_MediaMetaChanged,
		libvlc_MediaSubItemAdded,
		libvlc_MediaDurationChanged,
		libvlc_MediaParsedChanged,
		libvlc_MediaFreed,
		libvlc_MediaStateChanged,

		/// <summary>
		/// Each event group restarts at its own multiple of 0x100, so the high byte gives the
		/// group; here MediaChanged is 256 and NothingSpecial is 257.
		/// </summary>
		libvlc_MediaPlayerMediaChanged = 0x100,
		libvlc_MediaPlayerNothingSpecial,
		libvlc_MediaPlayerOpening,
		libvlc_MediaPlayerBuffering,
		libvlc_MediaPlayerPlaying,
		libvlc_MediaPlayerPaused,
		libvlc_MediaPlayerStopped,
		libvlc_MediaPlayerForward,
		libvlc_MediaPlayerBackward,
		libvlc_MediaPlayerEndReached,
		libvlc_MediaPlayerEncounteredError,
		libvlc_MediaPlayerTimeChanged,
		libvlc_MediaPlayerPositionChanged,
		libvlc_MediaPlayerSeekableChanged,
		libvlc_MediaPlayerPausableChanged,
		libvlc_MediaPlayerTitleChanged,
		libvlc_MediaPlayerSnapshotTaken,
		/// <summary>
		/// Counted on from 0x100, LengthChanged is 0x111 (273).
		/// </summary>
		libvlc_MediaPlayerLengthChanged,

		/// <summary>
		/// List events occupy 0x200 to 0x203 (512 to 515).
		/// </summary>
		libvlc_MediaListItemAdded = 0x200,
		libvlc_MediaListWillAddItem,
		libvlc_MediaListItemDeleted,
		libvlc_MediaListWillDeleteItem,

		/// <summary>
		/// List-view events occupy 0x300 to 0x303.
		/// </summary>
		libvlc_MediaListViewItemAdded = 0x300,
		libvlc_MediaListViewWillAddItem,
		libvlc_MediaListViewItemDeleted,
		libvlc_MediaListViewWillDeleteItem,

		/// <summary>
		/// List-player events occupy 0x400 to 0x402.
		/// </summary>
		libvlc_MediaListPlayerPlayed = 0x400,
		libvlc_MediaListPlayerNextItemSet,
		libvlc_MediaListPlayerStopped,

		/// <summary>
		/// Discoverer events are 0x500 and 0x501.
		/// </summary>
		libvlc_MediaDiscovererStarted = 0x500,
		libvlc_MediaDiscovererEnded,

		/// <summary>
		/// Counting on from 0x600, the last member, StatusError, is 0x60A.
		/// </summary>
		libvlc_VlmMediaAdded = 0x600,
		libvlc_VlmMediaRemoved,
		libvlc_VlmMediaChanged,
		libvlc_VlmMediaInstanceStarted,
		libvlc_VlmMediaInstanceStopped,
		libvlc_VlmMediaInstanceStatusInit,
		libvlc_VlmMediaInstanceStatusOpening,
		libvlc_VlmMediaInstanceStatusPlaying,
		libvlc_VlmMediaInstanceStatusPause,
		libvlc_VlmMediaInstanceStatusEnd,
		libvlc_VlmMediaInstanceStatusError,
	};

	// Libvlc structure log level.
	public enum libvlc_log_level
	{
		/// <summary>
		/// No member has value 1, so a native level of 1 would cast to an unnamed value.
		/// </summary>
		LIBVLC_DEBUG = 0, /**< Debug message */
		LIBVLC_NOTICE = 2, /**< Important informational message */
		LIBVLC_WARNING = 3,  /**< Warning (potential error) message */
		LIBVLC_ERROR = 4  /**< Error message */
	};

	// Libvlc structure metadata.
	internal enum libvlc_meta_t
	{
		/// <summary>
		/// Implicit numbering from 0: Title is 0 and TrackID is 16.
		/// </summary>
		libvlc_meta_Title,
		libvlc_meta_Artist,
		libvlc_meta_Genre,
		libvlc_meta_Copyright,
		libvlc_meta_Album,
		libvlc_meta_TrackNumber,
		libvlc_meta_Description,
		libvlc_meta_Rating,
		libvlc_meta_Date,
		libvlc_meta_Setting,
		libvlc_meta_URL,
		libvlc_meta_Language,
		libvlc_meta_NowPlaying,
		libvlc_meta_Publisher,
		libvlc_meta_EncodedBy,
		libvlc_meta_ArtworkURL,
		libvlc_meta_TrackID,
	};

	// Libvlc structure states.
	internal enum libvlc_state_t
	{
		/// <summary>
		/// NothingSpecial is 0 through Error 7; media_state_changed carries one of these as
		/// new_state.
		/// </summary>
		libvlc_NothingSpecial,
		libvlc_Opening,
		libvlc_Buffering,
		libvlc_Playing,
		libvlc_Paused,
		libvlc_Stopped,
		libvlc_Ended,
		libvlc_Error,
	};

	#endregion Enums
}
