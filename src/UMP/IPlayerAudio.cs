/*
 * Internal contract that lists the audio tracks and gets or sets the current one.
 */
namespace UMP
{
	#region Wrapper Interfaces

	internal interface IPlayerAudio
	{
		MediaTrackInfo[] AudioTracks { get; }

		MediaTrackInfo AudioTrack { get; set; }
	}

	#endregion Wrapper Interfaces
}
