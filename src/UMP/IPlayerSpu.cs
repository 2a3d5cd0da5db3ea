/*
 * Internal contract for subtitle tracks: list them, get or set the active one, or load a subtitle
 * file from a Uri.
 */
using System;

namespace UMP
{
	#region Wrapper Interfaces

	internal interface IPlayerSpu
	{
		#region Properties

		MediaTrackInfo[] SpuTracks { get; }

		MediaTrackInfo SpuTrack { get; set; }

		#endregion Properties

		#region Methods

		bool SetSubtitleFile(Uri path);

		#endregion Methods
	}

	#endregion Wrapper Interfaces
}
