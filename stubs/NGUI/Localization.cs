// Part of a small working replacement for the NGUI UI kit, which can't be had here: language choice and helpers.
using UnityEngine;

/// <summary>The chosen language, kept in PlayerPrefs so it survives a restart.</summary>
public static class Localization
{
    const string Key = "Language";

    public static string language
    {
        get { return PlayerPrefs.GetString(Key, "ENGLISH"); }
        set { PlayerPrefs.SetString(Key, value); }
    }
}

public static class NGUITools
{
    // Draw calls are rendering, which this replacement doesn't do, so there is nothing to build.
    public static void ImmediatelyCreateDrawCalls(GameObject go) { }
}
