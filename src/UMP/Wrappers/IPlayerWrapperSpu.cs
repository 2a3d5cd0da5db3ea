/*
 * Native subtitle calls on a player handle: count, describe, get or set the track by int index, or
 * load a file from a path.
 */
using System;

namespace UMP.Wrappers
{
	#region Interface

	internal interface IPlayerWrapperSpu
	{
		#region Methods

		int PlayerSpuGetCount(IntPtr mpObj);

		IntPtr PlayerSpuGetDescription(IntPtr mpObj);

		int PlayerSpuGet(IntPtr mpObj);

		int PlayerSpuSet(IntPtr mpObj, int spuIndex);

		int PlayerSpuSetFile(IntPtr mpObj, string path);

		#endregion Methods

	}

	#endregion Interface

}
