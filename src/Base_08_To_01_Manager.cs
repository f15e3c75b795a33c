/*
 * Chooses an elevator picture sprite and a floor-number sprite from the saved "PROCESS" float and
 * the active scene, then shows them on the "Picture" and "Number" UI2DSprite widgets. All work
 * happens once in Awake: it finds the widgets, picks a pair of sprite paths by exact comparison,
 * loads them from Resources, then assigns and resizes them. In both scenes the pair moves in
 * lockstep, so Nk always goes with P(9-k). The BASE_08_TO_01_VER2 table is the ELEVATOR table
 * shifted one PROCESS value later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Base_08_To_01_Manager : MonoBehaviour
{
    private UI2DSprite Picture;
    private UI2DSprite Number;

    /// <summary>
    /// These stay null unless a branch below matches; they are loaded from Resources under the ELE
    /// folder.
    /// </summary>
    private Sprite Picture_Sprite;
    private Sprite Number_Sprite;

    void Awake()
    {
        // Both objects must exist and be active under these exact names when Awake runs, since
        // GameObject.Find skips inactive objects.
        Picture = GameObject.Find("Picture").GetComponent<UI2DSprite>();
        Number = GameObject.Find("Number").GetComponent<UI2DSprite>();

        // Any other scene name loads nothing, so both widgets end up with a null sprite.
        if (SceneManager.GetActiveScene().name == "ELEVATOR")
        {
            // Exact float equality: a stored value matches only if it equals the literal, e.g.
            // 0.5f. A missing key reads as 0 and matches no branch.
            if (PlayerPrefs.GetFloat("PROCESS") == 0.5f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P8");
                Number_Sprite = Resources.Load<Sprite>("ELE/N1");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 1.4f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P7");
                Number_Sprite = Resources.Load<Sprite>("ELE/N2");

            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 2.41f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P6");
                Number_Sprite = Resources.Load<Sprite>("ELE/N3");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 2.99f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P5");
                Number_Sprite = Resources.Load<Sprite>("ELE/N4");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 3.7f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P4");
                Number_Sprite = Resources.Load<Sprite>("ELE/N5");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 4.8f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P3");
                Number_Sprite = Resources.Load<Sprite>("ELE/N6");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 5.9f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P2");
                Number_Sprite = Resources.Load<Sprite>("ELE/N7");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 6.8f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P1");
                Number_Sprite = Resources.Load<Sprite>("ELE/N8");
            }
        }
        else if (SceneManager.GetActiveScene().name == "BASE_08_TO_01_VER2")
        {
            // Example: PROCESS 1.4 here gives P8/N1, while the same value in ELEVATOR gives P7/N2.
            if (PlayerPrefs.GetFloat("PROCESS") == 1.4f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P8");
                Number_Sprite = Resources.Load<Sprite>("ELE/N1");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 2.41f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P7");
                Number_Sprite = Resources.Load<Sprite>("ELE/N2");

            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 2.99f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P6");
                Number_Sprite = Resources.Load<Sprite>("ELE/N3");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 3.7f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P5");
                Number_Sprite = Resources.Load<Sprite>("ELE/N4");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 4.8f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P4");
                Number_Sprite = Resources.Load<Sprite>("ELE/N5");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 5.9f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P3");
                Number_Sprite = Resources.Load<Sprite>("ELE/N6");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 6.8f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P2");
                Number_Sprite = Resources.Load<Sprite>("ELE/N7");
            }
            else if (PlayerPrefs.GetFloat("PROCESS") == 7.99f)
            {
                Picture_Sprite = Resources.Load<Sprite>("ELE/P1");
                Number_Sprite = Resources.Load<Sprite>("ELE/N8");
            }
        }

        // These are assigned even when no branch matched, which clears any sprite the widgets had.
        Picture.sprite2D = Picture_Sprite;
        Number.sprite2D = Number_Sprite;

        // Resizes each widget to the pixel size of its newly assigned sprite, so pictures of
        // different sizes are not stretched to the old dimensions.
        Picture.MakePixelPerfect();
        Number.MakePixelPerfect();
    }
}
