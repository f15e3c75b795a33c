/*
 * On first launch, when FIRST_START reads 0, sets Korean and shows a panel; otherwise, or once Go
 * runs, sets the flag and loads the logo scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Language_manager_script : MonoBehaviour {
    public UIPanel ob;
    void Start()
    {
        // 첫 시작이면 한국어
        if(PlayerPrefs.GetInt("FIRST_START") == 0)
        {
            Localization.language = "한국어";
            ob.enabled = true;
        }
        else
        {
            Go();
        }
    }

    public void Go()
    {
        PlayerPrefs.SetInt("FIRST_START", 1);
        SceneManager.LoadScene("1.LOGO");
    }
}
