/*
 * Native audio-track calls on a player handle; tracks are int indexes, and descriptions come back
 * as native pointers with a matching release call.
 */
using System;

namespace UMP.Wrappers
{
	#region Interface

	internal interface IPlayerWrapperAudio
	{
		#region Methods

		int PlayerAudioGetTrackCount(IntPtr mpObj);

		IntPtr PlayerAudioGetTrackDescription(IntPtr mpObj);

		void PlayerAudioTrackDescriptionRelease(IntPtr trackDescription);

		int PlayerAudioGetTrack(IntPtr mpObj);

		int PlayerAudioSetTrack(IntPtr mpObj, int audioIndex);

		#endregion Methods

	}

	#endregion Interface

}
