/*
 * Shows one modal tip dialog at a time, with a message and one or two buttons. Show destroys any
 * open dialog, creates a new component under the "Anchor" object and stores the text, labels,
 * callbacks and button count on it; Unity then calls Start, which builds every widget from those
 * fields. A button click runs its callback and then closes the dialog. The static style flag is
 * read in Start but reset to 0 by destory, which Show calls, so a caller wanting style 1 must set
 * it after Show returns.
 */
using System;
using UnityEngine;

public class TipDialogC : MonoBehaviour
{
	/// <summary>
	/// Set from Show's t argument; nothing in this class reads it.
	/// </summary>
	public static int type;
    public const int WIN_UPDATE_RESOURCE_BG = 1;
	public const int WIN_UPDATE_RESOURCE = 2;
    
    private const int DIALOG_W = 480;
    private const int DIALOG_H = 250;
    public static int style;
    private UISprite dialogBg;
    private UILabel tipLbl;
    private ButtonC btn1, btn2;
    private VoidCallback btnCallBack1, btnCallBack2;
    private string dialogTip, btnLabel1, btnLabel2;
    private int btnNum;
    private UISprite btnClose;

    /// <summary>
    /// The panel's render queue starts 10 above this value, at 3510.
    /// </summary>
    public const int TOP_EFFECT_READERQ = 3500;
    void Start()
    {
        name = "TipDialog";
        UIPanel panel = gameObject.AddComponent<UIPanel>();
        panel.depth = 1500;
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        panel.startingRenderQueue = TOP_EFFECT_READERQ + 10;
        // A collider the size of the screen catches touches over the whole view, so widgets behind
        // the dialog do not receive them.
        BoxCollider box = gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(Screen.width, Screen.height, 1.0f);
        dialogBg = UICreateC.createUISprite(gameObject, "win3bg", 0, 0, null, MyUISettingsC.atlasAutoUpdate );
        dialogBg.SetDimensions(DIALOG_W, DIALOG_H);
        dialogBg.depth = 0;
		
		UISprite sprite = UICreateC.createUISprite(gameObject, "defaultBaseboard2", 0, 10, null, MyUISettingsC.atlasAutoUpdate);
		sprite.SetDimensions(430, 98);
		
        UISprite titleBg = UICreateC.createUISprite(gameObject, "titleBg3", 0, 88, null, MyUISettingsC.atlasAutoUpdate);
        titleBg.SetDimensions(238,34);
        titleBg.depth = dialogBg.depth + 1;

        UILabel lblTitle = UICreateC.createNormalLabel(titleBg.gameObject, "温馨提示", 0, 0, 100, 30, 20);
        lblTitle.pivot = UIWidget.Pivot.Center;
		lblTitle.fontSize = 24;
		lblTitle.depth = titleBg.depth + 1;
        lblTitle.transform.localPosition = new Vector3(0, -1, 0);
        if (lblTitle.bitmapFont == null)
            lblTitle.ambigiousFont = MyUISettingsC.assetFont;

        tipLbl = UICreateC.createLabel(gameObject, dialogTip, 0, 0, 100, 30);
        tipLbl.pivot = UIWidget.Pivot.Top;
        tipLbl.SetDimensions(420, DIALOG_H);
        tipLbl.overflowMethod = UILabel.Overflow.ResizeHeight;
        tipLbl.fontSize = 26;
		tipLbl.spacingY = 5;
        tipLbl.transform.localPosition = new Vector3(0, 50, 0);
        tipLbl.depth = dialogBg.depth + 1;
        if (tipLbl.bitmapFont == null)
            tipLbl.ambigiousFont = MyUISettingsC.assetFont;

        // With two buttons they sit at x -100 and 100; a single button is centred at 0.
        int x = btnNum == 2 ? -100 : 0;
        btn1 = UICreateC.createButton(gameObject, btnLabel1, 0, 0, 85, 45, 18);
        btn1.name = "Button1";
        btn1.transform.localPosition = new Vector3(x, -80, 0);
        btn1.setDepth(2);
        btn1.FontSize = 20;
        btn1.onClick = OnButtonClick;
        btn1.atlas = MyUISettingsC.atlasAutoUpdate;
        btn1.setSize(135, 45);
        if (btnNum == 2)
        {
            btn2 = UICreateC.createButton(gameObject, btnLabel2, 0, 0, 85, 45, 18);
            btn2.onClick = OnButtonClick;
            btn2.name = "Button2";
            btn2.setDepth(2);
            btn2.FontSize = 20;
            btn2.transform.localPosition = new Vector3(-x, -80, 0);
            btn2.atlas = MyUISettingsC.atlasAutoUpdate;
            btn2.setSize(135, 45);
        }

        // Style 1 raises the message, adds a close sprite at the top-right corner (half of 480 by
        // 250) and stacks the buttons vertically at y -10 and -80, each 200 wide.
        if (style == 1)
        {
            tipLbl.transform.localPosition = new Vector3(0, 80, 0);

            btnClose = UICreateC.createUISprite(gameObject, "close_press", 240, 125, OnButtonClick, MyUISettingsC.atlasAutoUpdate);
            btnClose.name = "close";
            btnClose.depth = 2;

            btn1.setLocation(0, -10, -10);
            btn1.setSize(200, 45);
            if (btn2 != null)
            {
                btn2.setLocation(0, -80, -10);
                btn2.setSize(200, 45);
            }          
        }

        // Fonts are checked every 0.1 seconds until btn1's label exists, then the polling stops.
        InvokeRepeating("setFont", 0.1f, 0.1f);
    }

    private void setFont()
    {
        // Cancelling here ends polling for btn2 as well, so btn2 only gets the font fallback on
        // ticks up to and including this one.
        if (btn1 != null && btn1.label != null)
        {
            if (btn1.label.bitmapFont == null)
                btn1.label.ambigiousFont = MyUISettingsC.assetFont;
            CancelInvoke("setFont");
        }

        if (btn2 != null && btn2.label != null && btn2.label.bitmapFont == null)
            btn2.label.ambigiousFont = MyUISettingsC.assetFont;
    }

    private void OnButtonClick(GameObject go)
    {
        // The close sprite is named "close", which matches no case, so it closes the dialog
        // without running any callback.
        switch (go.name)
        {
            case "Button1":
                if (btnCallBack1 != null)
                    btnCallBack1();
                break;
            case "Button2":
                if (btnCallBack2 != null)
                    btnCallBack2();
                break;
        }
        // If a callback opened a new dialog through Show, that call already destroyed this one,
        // and instance now refers to the new dialog, which must stay open.
        if (instance == this)
            destory();
    }

    private static TipDialogC instance = null;
    /// <summary>
    /// With the default btnNum of 0 only one button is shown; a second appears if btnCallBack2 is
    /// given or btnNum is 2.
    /// </summary>
    public static void Show(string tip, VoidCallback btnCallBack1, VoidCallback btnCallBack2 = null, string btnLbl1 = "确定", string btnLbl2 = "取消", int btnNum = 0, int t = 0)
    {
        destory();
        instance = UICreateC.create<TipDialogC>(GameObject.Find("Anchor"), 0, 0);
        instance.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, -300);
        instance.dialogTip = tip;
        instance.btnLabel1 = btnLbl1;
        instance.btnLabel2 = btnLbl2;
        instance.btnCallBack1 = btnCallBack1;
        instance.btnCallBack2 = btnCallBack2;
		type = t;
        if (btnCallBack2 != null || btnNum == 2)
            instance.btnNum = 2;
        else
            instance.btnNum = 1;
    }
    
    public static bool IsOpen()
    {
        return instance != null;	
    }
    /// <summary>
    /// Resets style to 0 even when no dialog is open, and clears instance so IsOpen reports false.
    /// </summary>
    public static void destory()
    {
		style = 0;
        if (instance != null)
        {
            UnityEngine.Object.Destroy(instance.gameObject);
            instance = null;
        }
    }

}
