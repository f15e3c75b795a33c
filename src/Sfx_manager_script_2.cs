using UnityEngine;

/// <summary>
/// Persistent effect player for doors, game over, knocks, signs and marks; Player_Controller_script
/// stops a sign's sound through Stop() when the player leaves the sign.
/// </summary>
public class Sfx_manager_script_2 : MonoBehaviour
{
    /// <summary>
    /// Only one instance survives scene loads; duplicates created by reloading a scene destroy
    /// themselves in Awake.
    /// </summary>
    static Sfx_manager_script_2 instance;
    public AudioSource source;
    public static Sfx_manager_script_2 Instance
    {
        get
        {
            return instance;
        }
    }

    public AudioClip DoorSlam;
    public AudioClip Game_Over;
    public AudioClip Knock;
    public AudioClip Sign_up_sound;
    public AudioClip Ex_mark_up_sound;
    public AudioClip Elevator_End;
    public AudioClip MuntineOpen;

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

    public void DoorSlam_Sfx()
    {
        Play(DoorSlam);
    }
    public void Game_Over_Sfx()
    {
        Play(Game_Over);
    }
    public void Knock_sfx()
    {
        Play(Knock);
    }
    public void Sign_up_sound_sfx()
    {
        Play(Sign_up_sound);
    }
    public void Ex_mark_up_sound_sfx()
    {
        Play(Ex_mark_up_sound);
    }
    public void Elevator_End_Sfx()
    {
        Play(Elevator_End);
    }
    public void MuntineOpen_Sfx()
    {
        Play(MuntineOpen);
    }
    public void Stop()
    {
        source.Stop();
    }

    void Play(AudioClip clip)
    {
        source.clip = clip;
        source.Play();
    }
}
