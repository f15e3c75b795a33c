/*
 * Resets the time scale and starts the logo fade. Before the main menu has ever set FIRST_START,
 * it also switches the language to English, and Go_main opens the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Logo_manager_script : MonoBehaviour
{
    public TweenAlpha Tween;

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        Tween.enabled = true;
        // GetInt returns 0 when the key is absent, so this branch covers the first launch.
        if(PlayerPrefs.GetInt("FIRST_START") == 0)
        {
            Localization.language = "ENGLISH";
        }
    }

    public void Go_main()
    {
        SceneManager.LoadScene("2.MAIN_MENU");
    }
}
