/*
 * Has the Music_manager_script singleton load its music, then loads the "LOADING_02" scene
 * asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Loading_manager_script : MonoBehaviour
{
    private Music_manager_script Music_Manager;
    public GameObject LABEL;
    void Start()
    {
        // The loading scene is where the first four stages' tracks are loaded.
        Music_Manager = Music_manager_script.Instance;
        Music_Manager.LoadMusic();
        StartCoroutine("loading");
    }

    IEnumerator loading()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("LOADING_02");

        while (!async.isDone)
        {
            // Yields once per frame until the scene load reports done.
            yield return true;
        }
    }
}
