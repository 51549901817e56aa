/*
 * Builds and runs a single loading overlay. getInstance creates it under the scene's Anchor. show
 * picks a background, pushes the main UI off screen and starts the tip and hide timers, setPrgress
 * feeds the bar, and hide fades the overlay out. Unity calls Start only after the creating code
 * returns, so show and setPrgress called right after getInstance only store _type, uiPanelDepth,
 * barStr, barValue and isBarVisible, and Start applies them. A hide request in the first second is
 * remembered and replayed by canHideFunc. changeScene moves the overlay between scene roots and
 * destroys the objects of the stage being left.
 */
using System;

using UnityEngine;
public class LoadingScreenC : MonoBehaviour
{
    /// <summary>
    /// Show types used by show and changeScene. BEGIN_LOAD and CODE_UPDATE are never hidden by the
    /// timer, and BEGIN_LOAD also gets past the already-showing guard in show.
    /// </summary>
    public const int BEGIN_LOAD = 0;
    public const int ENTER_LOAD = 1;
    public const int CODE_UPDATE = 2;
    public const int LOGIN = 3;
    /// <summary>
    /// Seconds after show before loads other than BEGIN_LOAD and CODE_UPDATE call hide on their
    /// own.
    /// </summary>
    private const float MAXDELAY_TIME = 13.0f;
    static public bool isChangeScene = false;
    /// <summary>
    /// Minimum seconds the overlay stays up; earlier hide requests are finished by canHideFunc.
    /// </summary>
    private const float MINDELAY_TIME = 1.0f;
    private int msgIndex = 0;
    private static LoadingScreenC instance = null;
    private UILabel tipsLabel = null;
    private BoxCollider panelCollider;


    /// <summary>
    /// Tip texts: onFrame puts one at random into tipsLabel, and show repeats this every three
    /// seconds.
    /// </summary>
    private string[] msgArr = new string[]{ "封神台副本产出悟性可用于提升技能",
                                            "参加万宝殿副本可获得丰厚的铜钱奖励", 
                                            "神宠提升材料可在仙踪林副本中获得", 
                                            "参加玉虚圣地副本可获得大量的强化石", 
                                            "玄天关副本产出大量的附灵石", 
                                            "屠魔阵副本产出各种珍贵的宝石", 
                                            "装备进阶所需的进阶石只能通过百宝库获得", 
                                            "每天的副本购买次数有限，不容错过",
                                            "提升VIP等级可增加副本购买次数",
                                            "百宝库可获得大量的装备和经验丹", 
                                            "商店里可进行各种药品的购买和一些材料的兑换", 
                                            "橙色装备是最强的装备", 
                                            "强化装备可获得大量属性", 
                                            "装备传承可将强化、附灵、幸运属性转移到新装备上", 
                                            "幸运值可以提高出最大攻击的概率", 
                                            "悟性可通过封神台和竞技场获得", 
                                            "神骑进化可获得大量属性和超炫外形", 
                                            "神宠融合可提升主宠的资质", 
                                            "积极参加仙盟活动可获得大量仙盟贡献", 
                                            "仙盟贡献可用于学习仙盟技能和购买仙盟商店的物品", 
                                            "每天20：35的封神会，可与各路高手一较高下", 
                                            "每周二，四，六21点的仙盟对决，第一仙盟的荣誉之战", 
                                            "竞技场每天结算一次，根据排名可获得大量的悟性和铜钱奖励", 
                                            "游戏比较卡的时候可在“性能设置”处对显示进行屏蔽", 
                                            "完成每天的环式和试炼任务可获得大量经验", 
                                            "挑战boss可获得大量的珍稀装备", 
                                            "提升VIP等级可领取丰厚奖励和永久享受各种特权", 
                                            "切换PK模式可攻击相应的玩家", 
                                            "恶意杀人会增加杀戮值" };


    UIPanel txtContain;
    UIPanel topContain;
    UISprite transparentBg;//点击屏蔽按钮    

    /// <summary>
    /// Cached bar text and value, so setPrgress works before Start has created loadBar.
    /// </summary>
    string barStr = string.Empty;
    LoadProgressBarC loadBar;

    private int uiPanelDepth = 0;

    /// <summary>
    /// Design size of the background art; bgs and the bar strips are made two units larger than
    /// this.
    /// </summary>
    private int bgWidth = MapConfigC.DEFAULT_WIDTH;
    private int bgHeight = MapConfigC.DEFAULT_HEIGHT;

    private GameObject go;

    /// <summary>
    /// Static, so it is shared by every instance. While it is true, show ignores every type except
    /// BEGIN_LOAD.
    /// </summary>
    public static bool isShow = false;
    //显示几率的进度
    public float barValue = 0;

    private bool isBarVisible = false;

    /// <summary>
    /// Fade level given to txtContain: show resets it to 1, and downAlpla lowers it to 0.
    /// </summary>
    private float currentAlpla = 1;

    //0代表代码更新中，1代表进入游戏
    private int _type = 0;

    /// <summary>
    /// canHide turns true MINDELAY_TIME after show. isHideRequested records that hide was already
    /// asked for, so canHideFunc can complete it.
    /// </summary>
    private bool canHide = false;
    private bool isHideRequested = false;//因为逻辑请求数据已经完毕


    private SimpleBgC bgs;
    private SimpleBgC bgs2;

    private UISprite barBg;
    private UISprite barBg2;

    private UITexture bgLoading;

    private SimpleBgC backBg;
    private bool hasBg = false;
    private static GameObject login_bgPanel;

    private static GameObject login_cam;

    private static GameObject login_model;

    private static GameObject login_Root;

    /// <summary>
    /// Main interface, found by name, and its original local position, both cached the first time
    /// SetIsHideMainUI finds it.
    /// </summary>
    GameObject mainUI = null;
    Vector3 pos = Vector3.zero;

    void Start()
    {
        txtContain = NGUITools.AddChild<UIPanel>(gameObject);
        txtContain.name = "mcContain";
        txtContain.transform.localPosition = new Vector3(0f, 0f, 0f);
        txtContain.transform.localScale = Vector3.one;
        txtContain.depth = uiPanelDepth;

        // Fixed render queues: topContain starts at 3600, 100 above this panel's 3500, so the
        // label and bar draw over the backgrounds.
        txtContain.renderQueue = UIPanel.RenderQueue.StartAt;
        txtContain.startingRenderQueue = 3500;
        txtContain.transform.localPosition = new Vector3(0f, 0f, 0f);

        topContain = NGUITools.AddChild<UIPanel>(txtContain.gameObject);
        topContain.name = "topContain";
        topContain.transform.localPosition = new Vector3(0f, 0f, -100f);
        topContain.transform.localScale = Vector3.one;
        topContain.depth = uiPanelDepth + 10;
        topContain.renderQueue = UIPanel.RenderQueue.StartAt + 100;
        topContain.startingRenderQueue = 3600;
        topContain.transform.localPosition = new Vector3(0f, 0f, 0f);
        tipsLabel = UICreateC.createLabel(topContain.gameObject, string.Empty, 0, 0, 100, 30);
        tipsLabel.pivot = UIWidget.Pivot.Center;
        tipsLabel.alignment = NGUIText.Alignment.Center;
        tipsLabel.effectStyle = UILabel.Effect.None;
        tipsLabel.color = new Color32(0x40, 0xFF, 0x41, 0xFF);
        tipsLabel.depth = 3;
        tipsLabel.fontSize = 20;
        tipsLabel.bitmapFont = MyUISettingsC.assetFont;
        {
            // bgs2 fills the screen in pixels and starts hidden; randomBgPic or show decides which
            // of the two backgrounds is visible.
            bgs2 = UICreateC.createSimpleBgC(txtContain.gameObject, string.Empty, 0, 0, Screen.width, Screen.height, 0);
            bgs2.loadOverFun = loadBgComplete;
            bgs2.depth = 1;
            bgs2.transform.localPosition = Vector3.zero;
            bgs2.name = "bgs2";
            if (_type == ENTER_LOAD)
            {
                bgs2.Url = "loading/loading2.jpg";
            }
            bgs2.gameObject.SetActive(false);
            // _type is still 0 here unless show ran first. BEGIN_LOAD and CODE_UPDATE get the
            // first picture and every other type the second.
            bgs = UICreateC.createSimpleBgC(txtContain.gameObject, string.Empty, 0, 0, bgWidth + 2, bgHeight + 2, 0);
            bgs.loadOverFun = loadBgComplete;
            bgs.depth = 1;
            bgs.transform.localPosition = Vector3.zero;
            bgs.name = "bgs";
            if (_type == BEGIN_LOAD)
            {
                bgs.Url = "loading/loading1.jpg";
            }
            else if (_type == CODE_UPDATE)
            {
                bgs.Url = "loading/loading1.jpg";
            }
            else
            {
                bgs.Url = "loading/loading2.jpg";

            }
            if (_type != ENTER_LOAD)
            {
                bgs.gameObject.SetActive(true);
            }
            randomBgPic();
        }
        if (MyUISettingsC.atlas != null)
        {
            // Black backing at depth -5 sits behind everything and is 4 units larger than the
            // virtual screen, so no edge shows. Without the shared atlas, a plain image is used
            // instead.
            transparentBg = UICreateC.createUISprite(txtContain.gameObject, "black_bg", 0, 0, null, null);
            transparentBg.name = "transparentBg";
            transparentBg.atlas = MyUISettingsC.atlas;
            transparentBg.type = UIBasicSprite.Type.Sliced;

            transparentBg.spriteName = "black_bg";
            transparentBg.pivot = UIWidget.Pivot.Center;
            transparentBg.color = new Color(0, 0, 0, 1);
            transparentBg.depth = -5;
            transparentBg.SetDimensions(MapConfigC.V_width + 4, MapConfigC.V_height + 4);
            transparentBg.transform.localPosition = new Vector3(0f, 0, 0f);
        }
        else
        {
            backBg = UICreateC.createSimpleBgC(txtContain.gameObject, "win/blackImage.png", 0, 0, MapConfigC.V_width + 4, MapConfigC.V_height, 0);
            backBg.name = "backBg";
            backBg.pivot = UIWidget.Pivot.Center;
            backBg.type = UIBasicSprite.Type.Sliced;
            backBg.depth = -5;
        }

        loadBar = UICreateC.create<LoadProgressBarC>(topContain.gameObject, 0, 0, 0);
        loadBar.name = "loadBar";
        loadBar.setDepth(uiPanelDepth + 3);
        loadBar.setText(barStr);
        loadBar.setValue((int)barValue);
        loadBar.gameObject.SetActive(isBarVisible);
        // The collider is twice the virtual screen size and catches clicks, so widgets underneath
        // cannot be pressed while the overlay is up.
        panelCollider = NGUITools.AddWidgetCollider(gameObject);
        panelCollider.center = new Vector3(0f, 0f, 0f);
        panelCollider.size = new Vector3(MapConfigC.V_width * 2, MapConfigC.V_height * 2, 0f);

        // The bar strips need the update atlas. Until it exists, InitBarBg is polled every 0.01
        // seconds, and it cancels its own polling once the atlas is there.
        if (MyUISettingsC.atlasAutoUpdate == null)
        {
            InvokeRepeating("InitBarBg", 0.01f, 0.01f);
        }
        else
        {
            InitBarBg();
        }
        changePos();
        onFrame();
    }

    private void InitBarBg()
    {
        if (MyUISettingsC.atlasAutoUpdate == null)
        {
            return;
        }
        if (IsInvoking("InitBarBg"))
        {
            CancelInvoke("InitBarBg");
        }
        if (null == barBg)
        {
            barBg = UICreateC.createUISprite(topContain.gameObject, "progressBar_di4", 0, 0, null, MyUISettingsC.atlasAutoUpdate);
            barBg.name = "barBg";
            barBg.pivot = UIWidget.Pivot.Bottom;
            barBg.depth = 2;
            barBg.SetDimensions(bgWidth + 2, 150);
        }
        if (null == barBg2)
        {
            barBg2 = UICreateC.createUISprite(topContain.gameObject, "progressBar_di4", 0, 0, null, MyUISettingsC.atlasAutoUpdate);
            barBg2.name = "barBg2";
            barBg2.pivot = UIWidget.Pivot.Top;
            barBg2.flip = UIBasicSprite.Flip.Vertically;
            barBg2.depth = 2;
            barBg2.SetDimensions(bgWidth + 2, 150);
        }

        // The strips hang off the screen edges. At V_height 640, barBg's bottom sits at y=272 and
        // its 150 units run past the top edge at 320, leaving 48 visible. barBg2's top sits at
        // -320+54-21+50=-237, leaving 83 units visible above the bottom edge.
        barBg.transform.localPosition = new Vector3(0, MapConfigC.V_height * 0.5f - 48, 0f);
        barBg2.transform.localPosition = new Vector3(0f, -MapConfigC.V_height * 0.5f + 54 - 21 + 50, 0f);
    }

    private void changePos()
    {
        if (null != tipsLabel)
        {
            // At V_height 640 the tip sits at y=-262, just above the bar at -287.
            tipsLabel.transform.localPosition = new Vector3(0, -MapConfigC.V_height * 0.5f + 54 + 10 - 6);
        }
        if (null != loadBar)
        {
            // x=-568 is half of the 1136 design width, so the bar starts at the left edge of the
            // design area.
            loadBar.transform.localPosition = new Vector3(-568, -MapConfigC.V_height * 0.5f + 54 - 21);
        }
    }

    private void onFrame()
    {
        // Random.Range with ints excludes the upper bound, so the index is always valid; the same
        // tip can come up twice in a row.
        msgIndex = UnityEngine.Random.Range(0, msgArr.Length);
        if (tipsLabel != null)
        {
            tipsLabel.text = msgArr[msgIndex];
        }
    }

    /// <summary>
    /// Acts only for ENTER_LOAD, and only once both backgrounds exist.
    /// </summary>
    private void randomBgPic()
    {
        if (bgs2 == null || bgs == null)
        {
            return;
        }
        if (_type != ENTER_LOAD)
        {
            return;
        }
        // i runs from 0 to 9: values 6 to 9 (four chances in ten) show bgs, and 0 to 5 show bgs2.
        int i = UnityEngine.Random.Range(0, 10);
        if (i > 5)
        {
            bgs2.gameObject.SetActive(false);
            bgs.gameObject.SetActive(true);
        }
        else
        {
            bgs2.gameObject.SetActive(true);
            bgs.gameObject.SetActive(false);
        }
    }

    private void loadBgComplete(string path)
    {
    }


    #region 公共静态函数
    /// <summary>
    /// Creates the overlay on the first call. An active object named Anchor must exist, because its
    /// layer and transform are used directly; the overlay takes that layer and sits at z=-500 under
    /// it.
    /// </summary>
    public static LoadingScreenC getInstance()
    {
        if (instance == null)
        {
            GameObject _go = new GameObject();
            instance = _go.AddComponent<LoadingScreenC>();
            instance.go = _go;
            instance.go.name = "LoadingScreenC";
            instance.go.transform.localScale = Vector3.one;
            GameObject obj = GameObject.Find("Anchor");
            instance.go.layer = obj.layer;
            instance.go.transform.parent = obj.transform;
            instance.go.transform.localScale = new Vector3(1, 1, 1);
            instance.go.transform.localRotation = Quaternion.identity;
            instance.go.transform.localPosition = new Vector3(0, 0, -500);
        }
        return instance;
    }

    /// <summary>
    /// Values above 100 are clamped and lower ones pass through. The bar receives the truncated
    /// int, so 99.9 shows 99. Before Start runs, the values are only stored.
    /// </summary>
    public void setPrgress(string str, float value)
    {
        isBarVisible = true;
        barStr = str;
        if (value > 100f)
        {
            value = 100;
        }
        barValue = value;

        if (loadBar)
        {
            loadBar.gameObject.SetActive(true);
            loadBar.setText(str);
            loadBar.setValue((int)value);
        }
    }

    public void show(int type = ENTER_LOAD, int pro = 100)
    {
        // A show while the overlay is up is ignored unless it is BEGIN_LOAD, which runs again to
        // reset the text, depth and timers.
        if (isShow && type != BEGIN_LOAD)
        {
            return;
        }

        // Cancelling first keeps repeated shows from stacking several tip timers.
        CancelInvoke("onFrame");
        InvokeRepeating("onFrame", 3f, 3f);
        onFrame();
        if (type == ENTER_LOAD)
        {
            randomBgPic();
        }
        else if (type == BEGIN_LOAD || type == CODE_UPDATE)
        {
            if (bgs2 != null)
            {
                bgs2.gameObject.SetActive(false);
            }
            if (bgs != null)
            {
                bgs.gameObject.SetActive(true);
            }
        }
        else
        {
            if (bgs2 != null)
            {
                bgs2.gameObject.SetActive(false);
            }
            if (bgs != null)
            {
                bgs.gameObject.SetActive(false);
            }
        }
        // The main UI is moved aside before the overlay appears; hide moves it back.
        SetIsHideMainUI(true);
        this.gameObject.SetActive(true);
        isShow = true;
        currentAlpla = 1f;

        // Stored for Start, which may run after this call and uses it to choose the background.
        _type = type;

        // Update checks use depth 0 and later loads use 50. The bar gets 100 more than its panel
        // so it draws over the panel's other widgets.
        if (type == BEGIN_LOAD)
        {
            uiPanelDepth = 0;

            setPrgress("正在检查更新.....", pro);
        }
        else
        {
            uiPanelDepth = 50;

            setPrgress("加载中.....", pro);
        }
        if (txtContain != null)
        {
            txtContain.alpha = currentAlpla;
            txtContain.depth = topContain.depth = uiPanelDepth;
            if (loadBar != null)
            {
                loadBar.setDepth(uiPanelDepth + 100);
            }
        }
        // Resets the gate: hide calls in the next MINDELAY_TIME seconds only set isHideRequested.
        canHide = false;
        isHideRequested = false;

        CancelInvoke("canHideFunc");
        CancelInvoke("hide");
        // Update stages stay until hide is called; all other types close themselves after
        // MAXDELAY_TIME.
        if ((type != BEGIN_LOAD) && (type != CODE_UPDATE))
        {
            Invoke("hide", MAXDELAY_TIME);
        }
        Invoke("canHideFunc", MINDELAY_TIME);
        changePos();
    }

    /// <summary>
    /// oldType names the stage being left. Each branch moves the overlay under the next scene's
    /// anchor at z=-200, shows or hides it, and then destroys that stage's roots under both
    /// spellings of their names.
    /// </summary>
    public void changeScene(int oldType, int newType)
    {
        GameObject obj;
        if (oldType == CODE_UPDATE)
        {
            obj = GameObject.Find("AutoUpdate/Camera/Anchor");
            if (obj != null && instance != null)
            {
                instance.go.layer = obj.layer;
                instance.go.transform.parent = obj.transform;
                instance.go.transform.localScale = Vector3.one;
                instance.go.transform.localPosition = new Vector3(0f, 0, -200f);
            }
            // BEGIN_LOAD gets past the show guard, so this always refreshes the overlay.
            getInstance().show(BEGIN_LOAD);
            GameObject codeUpdateObj = GameObject.Find("codeUpdate");
            GameObject codeUpdateNew = GameObject.Find("CodeUpdate");
            if (codeUpdateObj != null)
            {
                GameObject.Destroy(codeUpdateObj);
            }
            if (codeUpdateNew != null)
            {
                GameObject.Destroy(codeUpdateNew);
            }
        }
        if (oldType == BEGIN_LOAD)
        {
            obj = GameObject.Find("UI Root (2D)/Camera/Anchor");
            if (obj != null && instance != null)
            {
                instance.go.layer = obj.layer;
                instance.go.transform.parent = obj.transform;
                instance.go.transform.localScale = Vector3.one;
                instance.go.transform.localPosition = new Vector3(0f, 0, -200f);
            }
            // The fade starts only if the one-second gate has passed; otherwise canHideFunc
            // finishes the hide later.
            getInstance().hide();
            GameObject autoUpdateObj = GameObject.Find("autoupdate");
            GameObject autoUpdateObjNew = GameObject.Find("AutoUpdate");
            if (autoUpdateObj != null)
            {
                GameObject.Destroy(autoUpdateObj);
            }
            if (autoUpdateObjNew != null)
            {
                GameObject.Destroy(autoUpdateObjNew);
            }
        }
        if (oldType == LOGIN)
        {
            obj = GameObject.Find("UI Root (2D)/Camera/Anchor");
            if (obj != null && instance != null)
            {
                instance.go.layer = obj.layer;
                instance.go.transform.parent = obj.transform;
                instance.go.transform.localScale = Vector3.one;
                instance.go.transform.localPosition = new Vector3(0f, 0, -200f);
            }
            // The game-entry bar starts at 0. The login objects are destroyed only if the static
            // fields hold them.
            getInstance().show(ENTER_LOAD, 0);

            //销毁登陆场景中的背景
            if (login_bgPanel != null)
            {
                GameObject.Destroy(login_bgPanel);
            }
            //销毁登陆场景中的模型相机
            if (login_cam != null)
            {
                GameObject.Destroy(login_cam);
            }
            //销毁登陆场景的模型Root
            if (login_model != null)
            {
                GameObject.Destroy(login_model);
            }
            //销毁登陆场景的UIRoot
            if (login_Root != null)
            {
                GameObject.Destroy(login_Root);
            }
        }
    }
    #endregion

    /// <summary>
    /// Runs once, MINDELAY_TIME after show, and completes a hide that arrived too early.
    /// </summary>
    private void canHideFunc()
    {
        CancelInvoke("canHideFunc");
        canHide = true;
        if (isHideRequested)
        {
            hide();
        }
    }

    public void hide()
    {
        // The main UI is restored and the request recorded even when the fade cannot start yet.
        SetIsHideMainUI(false);
        isHideRequested = true;
        isBarVisible = false;
        if (!canHide || !isShow)
        {
            return;
        }
        isShow = false;

        CancelInvoke("hide");
        CancelInvoke("downAlpla");
        // Steps of 0.2 every 0.1 seconds fade the panel out in about five ticks, roughly half a
        // second; then downAlpla deactivates the object.
        InvokeRepeating("downAlpla", 0.1f, 0.1f);
    }

    //渐变消失    
    private void downAlpla()
    {
        currentAlpla -= 0.2f;
        if (currentAlpla <= 0)
        {
            this.gameObject.SetActive(false);
            currentAlpla = 0;
            CancelInvoke("downAlpla");
        }
        txtContain.alpha = currentAlpla;
    }

    /// <summary>
    /// Moves the main UI to x=1500 rather than deactivating it, and later restores the position
    /// cached at the first lookup. If mainUI is not found, the next call searches again.
    /// </summary>
    private void SetIsHideMainUI(bool isHide)
    {
        if (mainUI == null)
        {
            mainUI = GameObject.Find("mainUI");
            if (mainUI != null)
            {
                pos = mainUI.transform.localPosition;
            }
        }
        if (mainUI != null)
        {
            if (isHide)
            {
                mainUI.transform.localPosition = new Vector3(1500, 0, 0);
            }
            else
            {
                mainUI.transform.localPosition = pos;
            }
        }
    }

    /** 销毁NDisplayObject */
    public void dispose()
    {
        // hide restores the main UI. Any fade it starts is cancelled just below, because the
        // object is destroyed at once.
        hide();
        isShow = false;

        CancelInvoke("hide");
        CancelInvoke("downAlpla");
        CancelInvoke("onFrame");
        if (loadBar != null)
        {
            loadBar.dispose();
            loadBar = null;
        }
        if (transparentBg != null)
        {
            GameObject.Destroy(transparentBg);
            transparentBg = null;
        }
        if (loadBar != null)
        {
            GameObject.Destroy(loadBar);
            loadBar = null;
        }
        if (bgs != null)
        {
            bgs.Unload();
            GameObject.Destroy(bgs);
            bgs = null;
        }

        if (bgLoading != null)
        {
            GameObject.Destroy(bgLoading);
            bgLoading = null;
        }
        // Cleared so that the next getInstance builds a new overlay.
        instance = null;
        GameObject.Destroy(this.gameObject);
    }
}
