using UnityEngine;

/// <summary>
/// Persistent player for the longer effects: the rain loop of the main menu and the intro
/// (sound[2]) and the elevator doors opening and opened (sound[0] and sound[1]).
/// </summary>
public class SfxManager3 : MonoBehaviour
{
    /// <summary>
    /// Only one instance survives scene loads; duplicates created by reloading a scene destroy
    /// themselves in Awake.
    /// </summary>
    static SfxManager3 instance;
    public AudioSource source;
    public AudioClip[] sound;
    public static SfxManager3 Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void PlaySfx(int i)
    {
        source.clip = sound[i];
        source.Play();
    }
}
