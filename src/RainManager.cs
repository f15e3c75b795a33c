using UnityEngine;

/// <summary>
/// The falling rain of the intro, held the way the main menu holds its own; StopRain() ends it
/// when the intro is over.
/// </summary>
public class RainManager : MonoBehaviour
{
    public TweenPosition[] Rain;

    public void StopRain()
    {
        for (int i = 0; i < Rain.Length; i++)
        {
            Rain[i].gameObject.SetActive(false);
        }
    }
}
