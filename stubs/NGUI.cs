// Stand-in for NGUI, the UI library the game's menus use. Not NGUI: only the widget and atlas types
// and members that the scripts call, holding their data. Drawing them is the renderer's and is not
// done here.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Font trueTypeFont;
}

public class UISprite : MonoBehaviour
{
    public UIAtlas atlas;
    public string spriteName;
    public int width;
    public int height;
    public Color color = new Color(1f, 1f, 1f, 1f);
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public Material spriteMaterial;

    /// <summary>
    /// Tells the widgets drawn from this atlas to rebuild; with no renderer there is nothing to
    /// rebuild.
    /// </summary>
    public void MarkAsChanged()
    {
    }
}

[Serializable]
public class UISpriteData
{
    public string name;
    public int x;
    public int y;
    public int width;
    public int height;
    public int paddingLeft;
    public int paddingRight;
    public int paddingTop;
    public int paddingBottom;

    public void SetPadding(int left, int bottom, int right, int top)
    {
        paddingLeft = left;
        paddingBottom = bottom;
        paddingRight = right;
        paddingTop = top;
    }
}
