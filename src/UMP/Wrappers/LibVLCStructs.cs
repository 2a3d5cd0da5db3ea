/*
 * Lays out the native event record: an event type, a pointer to the source object, and a union of
 * per-event payloads. Read type first, then only the union member that belongs to that event,
 * because every member overlays the same bytes.
 */
using NORMEVO;
using System;
using System.Runtime.InteropServices;

/* Structs handled by LibVLC */

namespace UMP.Wrappers
{
	#region Structs

	/// <summary>
	/// Explicit layout with every field at offset 0 makes this a C-style union; its size is that of
	/// the largest payload, two pointers wide for vlm_media_event.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal struct MediaDescriptorUnion
	{
		#region Fields

		[FieldOffset(0)] public media_meta_changed media_meta_changed;

		[FieldOffset(0)] public media_subitem_added media_subitem_added;

		[FieldOffset(0)] public media_player_buffering media_player_buffering;

		[FieldOffset(0)] public media_duration_changed media_duration_changed;

		[FieldOffset(0)] public media_parsed_changed media_parsed_changed;

		[FieldOffset(0)] public media_freed media_freed;

		[FieldOffset(0)] public media_state_changed media_state_changed;

		[FieldOffset(0)] public media_player_position_changed media_player_position_changed;

		[FieldOffset(0)] public media_player_time_changed media_player_time_changed;

		[FieldOffset(0)] public media_player_title_changed media_player_title_changed;

		[FieldOffset(0)] public media_player_seekable_changed media_player_seekable_changed;

		[FieldOffset(0)] public media_player_pausable_changed media_player_pausable_changed;

		[FieldOffset(0)] public media_list_item_added media_list_item_added;

		[FieldOffset(0)] public media_list_will_add_item media_list_will_add_item;

		[FieldOffset(0)] public media_list_item_deleted media_list_item_deleted;

		[FieldOffset(0)] public media_list_will_delete_item media_list_will_delete_item;

		[FieldOffset(0)] public media_list_player_next_item_set media_list_player_next_item_set;

		[FieldOffset(0)] public media_player_snapshot_taken media_player_snapshot_taken;

		[FieldOffset(0)] public media_player_length_changed media_player_length_changed;

		[FieldOffset(0)] public vlm_media_event vlm_media_event;

		[FieldOffset(0)] public media_player_media_changed media_player_media_changed;

		#endregion Fields
	}

	/// <summary>
	/// Default sequential layout must match the native record, so reordering type, p_obj or
	/// MediaDescriptor would misread every event.
	/// </summary>
	internal struct libvlc_event_t
	{
		#region Fields

		/// <summary>
		/// Decides which union member is valid; for example libvlc_MediaPlayerTimeChanged pairs with
		/// media_player_time_changed.new_time.
		/// </summary>
		public libvlc_event_e type;
		public IntPtr p_obj;

		public MediaDescriptorUnion MediaDescriptor;

		#endregion Fields
	}

	#endregion Structs
}
