/*
 * Drives the tip dialog and the standalone button through the scene harness: each test builds an
 * AutoUpdate anchor chain, shows a dialog or creates a button, runs frames so the widgets build,
 * then sends OnClick and checks layout and which callbacks fired.
 */
using UnityEngine;
using Xunit;

public class DialogTests : SceneTest
{
    /// <summary>
    /// Each callback appends its digit, so "2" means only the second ran and empty means none did.
    /// </summary>
    private string clicked = string.Empty;

    [Fact]
    public void ClickOnSecondButtonRunsItsCallbackAndCloses()
    {
        Anchor("AutoUpdate");
        TipDialogC.Show("tip", () => clicked += "1", () => clicked += "2");
        Player.Run(0.1f);
        Assert.True(TipDialogC.IsOpen());
        // Two callbacks put Button1 left of centre at x -100; with one it sits at x 0, as the
        // third test checks.
        Assert.Equal(new Vector3(-100, -80, 0), GameObject.Find("Button1").transform.localPosition);

        GameObject.Find("Button2").SendMessage("OnClick");
        Assert.Equal("2", clicked);
        Assert.False(TipDialogC.IsOpen());
        Assert.Null(GameObject.Find("TipDialog"));
    }

    [Fact]
    public void CallbackThatShowsAnotherDialogKeepsItOpen()
    {
        Anchor("AutoUpdate");
        // The first button's callback opens a second dialog during the click, and the dialog must
        // still be open afterwards with the new text.
        TipDialogC.Show("first", () => TipDialogC.Show("second", () => clicked += "2"));
        Player.Run(0.1f);

        GameObject.Find("Button1").SendMessage("OnClick");
        Player.Run(0.1f);
        Assert.True(TipDialogC.IsOpen());
        Assert.Equal("second", Find<UILabel>("TipDialog/gameObject").text);
    }

    [Fact]
    public void OneCallbackGivesOneCentredButton()
    {
        Anchor("AutoUpdate");
        TipDialogC.Show("tip", () => clicked += "1");
        Player.Run(0.1f);
        Assert.Equal(new Vector3(0, -80, 0), GameObject.Find("Button1").transform.localPosition);
        Assert.Null(GameObject.Find("Button2"));
    }

    [Fact]
    public void StyleOneAddsCloseSpriteThatClosesWithoutCallback()
    {
        Anchor("AutoUpdate");
        TipDialogC.Show("tip", () => clicked += "1", () => clicked += "2");
        // Set after Show yet before the frame, and it still moves Button1 to (0, -10, -10).
        TipDialogC.style = 1;
        Player.Run(0.1f);
        Assert.Equal(new Vector3(0, -10, -10), GameObject.Find("Button1").transform.localPosition);

        GameObject.Find("close").SendMessage("OnClick");
        Assert.Equal(string.Empty, clicked);
        Assert.False(TipDialogC.IsOpen());
    }

    [Fact]
    public void ButtonBuildsItsWidgetsFromValuesSetBeforeStart()
    {
        GameObject anchor = Anchor("AutoUpdate");
        ButtonC button = UICreateC.createButton(anchor, "OK", 5, 6);
        button.setSize(135, 45);
        button.setDepth(2);
        button.onClick = go => clicked = go.name;
        Player.Frame();

        UISprite bg = Find<UISprite>("mybutton/bg");
        Assert.Equal("Button_defaultImage", bg.spriteName);
        Assert.Equal(135, bg.width);
        Assert.Equal("OK", button.label.text);
        Assert.Equal(18, button.label.fontSize);
        // One above the depth 2 given to setDepth.
        Assert.Equal(3, button.label.depth);
        Assert.Equal(new Vector3(135, 45, 0), button.GetComponent<BoxCollider>().size);
        Assert.Equal(new Vector3(5, 6, -10), button.transform.localPosition);

        button.gameObject.SendMessage("OnClick");
        Assert.Equal("mybutton", clicked);
    }
}
