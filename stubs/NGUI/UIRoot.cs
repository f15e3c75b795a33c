// Part of a small working replacement for the NGUI UI kit, which can't be had here: the UI root.
using UnityEngine;

/// <summary>
/// Scales its own transform so that the screen height, clamped to [minimumHeight, maximumHeight],
/// spans 2 world units: one pixel under the root is 2 / activeHeight units.
/// </summary>
public class UIRoot : MonoBehaviour
{
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    void Awake() { ApplyScale(); }

    void Start() { ApplyScale(); }

    void Update() { ApplyScale(); }

    void ApplyScale()
    {
        int activeHeight = Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
        if (activeHeight <= 0) return;
        float s = 2f / activeHeight;
        transform.localScale = new Vector3(s, s, s);
    }
}
