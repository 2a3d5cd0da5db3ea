using System;

#if UNITY_IOS || UNITY_TVOS || UNITY_WEBGL && !UNITY_EDITOR
using IOS = UnityEngine.iOS;
#endif

using System.Runtime.InteropServices;
using UnityEngine;


using System.Collections.Concurrent;
using FFmpeg.AutoGen;
using UMP.Wrappers;
using NORMEVO;

/* LibVLC Library */

namespace UMP.Wrappers
{
	#region Structs

	// Libvlc structure media track info.
	[StructLayout(LayoutKind.Explicit)]
	public struct libvlc_media_track_info_t
	{
		[FieldOffset(0)]
		public int i_codec;

		[FieldOffset(4)]
		public int i_id;

		[FieldOffset(8)]
		public libvlc_track_type_t i_type;

		[FieldOffset(12)]
		public int i_profile;

		[FieldOffset(16)]
		public int i_level;

		[FieldOffset(20)]
		public libvlc_media_track_info_t_audio audio;

		[FieldOffset(20)]
		public libvlc_media_track_info_t_video video;
	};

	[StructLayout(LayoutKind.Sequential)]
	public struct libvlc_media_track_info_t_audio
	{
		public int i_channels;
		public int i_rate;
	};

	[StructLayout(LayoutKind.Sequential)]
	public struct libvlc_media_track_info_t_video
	{
		public int i_height;
		public int i_width;
	};

	// Libvlc structure audio devices.
	[StructLayout(LayoutKind.Sequential)]
	internal struct libvlc_audio_output_device_t
	{
		public IntPtr p_next;
		[MarshalAs(UnmanagedType.LPStr)]
		public String psz_device;
		[MarshalAs(UnmanagedType.LPStr)]
		public String psz_description;
	};

	// Libvlc structure audio devices.
	[StructLayout(LayoutKind.Sequential)]
	internal struct libvlc_audio_output_t
	{
		[MarshalAs(UnmanagedType.LPStr)]
		public String psz_name;
		[MarshalAs(UnmanagedType.LPStr)]
		public String psz_description;
		public IntPtr p_next;
	};

	// Libvlc structure track descriptor.
	[StructLayout(LayoutKind.Sequential)]
	public struct libvlc_track_description_t
	{
		public int i_id;
		[MarshalAs(UnmanagedType.LPStr)]
		public String psz_name;
		public IntPtr p_next;
	};

	// Descriptor media duration changed
	internal struct media_duration_changed
	{
		public Int64 new_duration;
	};

	// Descriptor media freed
	internal struct media_freed
	{
		public IntPtr md;
	};

	// Descriptor media list
	internal struct media_list_item_added
	{
		public IntPtr item;
		public int index;
	};

	internal struct media_list_item_deleted
	{
		public IntPtr item;
		public int index;
	};

	internal struct media_list_player_next_item_set
	{
		public IntPtr item;
	};

	internal struct media_list_will_add_item
	{
		public IntPtr item;
		public int index;
	};

	internal struct media_list_will_delete_item
	{
		public IntPtr item;
		public int index;
	};

	// Descriptor meta changed
	internal struct media_meta_changed
	{
		public libvlc_meta_t meta_type;
	};

	// Descriptor media parsed changed
	internal struct media_parsed_changed
	{
		public Int32 new_status;
	};

	internal struct media_player_buffering
	{
		public float new_cache;
	};

	// Descriptor media length changed
	internal struct media_player_length_changed
	{
		public Int64 new_length;
	};

	// Descriptor representing media changed
	internal struct media_player_media_changed
	{
		public IntPtr new_media;
	};

	// Descriptor pausable changed
	internal struct media_player_pausable_changed
	{
		public Int32 new_pausable;
	};

	// Descriptor position changed
	internal struct media_player_position_changed
	{
		public float new_position;
	};

	internal struct media_player_seekable_changed
	{
		public Int32 new_seekable;
	};

	internal struct media_player_snapshot_taken
	{
		public IntPtr psz_filename;
	};

	internal struct media_player_time_changed
	{
		public Int64 new_time;
	};

	internal struct media_player_title_changed
	{
		public Int32 new_title;
	};

	// Descriptor of media status change
	internal struct media_state_changed
	{
		public libvlc_state_t new_state;
	};

	internal struct media_subitem_added
	{
		public IntPtr new_child;
	};

	internal struct vlm_media_event
	{
		public IntPtr psz_media_name;
		public IntPtr psz_instance_name;
	};

	#endregion Structs

	#region Enums

	// Libvlc structure media track type.
	public enum libvlc_track_type_t
	{
		libvlc_track_unknown = -1,
		libvlc_track_audio,
		libvlc_track_video,
		libvlc_track_text
	};

	#endregion Enums
}
