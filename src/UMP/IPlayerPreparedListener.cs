/*
 * Callback contract handing over the video Texture2D once the player is prepared.
 */
using UnityEngine;

namespace UMP
{
	#region Listener Interfaces

	public interface IPlayerPreparedListener
	{
		void OnPlayerPrepared(Texture2D videoTexture);
	}

	#endregion Listener Interfaces
}
