/*
 * Resumes normal time, switches the music manager to its MAIN step, and starts the shared
 * SfxManager3 source looping clip 2 from silence with a fade-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class MainMenuManager : MonoBehaviour
{
    public TweenPosition[] Rain;
    void Start()
    {
        Time.timeScale = 1;
        Music_manager_script.Instance.next_step = Music_manager_script.STEP.MAIN;
        SfxManager3.Instance.source.volume = 0;
        SfxManager3.Instance.source.loop = true;
        SfxManager3.Instance.source.clip = SfxManager3.Instance.sound[2];
        SfxManager3.Instance.source.Play();

        StartCoroutine(SoundFadeIn());

        // Marks the game as started, so Logo_manager_script stops forcing English on later
        // launches.
        PlayerPrefs.SetInt("FIRST_START", 1);
    }

    IEnumerator SoundFadeIn()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);

            // Raises the volume by 0.05 every 0.1 seconds, about two seconds to full, and the loop
            // ends once the volume reaches 1.
            if (SfxManager3.Instance.source.volume != 1)
            {
                SfxManager3.Instance.source.volume += 0.05f;
            }
            else if (SfxManager3.Instance.source.volume >= 1)
            {
                break;
            }
        }
        yield return null;
    }
}
