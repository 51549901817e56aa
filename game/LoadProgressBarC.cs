/*
 * The loading overlay's progress bar: a track, a fill of value percent of the 1136 design width,
 * running rightwards from the bar's own position, and a label. Values set before Start are kept.
 */
using UnityEngine;

public class LoadProgressBarC : MonoBehaviour
{
    private const int BAR_WIDTH = MapConfigC.DEFAULT_WIDTH;

    private UISprite track;
    private UISprite bar;
    private UILabel label;
    private int depth = 0;
    private string text = string.Empty;
    private int value = 0;

    void Start()
    {
        track = UICreateC.createUISprite(gameObject, StyleC.getValue("ProgressBar", "trackSkin"));
        track.name = "track";
        track.pivot = UIWidget.Pivot.Left;
        track.SetDimensions(BAR_WIDTH, track.height);
        bar = UICreateC.createUISprite(gameObject, StyleC.getValue("ProgressBar", "barSkin"));
        bar.name = "bar";
        bar.pivot = UIWidget.Pivot.Left;
        label = UICreateC.createLabel(gameObject, text, BAR_WIDTH / 2, 0);
        label.name = "label";
        label.pivot = UIWidget.Pivot.Center;
        label.alignment = NGUIText.Alignment.Center;
        setDepth(depth);
        setValue(value);
    }

    public void setDepth(int depth)
    {
        this.depth = depth;
        if (track != null)
        {
            track.depth = depth;
            bar.depth = depth + 1;
            label.depth = depth + 2;
        }
    }

    public void setText(string text)
    {
        this.text = text;
        if (label != null)
        {
            label.text = text;
        }
    }

    /// <summary>value runs from 0 to 100.</summary>
    public void setValue(int value)
    {
        this.value = value;
        if (bar != null)
        {
            bar.SetDimensions(BAR_WIDTH * value / 100, track.height);
        }
    }

    public void dispose()
    {
        Destroy(gameObject);
    }
}
