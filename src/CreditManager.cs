/*
 * Stops the current SfxManager3 sound and returns to the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditManager : MonoBehaviour
{
    public void GoMain()
    {
        SfxManager3.Instance.source.Stop();
        SceneManager.LoadScene("2.MAIN_MENU");
    }
}
