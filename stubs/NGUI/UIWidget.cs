// Part of a small working replacement for the NGUI UI kit, which can't be had here: widgets.
using UnityEngine;

/// <summary>A rectangle of UI with a tint and a size in pixels.</summary>
public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    // No art here, so there is no native size to snap to: it keeps the current size.
    public virtual void MakePixelPerfect() { }
}

/// <summary>Text; its height follows the number of lines it holds.</summary>
public class UILabel : UIWidget
{
    const int LineHeight = 20;

    string mText = "";

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            int lines = 1;
            foreach (char c in mText) if (c == '\n') lines++;
            height = lines * LineHeight;
        }
    }
}

/// <summary>A sprite picked by name from an atlas.</summary>
public class UISprite : UIWidget
{
    public string spriteName;
}

/// <summary>A widget that shows a Unity sprite.</summary>
public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

/// <summary>A group of widgets drawn together; scripts only turn it on and off.</summary>
public class UIPanel : MonoBehaviour { }

/// <summary>A slider; value runs from 0 to 1.</summary>
public class UISlider : MonoBehaviour
{
    public float value = 1f;
}
