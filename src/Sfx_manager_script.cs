using UnityEngine;

/// <summary>
/// Persistent effect player for clear blocks, colour-change items, talk and the elevator ride; the
/// ride sound loops until Stop() is called when the car arrives.
/// </summary>
public class Sfx_manager_script : MonoBehaviour
{
    /// <summary>
    /// Only one instance survives scene loads; duplicates created by reloading a scene destroy
    /// themselves in Awake.
    /// </summary>
    static Sfx_manager_script instance;
    public AudioSource source;
    public static Sfx_manager_script Instance
    {
        get
        {
            return instance;
        }
    }

    public AudioClip Clear_tile_sound;
    public AudioClip CC_sound;
    public AudioClip Normal_npc_conversation_sound;
    public AudioClip Elevator_Sound;
    public AudioClip Elevator_Bell;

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

    public void Clear_tile_sound_sfx()
    {
        Play(Clear_tile_sound, false);
    }
    public void CC_sfx()
    {
        Play(CC_sound, false);
    }
    /// <summary>
    /// A line of talk plays over the current sound, so the elevator ride keeps looping while the
    /// docent speaks.
    /// </summary>
    public void Normal_npc_conversation_sfx()
    {
        source.PlayOneShot(Normal_npc_conversation_sound);
    }
    public void Elevator_Sound_sfx()
    {
        Play(Elevator_Sound, true);
    }
    public void Elevator_Bell_Sfx()
    {
        Play(Elevator_Bell, false);
    }
    public void Stop()
    {
        source.Stop();
    }

    void Play(AudioClip clip, bool loop)
    {
        source.clip = clip;
        source.loop = loop;
        source.Play();
    }
}
