/*
 * Tracks room-by-room progress in PlayerPrefs. Clear_Room reads the float stored under "PROCESS",
 * runs the one branch whose literal equals it, and writes the player spawn point, sometimes a
 * camera point, the dew count and the next PROCESS value. Start has to run first. It caches the
 * Player_Controller_script that later branches hand a camera target to, and it sets
 * non_complate_map from the stored PROCESS. From stage 5 on, each advancing branch also looks up
 * the object named "Control_manager" and calls Dew_die on it before writing any keys.
 */
using UnityEngine;

/// <summary>
/// The class keeps no progress data of its own. Every progress value sits in PlayerPrefs, so any
/// two instances would read and write the same keys.
/// </summary>
public class Clear_manager : MonoBehaviour {
    /// <summary>
    /// Start fills this field. A Clear_Room call for stage 2 or later that runs before Start would
    /// throw on this null reference. Stage 1 branches never touch it.
    /// </summary>
    private Player_Controller_script Player;//플레이어 이름 찾기
    /// <summary>
    /// Start sets this to true when the stored PROCESS is 5.2 or 5.9. The 5.1 branch of Clear_Room
    /// sets it to true and the 5.2 branch sets it back to false. It is public, so any component
    /// holding a reference can read or change it.
    /// </summary>
    public bool non_complate_map;
    public UILabel non_complate_map_text;



    /// <summary>
    /// Derives the flag from saved progress, so loading a save that sits at 5.2 gives the same flag
    /// as reaching that room through Clear_Room.
    /// </summary>
    void Start()
    {
        // PlayerPrefs.GetFloat returns 0 for a missing key, which matches neither value, so a
        // fresh save leaves the flag false. Exact float equality works because Clear_Room writes
        // PROCESS from the same float literals that are compared here.
        if(PlayerPrefs.GetFloat("PROCESS") == 5.2f)
        {
            non_complate_map = true;
        }
        else if(PlayerPrefs.GetFloat("PROCESS") == 5.9f)
        {
            non_complate_map = true;
        }
        else
        {
            // Any other stored value, including values from other stages or in-between floats,
            // clears the flag.
            non_complate_map = false;
        }
        // GameObject.Find sees only active objects and returns null otherwise. Calling
        // GetComponent on that null throws here, and Player stays unset.
        Player = GameObject.Find("Player").GetComponent<Player_Controller_script>();//플레이어 이름 찾기
    }

    /// <summary>
    /// Empty per-frame callback. All progress changes happen in Start and Clear_Room.
    /// </summary>
    void Update()
    {
        
    }
    /// <summary>
    /// Advances saved progress by at most one room per call. The else-if chain runs only the first
    /// branch that matches, and the new PROCESS written at the end of a branch is not re-tested in
    /// the same call. A value that matches no branch, such as 0 from a missing key, does nothing at
    /// all. Every key is written as an absolute value, not added to the old one, so running a
    /// branch twice writes the same numbers. This method only reads whole-stage values such as 2, 3
    /// or 7 and never writes them.
    /// </summary>
    public void Clear_Room()
    {
        // Stage 1 branches write only the player position, dew count and PROCESS. They set no
        // camera keys and never use Player, so they also work before Start has run.
        if (PlayerPrefs.GetFloat("PROCESS") == 1)
        {
            Debug.Log("1스테이지 1룸 클리어");
            // Worked example: with PROCESS at 1, the spawn becomes (1280, 512), COLLECTED_DEW
            // becomes 2 and PROCESS becomes 1.1f. The next call then matches the 1.1f branch.
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 1280);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 512);

            // Dew rises through stage 1 as 2, 5 and 10. The count is replaced, not incremented.
            PlayerPrefs.SetInt("COLLECTED_DEW", 2);
            PlayerPrefs.SetFloat("PROCESS", 1.1f);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 1.1f)
        {
            Debug.Log("1스테이지 2룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 1664);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 832);

            // The total after the second room. It overwrites whatever count was stored before.
            PlayerPrefs.SetInt("COLLECTED_DEW", 5);
            PlayerPrefs.SetFloat("PROCESS", 1.2f);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 1.2f)
        {
            Debug.Log("1스테이지 3룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2432);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 1216);

            // The final advancing step of stage 1 leaves PROCESS at 1.3f, the value that only
            // logs.
            PlayerPrefs.SetInt("COLLECTED_DEW", 10);
            PlayerPrefs.SetFloat("PROCESS", 1.3f);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 1.3f)
        {
            // The last room of stage 1 only logs. No key changes, so further calls keep matching
            // this branch and logging again.
            Debug.Log("1스테이지 4룸 클리어");
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 2)
        {
            // From stage 2 on, each advancing branch also writes the camera keys and pushes a
            // camera target into Player, which must already be set by Start.
            Debug.Log("2스테이지 1룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 1024);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 640);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 1020);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1130);
            // The vector is built by reading back the two keys just written, so it equals the
            // written pair with z fixed at 0. Here that is (1020, 1130, 0).
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

            // Dew restarts at a stage-local value. Here it drops from stage 1's 10 to 4, because
            // the key is overwritten rather than accumulated.
            PlayerPrefs.SetInt("COLLECTED_DEW", 4);
            PlayerPrefs.SetFloat("PROCESS", 2.1f);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.1f)
        {
            // Worked example: with PROCESS at 2.1f, the spawn becomes (2048, 896), the camera
            // target (2680, 1180, 0), dew 14 and PROCESS 2.2f.
            Debug.Log("2스테이지 2룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2048);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 896);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 2680);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1180);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 14);
			PlayerPrefs.SetFloat("PROCESS", 2.2f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.2f)
        {
            Debug.Log("2스테이지 3룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2944);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 576);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 2560);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 550);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 21);
			PlayerPrefs.SetFloat("PROCESS", 2.3f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.3f)
        {
            // Negative coordinates are written as they are. PLAYER_Y_POSITION becomes -192 here.
            Debug.Log("2스테이지 4룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2688);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -192);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 3200);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 160);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 28);
			PlayerPrefs.SetFloat("PROCESS", 2.4f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.4f)
        {
            // The last room of stage 2 only logs and leaves PROCESS at 2.4f. This method never
            // moves it from 2.4f to 2.5f.
            Debug.Log("2스테이지 5룸 클리어");
            
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.5f)
        {
            // The rooms logged as stage 2.5 use the values 2.5f to 2.9f, continuing the same
            // decimal steps as stage 2. This branch matches only when PROCESS already holds 2.5f.
            // Dew restarts at 3.
            Debug.Log("2.5스테이지 1룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 4224);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -448);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 4736);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -400);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 3);
			PlayerPrefs.SetFloat("PROCESS", 2.6f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.6f)
        {
            // Worked example: with PROCESS at 2.6f, the spawn becomes (4992, -64), the camera
            // target (5248, 128, 0), dew 8 and PROCESS 2.7f.
            Debug.Log("2.5스테이지 2룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 4992);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -64);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 5248);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 128);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 8);
			PlayerPrefs.SetFloat("PROCESS", 2.7f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.7f)
        {
            // The player spawn (4352, 384) and the camera target (4224, 675) differ. The camera
            // point is stored separately rather than derived from the spawn.
            Debug.Log("2.5스테이지 3룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 4352);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 384);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 4224);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 675);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 15);
			PlayerPrefs.SetFloat("PROCESS", 2.8f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.8f)
        {
            // The last advancing room of stage 2.5. It writes dew 23 and PROCESS 2.9f.
            Debug.Log("2.5스테이지 4룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3584);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 768);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 3330);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1185);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 23);
			PlayerPrefs.SetFloat("PROCESS", 2.9f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 2.9f)
        {
            // The terminal room of stage 2.5 only logs. PROCESS stays at 2.9f, so repeated calls
            // log again.
            Debug.Log("2.5스테이지 5룸 클리어");
            
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 3)
        {
            // Stage 3 starts in negative space: the spawn is (-384, -704) and the camera (128,
            // -600). Dew restarts at 4.
            Debug.Log("3스테이지 1룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", -384);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -704);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 128);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -600);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 4);
			PlayerPrefs.SetFloat("PROCESS", 3.1f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 3.1f)
        {
            // Worked example: with PROCESS at 3.1f, the spawn becomes (512, -768), the camera
            // (1280, -415, 0), dew 10 and PROCESS 3.2f.
            Debug.Log("3스테이지 2룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 512);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -768);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 1280);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -415);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 10);
			PlayerPrefs.SetFloat("PROCESS", 3.2f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 3.2f)
        {
             // A camera Y of -35 is written while the player Y is -512. The two pairs are
             // independent keys.
             Debug.Log("3스테이지 3룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2048);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -512);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 2550);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -35);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 16);
			PlayerPrefs.SetFloat("PROCESS", 3.3f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 3.3f)
        {
            // A player Y of 0 is a valid stored position. It is not treated as missing.
            Debug.Log("3스테이지 4룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3328);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 0);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 3400);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 590);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 26);
			PlayerPrefs.SetFloat("PROCESS", 3.4f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 3.4f)
        {
            // Dew runs 4, 10, 16, 26, 36, 44 through stage 3, each value written outright.
            Debug.Log("3스테이지 5룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2944);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 704);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 2118);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1092);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 36);
			PlayerPrefs.SetFloat("PROCESS", 3.5f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 3.5f)
        {
            // The final advancing step of stage 3 leaves PROCESS at 3.6f.
            Debug.Log("3스테이지 6룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 1536);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 1152);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 832);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1476);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 44);
			PlayerPrefs.SetFloat("PROCESS", 3.6f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 3.6f)
        {
            // The terminal room of stage 3 only logs, leaving every key as it was.
            Debug.Log("3스테이지 7룸 클리어");
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 4)
        {
            // Stage 4 follows the same pattern as stages 2 and 3. Dew restarts at 4.
            Debug.Log("4스테이지 1룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 1408);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -64);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 1897);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 455);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 4);
			PlayerPrefs.SetFloat("PROCESS", 4.1f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 4.1f)
        {
            // Worked example: with PROCESS at 4.1f, the spawn becomes (2432, 704), the camera
            // (2800, 1216, 0), dew 10 and PROCESS 4.2f.
            Debug.Log("4스테이지 2룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2432);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 704);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 2800);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1216);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 10);
			PlayerPrefs.SetFloat("PROCESS", 4.2f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 4.2f)
        {
            Debug.Log("4스테이지 3룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3456);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 576);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 4096);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 700);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 18);
			PlayerPrefs.SetFloat("PROCESS", 4.3f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 4.3f)
        {
            // Besides the usual keys, this room also clears Player.change.
            Debug.Log("4스테이지 4룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3328);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 128);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 3580);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -28);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 32);
			PlayerPrefs.SetFloat("PROCESS", 4.4f);
            // Player.change is set after the prefs writes. It is the only field of Player other
            // than Camera_next_position that this method touches.
            Player.change = false;

        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 4.4f)
        {
            // A camera Y of -700 and a player Y of -704 are written as separate keys even though
            // they are close.
            Debug.Log("4스테이지 5룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3712);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -704);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 3900);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -700);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 39);
			PlayerPrefs.SetFloat("PROCESS", 4.5f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 4.5f)
        {
            // The spawn (2816, -1536) lies well below the stage's earlier rooms. Negative Y values
            // are stored like any other float.
            Debug.Log("4스테이지 6룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2816);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -1536);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 2681);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -1389);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 51);
			PlayerPrefs.SetFloat("PROCESS", 4.6f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 4.6f)
        {
            // The last advancing room of stage 4 writes dew 56 and PROCESS 4.7f.
            Debug.Log("4스테이지 7룸 클리어");
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 1280);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -1664);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 650);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -1450);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 56);
			PlayerPrefs.SetFloat("PROCESS", 4.7f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 4.7f)
        {
            
            // The terminal room of stage 4 only logs. PROCESS stays at 4.7f.
            Debug.Log("4스테이지 8룸 클리어");
            
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 5f)
        {
            // From stage 5 on, each advancing branch looks up "Control_manager" by name on every
            // call; the reference is not cached. If no active object has that name, GetComponent
            // throws before any key is written, so PROCESS stays where it was.
            Debug.Log("5스테이지 1룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            // Dew_die runs before the new position, dew and PROCESS values are stored.
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 256);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -128);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 640);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -95);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

            // Dew restarts at 2 for stage 5.
            PlayerPrefs.SetInt("COLLECTED_DEW", 2);
            PlayerPrefs.SetFloat("PROCESS", 5.1f);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.1f)
        {
            // Besides advancing to 5.2f, this room raises non_complate_map. That matches what
            // Start derives when a save already at 5.2 is loaded.
            Debug.Log("5스테이지 2룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 768);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 0);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 1024);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 490);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 4);
			PlayerPrefs.SetFloat("PROCESS", 5.2f);
            // The flag is set after PROCESS is written. It lives only in this component, not in
            // PlayerPrefs.
            non_complate_map = true;
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.2f)
        {
            // Leaving the 5.2f room lowers the flag again, so it is true only while PROCESS sits
            // at 5.2f, unless Start read 5.9 on load.
            Debug.Log("5스테이지 3룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            // The player X and camera X are both 3456 here. The keys are still written separately.
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3456);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 448);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 3456);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 680);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 6);
			PlayerPrefs.SetFloat("PROCESS", 5.3f);
            // Clears the flag that the 5.1f branch or Start set.
            non_complate_map = false;
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.3f)
        {
            // The spawn X stays at 3456 while Y changes from 448 to -64. Only the values differ;
            // the step pattern is the same.
            Debug.Log("5스테이지 4룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3456);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -64);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 4608);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -600);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			// Dew jumps from 6 to 20 in one room. The key takes whatever literal the branch holds.
			PlayerPrefs.SetInt("COLLECTED_DEW", 20);
			PlayerPrefs.SetFloat("PROCESS", 5.4f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.4f)
        {
            // Worked example: with PROCESS at 5.4f, Dew_die is called, then the spawn becomes
            // (4480, -192), the camera (5200, 360, 0), dew 24 and PROCESS 5.5f.
            Debug.Log("5스테이지 5룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 4480);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -192);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 5200);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 360);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 24);
			PlayerPrefs.SetFloat("PROCESS", 5.5f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.5f)
        {
            Debug.Log("5스테이지 6룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 5760);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 448);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 6400);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1100);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 30);
			PlayerPrefs.SetFloat("PROCESS", 5.6f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.6f)
        {
            // The same lookup, Dew_die call and writes as the other stage 5 rooms, ending at
            // PROCESS 5.7f and dew 37.
            Debug.Log("5스테이지 7룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 5504);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 1344);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 5250);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 2250);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 37);
			PlayerPrefs.SetFloat("PROCESS", 5.7f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.7f)
        {
            // The last advancing room of stage 5 writes dew 48 and PROCESS 5.8f.
            Debug.Log("5스테이지 8룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3968);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 1984);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 3450);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 2780);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 48);
			PlayerPrefs.SetFloat("PROCESS", 5.8f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 5.8f)
        {
            // The terminal room of stage 5 only logs. Unlike the advancing rooms, it neither looks
            // up Control_manager nor calls Dew_die.
            Debug.Log("5스테이지 9룸 클리어");
            
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 6)
        {
            // Stage 6 repeats the stage 5 pattern: lookup, Dew_die, then the writes. Dew restarts
            // at 3.
            Debug.Log("6스테이지 1룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 1024);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 256);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 1664);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 550);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

            PlayerPrefs.SetInt("COLLECTED_DEW", 3);
            PlayerPrefs.SetFloat("PROCESS", 6.1f);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 6.1f)
        {
            // Worked example: with PROCESS at 6.1f, the spawn becomes (768, 640), the camera (640,
            // 1120, 0), dew 7 and PROCESS 6.2f.
            Debug.Log("6스테이지 2룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 768);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 640);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 640);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1120);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

            PlayerPrefs.SetInt("COLLECTED_DEW", 7);
            PlayerPrefs.SetFloat("PROCESS", 6.2f);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 6.2f)
        {
            Debug.Log("6스테이지 3룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 512);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 1408);
            // A camera X of -384 sits left of the player X of 512. The camera point is its own
            // key, not an offset from the spawn.
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", -384);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 2080);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 14);
			PlayerPrefs.SetFloat("PROCESS", 6.3f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 6.3f)
        {
            // Y values climb from here (2368, then 3136). Large coordinates are stored unchanged
            // as floats.
            Debug.Log("6스테이지 4룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 640);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 2368);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 1150);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 3168);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 22);
			PlayerPrefs.SetFloat("PROCESS", 6.4f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 6.4f)
        {
            Debug.Log("6스테이지 5룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 1920);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 3136);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 2816);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 3900);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 27);
			PlayerPrefs.SetFloat("PROCESS", 6.5f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 6.5f)
        {
            // The player Y of 3136 repeats the previous room's value, and only X changes.
            Debug.Log("6스테이지 6룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3200);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 3136);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 4000);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 3000);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 36);
			PlayerPrefs.SetFloat("PROCESS", 6.6f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 6.6f)
        {
            // The last advancing room of stage 6 writes dew 41 and PROCESS 6.7f.
            Debug.Log("6스테이지 7룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 5376);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 2176);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 6000);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 2700);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 41);
			PlayerPrefs.SetFloat("PROCESS", 6.7f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 6.7f)
        {
            // The terminal room of stage 6 only logs, leaving PROCESS at 6.7f.
            Debug.Log("6스테이지 8룸 클리어");
            
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 7)
        {
            // Stage 7 has no log-only room: every branch from 7 to 7.9f advances, and the chain
            // ends at 7.91f. Dew restarts at 2.
            Debug.Log("7스테이지 1룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 896);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 320);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 1153);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 791);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

            PlayerPrefs.SetInt("COLLECTED_DEW", 2);
            PlayerPrefs.SetFloat("PROCESS", 7.1f);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.1f)
        {
            // Worked example: with PROCESS at 7.1f, Dew_die is called, then the spawn becomes
            // (1664, 1088), the camera (1848, 1324, 0), dew 9 and PROCESS 7.2f.
            Debug.Log("7스테이지 2룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 1664);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 1088);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 1848);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1324);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 9);
			PlayerPrefs.SetFloat("PROCESS", 7.2f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.2f)
        {
            Debug.Log("7스테이지 3룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2816);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 640);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 3128);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 712);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 15);
			PlayerPrefs.SetFloat("PROCESS", 7.3f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.3f)
        {
            Debug.Log("7스테이지 4룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 3712);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -64);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 4200);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 228);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 23);
			PlayerPrefs.SetFloat("PROCESS", 7.4f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.4f)
        {
            Debug.Log("7스테이지 5룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 5120);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -384);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 5760);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -220);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 30);
			PlayerPrefs.SetFloat("PROCESS", 7.5f);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.5f)
        {
            // This room and the next three also write a "Countdown" integer alongside the usual
            // keys.
            Debug.Log("7스테이지 6룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 6272);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -320);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 6700);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 100);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 37);
			PlayerPrefs.SetFloat("PROCESS", 7.6f);
            // Countdown is first set here, to 18. Each later stage 7 room overwrites it rather
            // than adding to it.
            PlayerPrefs.SetInt("Countdown", 18);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.6f)
        {
            // Countdown becomes 21 here, a value written outright rather than derived from the
            // previous 18.
            Debug.Log("7스테이지 7룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 6912);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 0);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 7296);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 320);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

			PlayerPrefs.SetInt("COLLECTED_DEW", 42);
			PlayerPrefs.SetFloat("PROCESS", 7.7f);
            // Written after PROCESS, like the other extra keys, so the same call always leaves the
            // room and the Countdown consistent.
            PlayerPrefs.SetInt("Countdown", 21);
		}
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.7f)
        {
            Debug.Log("7스테이지 8룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 7680);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 384);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 8194);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 768);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

            PlayerPrefs.SetInt("COLLECTED_DEW", 49);
            PlayerPrefs.SetFloat("PROCESS", 7.8f);
            // Countdown drops to 14 for this room. It is set per room and can go down as well as
            // up.
            PlayerPrefs.SetInt("Countdown", 14);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.8f)
        {
            Debug.Log("7스테이지 9룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 8448);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 768);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 9218);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 1152);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

            PlayerPrefs.SetInt("COLLECTED_DEW", 55);
            PlayerPrefs.SetFloat("PROCESS", 7.9f);
            // This is the last Countdown write. The 7.9f branch leaves the value 50 in place.
            PlayerPrefs.SetInt("Countdown", 50);
        }
        else if (PlayerPrefs.GetFloat("PROCESS") == 7.9f)
        {
            // Writes 7.91f rather than a whole number. No branch in this chain matches 7.91f, so
            // later calls change nothing and log nothing.
            Debug.Log("7스테이지 10룸 클리어");
            Control_manager_script Control_manager = GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
            Control_manager.Dew_die();
            PlayerPrefs.SetFloat("PLAYER_X_POSITION", 9856);
            PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 1216);
            PlayerPrefs.SetFloat("CAMERA_X_POSITION", 10752);
            PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 2092);
            Player.Camera_next_position = new Vector3(PlayerPrefs.GetFloat("CAMERA_X_POSITION"), PlayerPrefs.GetFloat("CAMERA_Y_POSITION"), 0);

            PlayerPrefs.SetInt("COLLECTED_DEW", 64);
            // 7.91f is a different float from 7.9f, so this value cannot fall back into the 7.9f
            // branch.
            PlayerPrefs.SetFloat("PROCESS", 7.91f);
        }

        
    }
}
