/*
 * Declares a uint-wrapping size_t struct and a three-value RequestStatus enum.
 */
namespace FFmpeg.AutoGen
{
    public struct size_t
    {
        public uint value;
    }
}

namespace NORMEVO
{
    public enum RequestStatus
    {
        None = 0,
        OK,
        Error
    }
}
