/// <summary>
/// 声音类型
/// </summary>
enum SoundType
{
    /// <summary>
    /// The only member, so it is also the default value 0.
    /// </summary>
    S16N
}
