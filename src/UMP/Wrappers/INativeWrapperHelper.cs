/*
 * Contract for the native helper library that ties a native player handle, mpObj, to Unity
 * textures, a frame buffer, a render-event function, and event and log callbacks. The callbacks
 * are passed in as raw IntPtr function pointers, not delegates.
 */
using System;

namespace UMP.Wrappers
{
	#region Interface


	internal interface INativeWrapperHelper
	{
		#region Properties


		string LibraryName { get; }

		#endregion Properties

		#region Methods


		int NativeHelperInit();

		void NativeHelperUpdateIndex(IntPtr mpObj);

		/// <summary>
		/// Unlike NativeHelperUpdateTexture, this also takes the width, height and a data pointer
		/// for the texture.
		/// </summary>
		void NativeHelperSetTexturePointer(IntPtr mpObj, IntPtr texture, int width, int height, IntPtr data);


		IntPtr NativeHelperGetTexturePointer(IntPtr mpObj);

		void NativeHelperUpdateTexture(IntPtr mpObj, IntPtr texture);

		void NativeHelperSetFrameBuffer(IntPtr mpObj, IntPtr buffer);

		void NativeHelperUpdateFrameBuffer(IntPtr mpObj);

		void NativeHelperTextureVerticalFlipState(IntPtr mpObj, bool state);



		IntPtr NativeHelperDecodeAudioSamples(IntPtr samples, int length);

		IntPtr NativeHelperGetRenderEventFunc();

		void NativeHelperSetPlayerEventsHandler(IntPtr mpObj, IntPtr callback);

		IntPtr NativeHelperGetLibLogHandler();

		void NativeHelperSetLibManageCallback(IntPtr mpObj, IntPtr callback);

		void NativeHelperSetManageLogCallback(IntPtr callback);


		#endregion Methods

	}

	#endregion Interface

}
