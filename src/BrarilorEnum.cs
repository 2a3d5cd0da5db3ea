/// <summary>
/// 消息类型
/// </summary>
public enum MessageEnum
{
    /// <summary>
    /// Explicit zero start; later members count up by one, so chat is 1, Visitermessage 2 and
    /// GiftMessage 3.
    /// </summary>
    enterRoom=0,
    chat,
    Visitermessage,
    GiftMessage
}

/// <summary>
/// 下载图片的类型
/// </summary>
public enum PicType
{
    /// <summary>
    /// Starts at 0, so userHeadPic is 1, giftPic 2 and taskUserPic 3.
    /// </summary>
    masterHeadPic=0,
    userHeadPic,
    giftPic,
    taskUserPic,

}

/// <summary>
/// 当前场景是哪个场景
/// </summary>
public enum SceneType
{
    /// <summary>
    /// 主场景（roam scene）
    /// </summary>
    MainScence = 0,
    /// <summary>
    /// Vr横屏
    /// </summary>
    VrHengPin,
    /// <summary>
    /// 竖屏场景
    /// </summary>
    ShuPin,
    /// <summary>
    /// 点播菜单
    /// </summary>
    DianBoMenu,

}

/// <summary>
/// 退出到哪个场景
/// </summary>
public enum TuiChuType
{
    /// <summary>
    /// HengPing is 0 and ShuPing is 1.
    /// </summary>
    HengPing=0,
    ShuPing,
}
