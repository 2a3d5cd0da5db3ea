// The four scenes and the persistent objects, as the Unity project holds them: each scene is built
// inactive, its fields are set, then it is activated, so Awake and OnEnable see a whole scene.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Object names given here become the paths that Commands finds by and that Screen prints, so
/// renaming a child changes the commands that reach it.
/// </summary>
public static class Scenes
{
    /// <summary>The tag of what the gaze pointer may select.</summary>
    public const string Selectable = "UISelect";

    /// <summary>
    /// All four scene builders are registered before LoadScene(0) runs. The persistent objects are
    /// made before scene 0, so PersistentManager lookups made while scene 0 wakes find these
    /// configured objects instead of creating bare ones named after the type.
    /// </summary>
    public static void Start()
    {
        Engine.RegisterScene(0, Roam);
        Engine.RegisterScene(1, VrLive);
        Engine.RegisterScene(2, ShuPin);
        Engine.RegisterScene(3, VrMenu);
        CreatePersistent();
        Engine.LoadScene(0);
    }

    static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        // The root is deactivated before anything is added under it, so no child component wakes
        // until the builder activates the root at the end.
        root.SetActive(false);
        return root;
    }

    static GameObject Go(string name, Component parent, bool active = true) { return Go(name, parent.gameObject, active); }
    static GameObject Go(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // A child put under an inactive root stays inactive in the hierarchy even when active is
        // true. The active flag only decides whether it appears once the root is switched on.
        go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(Component parent, string name, bool active = true) where T : Component { return Add<T>(parent.gameObject, name, active); }
    /// <summary>
    /// Makes a named child object and returns the one component it adds to it.
    /// </summary>
    static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    static Text Label(Component parent, string name, string text = "") { return Label(parent.gameObject, name, text); }
    static Text Label(GameObject parent, string name, string text = "")
    {
        Text label = Add<Text>(parent, name);
        label.text = text;
        return label;
    }

    static Image Pic(Component parent, string name) { return Add<Image>(parent, name); }

    static Button Btn(Component parent, string name) { return Btn(parent.gameObject, name); }
    static Button Btn(GameObject parent, string name)
    {
        GameObject go = Go(name, parent);
        // The tag is what lets the gaze pointer select the button.
        go.tag = Selectable;
        // The Image gives the button a graphic, and Screen reports it as a picture.
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    static void Set(object target, string field, object value)
    {
        // Fields are looked up whether public or private. A misspelt name makes GetField return
        // null, and SetValue then throws at start.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    static T Keep<T>(string name) where T : Component
    {
        // Unlike Root, this object is active from the start, so its component wakes as soon as it
        // is added.
        GameObject go = new GameObject(name);
        Object.DontDestroyOnLoad(go);
        return go.AddComponent<T>();
    }

    static void CreatePersistent()
    {
        // Manager's root is built inactive, so every field below is set before Manager wakes when
        // the root is activated.
        GameObject root = Root("Manager");
        Manager manager = root.AddComponent<Manager>();
        Cardboard cardboard = Add<Cardboard>(root, "Cardboard");
        Camera head = Add<Camera>(cardboard, "Head");
        // Tagging the head camera MainCamera is what Camera.main looks up.
        head.tag = "MainCamera";
        CrossCircleControl circle = Add<CrossCircleControl>(head, "Circle");
        circle.circle = Pic(circle, "Reticle").gameObject;
        circle.GvrReticlePointerLoadCircle = Add<MeshRenderer>(circle, "LoadCircle");
        circle.HeadGo = head.gameObject;
        // canSelectUITag and loadTime are not public on CrossCircleControl, so they are written
        // through Set.
        Set(circle, "canSelectUITag", Selectable);
        Set(circle, "loadTime", 1f);
        circle.minXXX = 0.2f;
        circle.minYYY = -0.3f;
        circle.maxYYY = 0.3f;
        // Manager receives the same Cardboard and CrossCircleControl built above.
        manager.CarVr = cardboard;
        manager.CircleControl = circle;
        manager.goCircleControl = circle.gameObject;
        manager.Downloading = Label(root, "Downloading", "正在加载...").gameObject;
        manager.PanelWait = Label(root, "PanelWait", "请稍候...").gameObject;
        manager.PanelShuPinWait = Label(root, "PanelShuPinWait", "正在进入直播间...").gameObject;
        // The colour values are hex strings without a leading "#".
        manager.Color_GongGao_Title = "ff6600";
        manager.Color_GongGao_Content = "ffcc00";
        manager.Color_XiTongXiaoXi_Title = "ff0000";
        manager.Color_XiTongXiaoXi_Content = "ffffff";
        manager.Color_YongHuMing_Title = "33ccff";
        manager.Color_YongHuMing_Content = "ffffff";
        manager.Color_LiWuTiShi_Title = "ff66cc";
        manager.Color_LiWuTiShi_Content = "ffff00";
        // The root is marked to survive scene loads before it is activated.
        Object.DontDestroyOnLoad(root);
        root.SetActive(true);

        GameObject ios = Root("IOS");
        ios.AddComponent<IOS>().texture = new Texture2D { name = "back", width = 100, height = 100 };
        Object.DontDestroyOnLoad(ios);
        ios.SetActive(true);
        Keep<LiveManager>("LiveManager");
        Keep<ChatManager>("ChatManager");
        Keep<WWWManager>("WWWManager");
        Keep<goEscape>("goEscape");
        // The TelvaliaSDK object also carries a GyroController.
        Keep<TelvaliaSDK>("TelvaliaSDK").gameObject.AddComponent<GyroController>();
    }

    // Scene 0: the roam scene behind the native screens.
    static void Roam()
    {
        GameObject root = Root("Roam");
        LoadImage pictures = Add<LoadImage>(root, "Pictures");
        // Eight pictures, Img0 to Img7, are added to lstimage in that order.
        for (int i = 0; i < 8; i++) pictures.lstimage.Add(Pic(pictures, "Img" + i));
        Test1 test = Add<Test1>(root, "Test");
        test.image = Pic(test, "Image");
        test.gobig = Go("Big", test);
        // The Big child carries an Animator.
        test.gobig.AddComponent<Animator>();
        root.SetActive(true);
    }

    /// <summary>
    /// HostInfo, Visiters, Chat, GiftFeed, Task and LoadingPanel are shared by the VR room and the
    /// portrait room, so both rooms get the same child names.
    /// </summary>
    static VrOnline_ZhuBoInfo HostInfo(GameObject parent)
    {
        VrOnline_ZhuBoInfo info = Add<VrOnline_ZhuBoInfo>(parent, "Host");
        info.HeadPic = Pic(info, "Head");
        info.name = Label(info, "Name");
        info.onlineNum = Label(info, "Online");
        info.btnMasterInfo = Btn(info, "Info");
        return info;
    }

    static VrOnline_VisiterList Visiters(GameObject parent)
    {
        VrOnline_VisiterList list = Add<VrOnline_VisiterList>(parent, "Visiters");
        // The visitor list gets five pictures, Pic0 to Pic4.
        for (int i = 0; i < 5; i++) list.visiterPic.Add(Pic(list, "Pic" + i));
        list.btnPre = Btn(list, "Pre");
        list.btnNext = Btn(list, "Next");
        return list;
    }

    static VrOnline_LiaoTian Chat(GameObject parent)
    {
        VrOnline_LiaoTian chat = Add<VrOnline_LiaoTian>(parent, "Chat");
        // The cell is built inactive and handed to the chat as messageUIModel, so it does not show
        // as a message itself.
        duihuaCell cell = Add<duihuaCell>(chat, "Cell", false);
        cell.lb_title = Label(cell, "Title");
        cell.lb_Content = Label(cell, "Content");
        cell.HeadPic = Pic(cell, "Head");
        chat.messageUIModel = cell;
        return chat;
    }

    static VrOnline_SongLiWu GiftFeed(GameObject parent)
    {
        VrOnline_SongLiWu feed = Add<VrOnline_SongLiWu>(parent, "GiftFeed");
        // Likewise, the gift row is inactive and handed to the feed as vrOnlinegiftModel.
        VrOnline_Gift gift = Add<VrOnline_Gift>(feed, "Gift", false);
        gift.userPic = Pic(gift, "User");
        gift.GiftLogo = Pic(gift, "Logo");
        gift.num = Pic(gift, "Num");
        gift.Bg = Pic(gift, "Bg");
        gift.Username = Label(gift, "Name");
        gift.giftName = Label(gift, "GiftName");
        feed.vrOnlinegiftModel = gift;
        return feed;
    }

    static PanelTask Task(Component parent, string name)
    {
        PanelTask task = Add<PanelTask>(parent, name);
        task.title = Label(task, "Title");
        task.content = Label(task, "Content");
        task.giftLogo = Pic(task, "Logo");
        task.completeValue = Label(task, "Progress");
        task.goDoneIcon = Go("Done", task);
        // Each task gets three user rows, User0 to User2, appended to task.user in order.
        for (int i = 0; i < 3; i++)
        {
            UserCommen user = Add<UserCommen>(task, "User" + i);
            user.Pic = Pic(user, "Pic");
            user.name = Label(user, "Name");
            user.countBg = Go("CountBg", user);
            user.count = Label(user, "Count");
            task.user.Add(user);
        }
        return task;
    }

    static VrOnline_PanelLoading LoadingPanel(GameObject parent)
    {
        // The loading panel starts hidden. LiveRoomManager.SetLoadingPanel switches it on and off.
        VrOnline_PanelLoading loading = Add<VrOnline_PanelLoading>(parent, "Loading", false);
        loading.content = Label(loading, "Content");
        loading.btnRealod = Btn(loading, "Reload");
        return loading;
    }

    // Scene 1: the VR live room.
    static void VrLive()
    {
        GameObject root = Root("VRLive");
        // VRLiveManager sits on the scene root, so UIManager's FindObjectOfType finds it once the
        // root is active.
        VRLiveManager live = root.AddComponent<VRLiveManager>();
        live.scrMedia = Add<MediaPlayerCtrl>(root, "Screen");
        // The chained assignment stores the new object in the manager and also keeps it as the
        // parent of the panels below.
        GameObject ui = live.goMainUI = Go("MainUI", root);
        live.vrOnLine_ZhuBoInfo = HostInfo(ui);
        live.vrOnLine_VisiterList = Visiters(ui);

        VrOnline_CaiDan menu = live.vrOnLine_CaiDan = Add<VrOnline_CaiDan>(ui, "Menu");
        menu.btnYinCang = Btn(menu, "Hide");
        menu.btnGift = Btn(menu, "Gift");
        menu.btnYuyin = Btn(menu, "Voice");
        menu.btnTuiChu = Btn(menu, "Exit");

        VrOnline_RenWu tasks = live.vrOnLine_RenWu = Add<VrOnline_RenWu>(ui, "Tasks");
        tasks.btnPre = Btn(tasks, "Pre");
        tasks.btnNext = Btn(tasks, "Next");
        tasks.yeshu = Label(tasks, "Page");
        tasks.TaskPanelList.Add(Task(tasks, "Task0"));
        tasks.TaskPanelList.Add(Task(tasks, "Task1"));

        live.vrOnLine_LiaoTian = Chat(ui);
        live.vrOnLine_SongLiWu = GiftFeed(ui);

        // The gift list starts hidden and holds twelve items, Item0 to Item11, each with a logo,
        // price, task mark and Send button.
        VrOnline_LiWuLieBiao gifts = live.vrOnLine_LiWuLieBiao = Add<VrOnline_LiWuLieBiao>(ui, "GiftList", false);
        gifts.btnPrePage = Btn(gifts, "Pre");
        gifts.btnNextPage = Btn(gifts, "Next");
        gifts.btnClosePanel = Btn(gifts, "Close");
        gifts.PageText = Label(gifts, "Page");
        gifts.accouontNum = Label(gifts, "Balance");
        for (int i = 0; i < 12; i++)
        {
            VrOnLineGiftItem item = Add<VrOnLineGiftItem>(gifts, "Item" + i);
            item.logo = Pic(item, "Logo");
            item.price = Label(item, "Price");
            item.isTask = Go("Task", item);
            item.btn_Send = Btn(item, "Send");
            gifts.giftItem.Add(item);
        }

        VrOnline_YuEBuZu lowBalance = live.vrOnLine_YuEBuZu = Add<VrOnline_YuEBuZu>(ui, "LowBalance", false);
        Label(lowBalance, "Text", "余额不足，请充值");
        lowBalance.btn_Close = Btn(lowBalance, "Close");
        // PanelChongZhi sits on the same object as VrOnline_YuEBuZu and is given the same Close
        // button, so one button serves both scripts.
        PanelChongZhi pay = lowBalance.gameObject.AddComponent<PanelChongZhi>();
        pay.btn_chongzhi = Btn(lowBalance, "Recharge");
        pay.btn_Close = lowBalance.btn_Close;

        VrOnline_LiaoTianChangYongYu talk = live.vrOnLine_LiaoTainChangYongYu = Add<VrOnline_LiaoTianChangYongYu>(ui, "Talk");
        // The phrase list and the voice panel both start hidden under Talk.
        VrOnline_NormalChatList phrases = talk.norChatlist = Add<VrOnline_NormalChatList>(talk, "Phrases", false);
        phrases.btn_publicChat = Btn(phrases, "Voice");
        phrases.btn_closeChatPanel = Btn(phrases, "Close");
        phrases.btn_PrePage = Btn(phrases, "Pre");
        phrases.btn_NextPage = Btn(phrases, "Next");
        phrases.yeshu = Label(phrases, "Page");
        for (int i = 0; i < 3; i++)
        {
            Button button = Btn(phrases, "Item" + i);
            // normalChatItem is added to the button's own object, so the item and its button are
            // one object.
            normalChatItem item = button.gameObject.AddComponent<normalChatItem>();
            item.normaleChat = Label(button, "Text");
            phrases.normalChatItemList.Add(item);
        }
        VrOnline_PublicChat voice = talk.publicChat = Add<VrOnline_PublicChat>(talk, "Voice", false);
        voice.btn_normalChatList = Btn(voice, "Phrases");
        voice.btn_closeChatPanel = Btn(voice, "Close");
        voice.btn_Delete = Btn(voice, "Delete");
        voice.btn_Send = Btn(voice, "Send");
        voice.btn_Continue = Btn(voice, "Continue");
        voice.speachContent = Label(voice, "Content");
        voice.speachLoading = Go("Listening", voice);

        VrOnline_TencentGroup join = live.vrOnLine_TencentGroup = Add<VrOnline_TencentGroup>(ui, "JoinPrompt", false);
        join.btn_Close = Btn(join, "Close");
        join.btn_ChongShi = Btn(join, "Retry");
        // The Retry button's label is a child of the button, not of the prompt.
        join.lb_btnContent = Label(join.btn_ChongShi, "Label");
        join.Loading = Go("Loading", join);
        join.lb_Title = Label(join, "Title");
        join.lb_Content = Label(join, "Content");

        // Reset and the loading panel hang under the root rather than MainUI.
        VrOnline_caidanlan_reset reset = Add<VrOnline_caidanlan_reset>(root, "Reset");
        reset.btnShow = Btn(reset, "Show");
        reset.btnReset = Btn(reset, "Recenter");
        live.panelLoading = LoadingPanel(root);
        root.SetActive(true);
    }

    // Scene 2: the portrait live room.
    static void ShuPin()
    {
        GameObject root = Root("ShuPin");
        // As in the VR room, the root script sits on the root object itself.
        ShuPinCanvas canvas = root.AddComponent<ShuPinCanvas>();
        canvas.scrMedia = Add<MediaPlayerCtrl>(root, "Screen");
        canvas.zhuBoInfo = HostInfo(root);
        canvas.visiterList = Visiters(root);
        canvas.messagePanel = Chat(root);
        canvas.showGiftPanel = GiftFeed(root);
        // Unlike the VR room's task list of two pages, the portrait room has a single Task.
        canvas.panelTask = Task(canvas, "Task");
        ConnectPanel join = canvas.ConnectPanel = Add<ConnectPanel>(root, "JoinPrompt", false);
        join.lb_Content = Label(join, "Content");
        join.btn_ChongShi = Btn(join, "Retry");
        join.btn_Close = Btn(join, "Close");
        canvas.panelLoading = LoadingPanel(root);
        root.SetActive(true);
    }

    // Scene 3: the VR menu and player.
    static void VrMenu()
    {
        GameObject root = Root("VRMenu");
        VrManager vr = root.AddComponent<VrManager>();
        GameObject menu = Go("Menu", root);

        GetCategoryList categories = Add<GetCategoryList>(menu, "Categories");
        // Each row is a title and a category id. GetCategoryList.Awake hands titles[i] and cids[i]
        // to listBtn[i], so these three lists must stay the same length and in the same order.
        string[,] names = { { "精选", "101" }, { "风景", "108" }, { "直播", "47" } };
        // GetLength(0) is the row count, three here.
        for (int i = 0; i < names.GetLength(0); i++)
        {
            Button button = Btn(categories, "Cat" + i);
            VideoListBtn category = button.gameObject.AddComponent<VideoListBtn>();
            category.listTitle = Label(button, "Title");
            categories.listBtn.Add(category);
            categories.titles.Add(names[i, 0]);
            categories.cids.Add(names[i, 1]);
        }

        GetVideoList list = vr.videoList = Add<GetVideoList>(menu, "List");
        list.CategoryList = categories;
        // Every category button is given the same video list.
        foreach (VideoListBtn category in categories.listBtn) category.go = list;
        // Each of the eight tiles adds one entry to six parallel lists, all in the same order, so
        // index i means tile i in every one of them.
        for (int i = 0; i < 8; i++)
        {
            VideoPanel tile = Add<VideoPanel>(list, "Tile" + i);
            tile.title = Label(tile, "Title").gameObject;
            tile.pic = Pic(tile, "Pic").gameObject;
            tile.playBtn = Btn(tile, "Play").gameObject;
            list.videoPanel.Add(tile);
            list.videoPlayBtn.Add(tile.playBtn);
            list.videoOnline.Add(Go("Live", tile));
            list.videoOnlineDefalutBg.Add(Go("DefaultBg", tile));
            list.videoBgDown.Add(Go("BgDown", tile));
        }

        VideoSlide pager = list.videoSlide_panel = Add<VideoSlide>(menu, "Pager");
        pager.page_text = Label(pager, "Page");
        pager.allPage_text = Label(pager, "AllPage");
        // The pager keeps the Pre and Next buttons' Images, not the Buttons.
        pager.pre_btn = Btn(pager, "Pre").GetComponent<Image>();
        pager.next_btn = Btn(pager, "Next").GetComponent<Image>();
        pager.videolist_Panel = list;

        // The live list component itself is not kept. It only gets one picture, LPanel.
        Pic(Add<GetLiveList>(menu, "LiveList"), "LPanel");

        Loading loading = vr.loading = Add<Loading>(menu, "Loading");
        loading.loading = Go("Spinner", loading);

        // VrManager and the video list hold the same TipPanel.
        TipPanel tip = vr.tipPanel = list.tipPanel = Add<TipPanel>(root, "Tip", false);
        tip.tip = Label(tip, "Text");
        tip.btnClose = Btn(tip, "Close");

        // VrManager and the video list likewise share one player, which starts hidden.
        VideoControl player = vr.videoControlPanel = list.videoControl = Add<VideoControl>(root, "Player", false);
        player.menuCanvas = menu;
        player.title = Label(player, "Title");
        player.proceSlider = Add<Slider>(player, "Progress");
        // The progress slider carries the gaze tag, so it can be selected like a button.
        player.proceSlider.tag = Selectable;
        player.proceSlider.transform.position = new Vector3(0, 0, 10);
        player.wait = Label(player, "Wait", "视频缓冲中...");
        player.IOS_InitVideo_Loading = Go("WaitView", player);
        player.currentTime = Label(player, "Time");
        player.allTime = Label(player, "Duration");
        GameObject controls = player.goVideoMenuPanel = Go("Controls", player);
        player.goPlayVideo = Btn(controls, "Play").gameObject;
        player.goPauseVideo = Btn(controls, "Pause").gameObject;
        player.goBackBtn = Btn(controls, "Back").gameObject;
        player.goOpenOption = Btn(controls, "OpenOption").gameObject;
        player.goCloseOption = Btn(controls, "CloseOption").gameObject;
        player.goOptionPanel = Go("Options", controls);
        player.voice = new List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            Button level = Btn(player.goOptionPanel, "Volume" + i);
            // The value is copied into a local made inside the loop, so each listener keeps its
            // own level. Volume0 sets 0.1 and Volume9 sets 1.0, while capturing i would give every
            // listener the final i.
            float value = (i + 1) / 10f;
            level.onClick.AddListener(() => player.SetVoiceValue(value));
            player.voice.Add(Pic(level, "Bar").gameObject);
        }
        // The player's stream object starts hidden, like the player.
        player.scrMedia = Add<MediaPlayerCtrl>(root, "Screen", false);

        // One PrepareVideoList is shared by the list and the player and points back to the player,
        // so the list can record a page and the player can ask it for the next video.
        PrepareVideoList prepare = list.prepareVideoList = player.prepareVideoList = Add<PrepareVideoList>(root, "Prepare");
        prepare.videoControl = player;
        root.SetActive(true);
    }
}
