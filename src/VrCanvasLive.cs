using UnityEngine;

/// <summary>
/// Holds references to the live-room panels. InitLiveMenu currently does nothing.
/// </summary>
public class VrCanvasLive : MonoBehaviour
{
    //观众列表
    public GameObject goVisiterList;
    //菜单栏
    public GameObject goCaidanlan;
    //菜单重置按钮
    public GameObject goCaidanlan_Reset;
    //主播信息
    public GameObject goZhubo_Info;
    //聊天
    public GameObject goLiaotian;
    //语言
    public GameObject goYuebuzu;
    //礼物
    public GameObject goSongliwu;
    //礼物列表     左边的
    public GameObject goLiwuxinxi_liebiao;//左边的
    //聊天列表
    public GameObject goLiaotian_Liebiao;

    public void InitLiveMenu()
    {
    }
}
