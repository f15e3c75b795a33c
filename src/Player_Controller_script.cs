/*
 * Moves a player one grid cell at a time and keeps its colour, camera and stage state in step with
 * PlayerPrefs. Awake places the player and camera from stored or per-stage starting coordinates
 * and looks up manager objects by name. Each Update gathers arrow or forced input, asks the
 * direction's child ray component whether a tile, bridge or NPC lies ahead, and then either starts
 * a lerp toward that ray's next_position or advances the NPC's state machine. Trigger callbacks
 * queue colour changes in next_color_step, and Update applies them on its next pass. Trigger exits
 * recolour bridges from playercolor, and Tab toggles between the normal and control zoom states.
 */
using UnityEngine;

public class Player_Controller_script : MonoBehaviour
{
	/// <summary>
	/// Per-frame direction flags, written by Get_input or Get_input_compulsion and read by the idle
	/// case in Update, which checks them in the order up, down, left, right.
	/// </summary>
	public struct Key
	{
		public bool up;
		public bool down;
		public bool right;
		public bool left;
	}
	public Key key;

	public struct Npc_approach
	{
		public bool up;
		public bool down;
		public bool right;
		public bool left;
	}
	public Npc_approach np;

	/// <summary>
	/// Movement state. NONE means the player is idle and can take input; the two move values only
	/// decide which facing animation plays, with up and right sharing U_R_MOVE and down and left
	/// sharing D_L_MOVE.
	/// </summary>
	public enum STEP
	{
		NONE = -1,
		MOVE,
		U_R_MOVE,
		D_L_MOVE,
		NUM
	};
	/// <summary>
	/// Current movement state, which Update also uses to lerp the transform. Because it is public,
	/// other scripts can read whether the player is mid-step.
	/// </summary>
	public STEP step = STEP.NONE;
	/// <summary>
	/// Pending state requested by input handling. The while loop in Update consumes it, copies it
	/// into step and resets it to NONE.
	/// </summary>
	STEP next_step = STEP.NONE;

	/// <summary>
	/// Player colour. playercolor mirrors it as an int: 0 for NORMAL, 1 for BLACK and 2 for WHITE.
	/// </summary>
	public enum COLOR
	{
		NONE = -1,
		NORMAL,
		BLACK,
		WHITE,
		NUM
	};
	/// <summary>
	/// Colour change queued by OnTriggerEnter2D and applied by Update's colour loop. If two dews
	/// are touched before that loop runs, only the last assignment survives.
	/// </summary>
	COLOR next_color_step = COLOR.NONE;

	public enum CAMERA_STEP
	{
		NONE = -1,
		MOVE,
		NUM
	};
	/// <summary>
	/// Only MOVE does anything. It is set by the zoom-out methods and cleared by the zoom-in
	/// methods or when the camera lerp arrives.
	/// </summary>
	public CAMERA_STEP now_camera_step = CAMERA_STEP.NONE;


	/// <summary>
	/// Restricts which arrow key Get_input reads. Talking to an NPC sets it to the direction that
	/// faces the NPC, NONE restores all four keys, and NEVER blocks every key.
	/// </summary>
	public enum Compulsion_Input
	{
		NONE = -1, //정상 작동
		UP, //위
		DOWN, //아래
		LEFT, //왼쪽
		RIGHT, //오른쪽
		NEVER, //불가
		NUM
	};

	/// <summary>
	/// Stage number set in the inspector. It selects the start coordinates in Awake, the stage-4
	/// forced sliding, the stage 6–8 dew handling and the see-through sprite prefixes for -1, 0 and
	/// 9.
	/// </summary>
	public int STAGE;
	public Compulsion_Input C_I = Compulsion_Input.NONE;

	/// <summary>
	/// Colour held before the latest applied change, so the transition animation can tell
	/// WHITE→NORMAL (WG) apart from BLACK→NORMAL (BG).
	/// </summary>
	COLOR before_color_step;
	public COLOR color_step;

	/// <summary>
	/// Lerp endpoints of the current step. Now_position becomes the cell that was reached only once
	/// the step finishes.
	/// </summary>
	public Vector3 Now_position;
	public Vector3 Next_position;

	/// <summary>
	/// Camera start point for a zoom lerp, captured when zoom-out begins.
	/// </summary>
	Vector3 Camera_now_position;
	public Vector3 Camera_next_position;

	/// <summary>
	/// Seconds since the last Sign or Ex_mark contact. It starts at 10 so that Sign_finished's
	/// 0.5–10 second window is closed before any sign has been touched.
	/// </summary>
	float Sign_time = 10;

	/// <summary>
	/// Lerp parameter for the player. It grows by 2 per second and is reset to 0 when a step
	/// starts, so each cell move takes 0.5 s once Vector3.Lerp clamps it at 1.
	/// </summary>
	float speed;
	/// <summary>
	/// Lerp parameter for the camera. It grows by 1.25 per second and is reset by the zoom-out
	/// methods, so a camera move takes 0.8 s.
	/// </summary>
	float camera_speed;

	public Camera Main_camera;


	/// <summary>
	/// Child probes, one per direction. Update reads their Tile, Bridge, Npc, NPC, npc_name,
	/// next_position and compulsion fields; Awake replaces any inspector references with
	/// GetComponentInChildren results.
	/// </summary>
	public Player_raychast2D_up ray_up;
	public Player_raychast2D_down ray_down;
	public Player_raychast2D_left ray_left;
	public Player_raychast2D_right ray_right;

	UISpriteAnimation Player_animation;
	Transform Player_transform;
	Camera_manager_script Camera_manager; //Camera_manager_script 연결하기


	Game_manager_script Game_manager; //Game_manager_script 연결하기

	/// <summary>
	/// Assigned only in the fifth to eighth stage scenes. The zoom methods dereference it only
	/// under the same scene-name check.
	/// </summary>
	Clear_manager clear_manager;
	Camera_Chasing Camera_chase_manager;

	/// <summary>
	/// True after Normal_zoom_out. Any arrow move while it is set first calls Normal_zoom_in.
	/// </summary>
	bool zoom_out; //줌아웃 상태이면 true
	/// <summary>
	/// True while the player overlaps the object named Control_tile. It makes Tab switch to the
	/// control zoom pair instead of the normal pair.
	/// </summary>
	bool control_tile;
	/// <summary>
	/// Dew count. It is seeded from PlayerPrefs in Awake and incremented once per applied colour
	/// change, including same-colour pickups.
	/// </summary>
	public int Collected_dew;
	public int playercolor;
	/// <summary>
	/// When true, OnTriggerExit2D deactivates tile and bridge objects the black player walks off.
	/// Awake sets it only in the fourth stage scene, and only while PROCESS is below 4.4.
	/// </summary>
	public bool change = false;
	/// <summary>
	/// True while the control zoom is active. The idle case in Update breaks out immediately while
	/// it is set, so the player cannot move.
	/// </summary>
	public bool control_possible = false;

	/// <summary>
	/// Remaining-move counter, loaded from the Countdown pref and decremented on every tile or
	/// bridge step. Only the seventh stage scene displays it.
	/// </summary>
	public float countdown;

	public UILabel CountdownNumber;

	/// <summary>
	/// Clear blocks checked once the countdown runs out. Index 0 to 3 matches PROCESS 7.6 to 7.9,
	/// so the array needs at least four entries in that scene.
	/// </summary>
	public GameObject[] ClearCheck;

	/// <summary>
	/// Restores time, places the player and camera for the current STAGE, caches components and
	/// manager lookups, and sets up the scene-specific flags.
	/// </summary>
	void Awake()
	{
		// Undoes the pause that the Window_Ex_Mark trigger sets, since Update does nothing while
		// timeScale is 0.
		Time.timeScale = 1;

		Player_transform = GetComponent<Transform>();
		Player_animation = GetComponent<UISpriteAnimation>();

		// Every stage branch follows the same pattern. If PROCESS equals that stage's entry value,
		// fixed start coordinates are written to PlayerPrefs and the dew count is zeroed;
		// otherwise the saved coordinates and count are reused. The player and camera are then
		// placed from the prefs.
		if (STAGE == 1) //첫번째 스테이지일 때는 Process가 1일 때 x값 -1408, y값 -704 지정하고 원래 위치면 그대로 위치 유지
		{
			// Exact float comparison: PROCESS must have been stored as exactly 1 for the reset
			// path to run.
			if (PlayerPrefs.GetFloat("PROCESS") == 1)
			{
				PlayerPrefs.SetFloat("PLAYER_X_POSITION", -1408);
				PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -704);

				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				// The camera sits 240 units above the player. For example, the stage-1 reset puts
				// the player at (-1408, -704) and the camera at (-1408, -464).
				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);

				// Writing 0 to the pref before reading it back keeps the field and the saved value
				// equal.
				PlayerPrefs.SetInt("COLLECTED_DEW", 0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
			else //캐릭터 위치만 조정
			{
				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
		}

		else if (STAGE == 2)
		{
			// Unlike stage 1, stages 2 to 8 also store a camera target, and the zoom-out lerp
			// later moves toward it.
			if (PlayerPrefs.GetFloat("PROCESS") == 2)
			{
				PlayerPrefs.SetFloat("PLAYER_X_POSITION", -768);
				PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 0);

				PlayerPrefs.SetFloat("CAMERA_X_POSITION", 335);
				PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 395);

				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);

				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);

				PlayerPrefs.SetInt("COLLECTED_DEW", 0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
			else
			{
				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);
				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
		}

		else if (STAGE == 3)
		{
			// 2.5 is exactly representable as a float, so this equality can match a stored 2.5.
			if (PlayerPrefs.GetFloat("PROCESS") == 2.5)
			{
				PlayerPrefs.SetFloat("PLAYER_X_POSITION", 2560);
				PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -256);

				PlayerPrefs.SetFloat("CAMERA_X_POSITION", 3323);
				PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -418);

				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);

				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);

				PlayerPrefs.SetInt("COLLECTED_DEW", 0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
			else
			{
				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);
				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
		}

		else if (STAGE == 4)
		{
			if (PlayerPrefs.GetFloat("PROCESS") == 3)
			{
				PlayerPrefs.SetFloat("PLAYER_X_POSITION", -128);
				PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 64);

				PlayerPrefs.SetFloat("CAMERA_X_POSITION", -640);
				PlayerPrefs.SetFloat("CAMERA_Y_POSITION", -350);

				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);

				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);

				PlayerPrefs.SetInt("COLLECTED_DEW", 0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
			else
			{
				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);
				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);

				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
		}

		else if (STAGE == 5)
		{
			if (PlayerPrefs.GetFloat("PROCESS") == 4)
			{
				PlayerPrefs.SetFloat("PLAYER_X_POSITION", 256);
				PlayerPrefs.SetFloat("PLAYER_Y_POSITION", -128);

				PlayerPrefs.SetFloat("CAMERA_X_POSITION", 384);
				PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 108);

				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);

				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);

				PlayerPrefs.SetInt("COLLECTED_DEW", 0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
			else
			{
				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);
				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
		}

		else if (STAGE == 6)
		{
			if (PlayerPrefs.GetFloat("PROCESS") == 5)
			{
				PlayerPrefs.SetFloat("PLAYER_X_POSITION", -256);
				PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 128);

				PlayerPrefs.SetFloat("CAMERA_X_POSITION", -256);
				PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 420);

				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);

				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);

				PlayerPrefs.SetInt("COLLECTED_DEW", 0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
			else
			{
				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);
				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
		}

		else if (STAGE == 7)
		{
			if (PlayerPrefs.GetFloat("PROCESS") == 6)
			{
				PlayerPrefs.SetFloat("PLAYER_X_POSITION", 0);
				PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 0);

				PlayerPrefs.SetFloat("CAMERA_X_POSITION", 335);
				PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 380);

				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);

				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);

				PlayerPrefs.SetInt("COLLECTED_DEW", 0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
			else
			{
				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);
				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
		}

		else if (STAGE == 8)
		{
			if (PlayerPrefs.GetFloat("PROCESS") == 7)
			{
				PlayerPrefs.SetFloat("PLAYER_X_POSITION", 0);
				PlayerPrefs.SetFloat("PLAYER_Y_POSITION", 0);

				PlayerPrefs.SetFloat("CAMERA_X_POSITION", 0);
				PlayerPrefs.SetFloat("CAMERA_Y_POSITION", 0);

				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);

				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);

				PlayerPrefs.SetInt("COLLECTED_DEW", 0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");

			}
			else
			{
				Player_transform.localPosition = new Vector3
					(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
					PlayerPrefs.GetFloat("PLAYER_Y_POSITION"),
					0);

				Main_camera.GetComponent<Transform>().localPosition = new Vector3
				(PlayerPrefs.GetFloat("PLAYER_X_POSITION"),
				PlayerPrefs.GetFloat("PLAYER_Y_POSITION") + 240,
				0);
				Camera_next_position = new Vector3
				(PlayerPrefs.GetFloat("CAMERA_X_POSITION"),
				PlayerPrefs.GetFloat("CAMERA_Y_POSITION"),
				0);
				Collected_dew = PlayerPrefs.GetInt("COLLECTED_DEW");
			}
		}
		// Captured after placement so the first lerp starts from the restored cell and not from
		// the scene's authored position.
		Now_position = GetComponent<Transform>().localPosition; //캐릭터 처음 위치 Now_position에 저장

		ray_up = GetComponentInChildren<Player_raychast2D_up>(); //Player_raycast2D_up 컴포넌트 가져옴
		ray_down = GetComponentInChildren<Player_raychast2D_down>(); //Player_raycast2D_down 컴포넌트 가져옴

		ray_left = GetComponentInChildren<Player_raychast2D_left>(); //Player_raycast2D_left 컴포넌트 가져옴
		ray_right = GetComponentInChildren<Player_raychast2D_right>(); //Player_raycast2D_right 컴포넌트 가져옴

		// The stored int is widened to float. Every later step subtracts 1 from it.
		countdown = PlayerPrefs.GetInt("Countdown");


		// Found by object name, so the scene must contain objects named Camera_manager,
		// GameManager and Camera carrying these components, or these lines throw.
		Camera_manager = GameObject.Find("Camera_manager").GetComponent<Camera_manager_script>(); //Camera_manager_script 컴포넌트 가져옴

		Game_manager = GameObject.Find("GameManager").GetComponent<Game_manager_script>(); //Game_manager_script 컴포넌트 가져옴

		Camera_chase_manager = GameObject.Find("Camera").GetComponent<Camera_Chasing>();

		// The fourth stage scene turns on deactivation of tiles left behind, but only while
		// PROCESS is below 4.4. For example, PROCESS 4.2 leaves change true and 4.4 clears it.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "6.FOURTH_STAGE")
		{
			change = true;

			if (PlayerPrefs.GetFloat("PROCESS") >= 4.4f)
			{
				change = false;
			}
		}

		else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "7.FIFTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "8.SIXTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "10.EIGHTH_STAGE")
		{
			// Fetched only in the scenes where the zoom methods read
			// clear_manager.non_complate_map.
			clear_manager = GameObject.Find("Clear_manager").GetComponent<Clear_manager>();
		}
	}

	/// <summary>
	/// Runs once per frame: input, step start, colour change, player lerp, camera lerp, Tab zoom,
	/// then the seventh-stage countdown display.
	/// </summary>
	void Update()
	{
		// While timeScale is 0 (set by the Window_Ex_Mark trigger), the player freezes completely
		// and neither input nor timers advance.
		if (Time.timeScale == 0)
		{
			return;
		}

		// These accumulate every frame, even when idle. They are meaningful only because a new
		// step or zoom resets them to 0.
		speed += Time.deltaTime * 2;
		camera_speed += Time.deltaTime * 1.25f;
		Sign_time += Time.deltaTime;

		// If any ray has compulsion set, real keys are ignored and the forced direction is used
		// instead.
		if (!ray_up.compulsion && !ray_down.compulsion && !ray_left.compulsion && !ray_right.compulsion)
		{
			Get_input(); //키 조작
		}
		else
		{
			Get_input_compulsion();
		}

		// New input is considered only when no state change is already pending.
		if (next_step == STEP.NONE)
		{
			// Only the NONE case exists, so input is ignored while a step is running; the player
			// must finish the current cell before the next key is read.
			switch (step)
			{
				case STEP.NONE:
					{
						// Control zoom blocks movement and NPC interaction entirely.
						if (control_possible)
						{
							break;
						}

						// The else-if chain means only one direction acts per frame. If both up
						// and right are held, up wins.
						if (key.up)
						{
							// Moving cancels the overview zoom first, so the camera returns to
							// following the player.
							if (zoom_out)
							{
								Normal_zoom_in();
							}

							// A tile or bridge ahead starts a move to the position the ray
							// reports. If nothing walkable or NPC-like is ahead, the key press
							// does nothing.
							if (ray_up.Tile)
							{
								// Stage 4 sliding: the first step in a direction sets that ray's
								// compulsion, so later frames keep forcing the same direction
								// until stop_compulsion_input clears all flags on a dew pickup.
								if (STAGE == 4 && ray_up.compulsion == false)
								{
									ray_up.compulsion = true;
								}

								// One move is spent per started step, and the counter is not
								// floored at zero.
								countdown--;
								Next_position = ray_up.next_position; //다음 칸 위치를 다음 위치에 저장
								// Up and right share the U_R_MOVE animation set, and down and left
								// share D_L_MOVE.
								next_step = STEP.U_R_MOVE;
							}

							else if (ray_up.Bridge)
							{
								if (STAGE == 4 && ray_up.compulsion == false)
								{
									ray_up.compulsion = true;
								}

								countdown--;
								Next_position = ray_up.next_position; //다음 다리 칸 위치를 다음 위치에 저장
								next_step = STEP.U_R_MOVE;
							}

							else if (ray_up.Npc)
							{
								// NPC handling is chosen by npc_name. "Docent" and "0" have their
								// own script types, and any other name is assumed to carry
								// Npc_script, so a wrong component would throw here.
								if (ray_up.npc_name == "Docent")
								{
									// A ready NPC starts its conversation, and C_I locks input to
									// the direction facing it, so only that same key can act again
									// until an NPC resets C_I.
									if (ray_up.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.UP;
										ray_up.NPC.GetComponent<Docent_script>().next_step = Docent_script.STEP.CONVERSATION;
									}

									else if (ray_up.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.STOP ||
										ray_up.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_UP ||
										ray_up.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_DOWN ||
										ray_up.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_LEFT ||
										ray_up.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_RIGHT)
									{
										// Pressing toward a stopped or wandering NPC unlocks all
										// keys and tells the NPC to move. Other NPC states are
										// left untouched.
										C_I = Compulsion_Input.NONE;
										ray_up.NPC.GetComponent<Docent_script>().next_step = Docent_script.STEP.MOVE;
									}
								}

								else if (ray_up.npc_name == "0")
								{
									if (ray_up.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.UP;
										ray_up.NPC.GetComponent<ZeroScript>().next_step = ZeroScript.STEP.CONVERSATION;
									}

									else if (ray_up.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.STOP ||
										ray_up.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_UP ||
										ray_up.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_DOWN ||
										ray_up.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_LEFT ||
										ray_up.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_up.NPC.GetComponent<ZeroScript>().next_step = ZeroScript.STEP.MOVE;
									}
								}

								else
								{
									// The generic NPC follows the same ready-or-moving rules as
									// the Docent and the "0" NPC.
									if (ray_up.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.UP;
										ray_up.NPC.GetComponent<Npc_script>().next_step = Npc_script.STEP.CONVERSATION;
									}

									else if (ray_up.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.STOP ||
										ray_up.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_UP ||
										ray_up.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_DOWN ||
										ray_up.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_LEFT ||
										ray_up.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_up.NPC.GetComponent<Npc_script>().next_step = Npc_script.STEP.MOVE;

									}
								}
							}
						}


						else if (key.down)
						{
							if (zoom_out)
							{
								Normal_zoom_in();
							}

							// Mirror of the up branch using ray_down, with C_I locking to DOWN
							// during conversations.
							if (ray_down.Tile)
							{
								if (STAGE == 4 && ray_down.compulsion == false)
								{
									ray_down.compulsion = true;
								}

								countdown--;
								Next_position = ray_down.next_position; //다음 칸 위치를 다음 위치에 저장
								next_step = STEP.D_L_MOVE;
							}
							else if (ray_down.Bridge)
							{
								if (STAGE == 4 && ray_down.compulsion == false)
								{
									ray_down.compulsion = true;
								}

								countdown--;
								Next_position = ray_down.next_position; //다음 다리 칸 위치를 다음 위치에 저장
								next_step = STEP.D_L_MOVE;
							}


							else if (ray_down.Npc)
							{
								if (ray_down.npc_name == "Docent")
								{
									if (ray_down.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.DOWN;
										ray_down.NPC.GetComponent<Docent_script>().next_step = Docent_script.STEP.CONVERSATION;
									}

									else if (ray_down.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.STOP ||
										ray_down.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_UP ||
										ray_down.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_DOWN ||
										ray_down.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_LEFT ||
										ray_down.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_down.NPC.GetComponent<Docent_script>().next_step = Docent_script.STEP.MOVE;

									}
								}

								else if (ray_down.npc_name == "0")
								{
									if (ray_down.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.DOWN;
										ray_down.NPC.GetComponent<ZeroScript>().next_step = ZeroScript.STEP.CONVERSATION;
									}

									else if (ray_down.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.STOP ||
										ray_down.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_UP ||
										ray_down.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_DOWN ||
										ray_down.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_LEFT ||
										ray_down.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_down.NPC.GetComponent<ZeroScript>().next_step = ZeroScript.STEP.MOVE;

									}
								}

								else
								{
									if (ray_down.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.DOWN;
										ray_down.NPC.GetComponent<Npc_script>().next_step = Npc_script.STEP.CONVERSATION;
									}

									else if (ray_down.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.STOP ||
										ray_down.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_UP ||
										ray_down.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_DOWN ||
										ray_down.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_LEFT ||
										ray_down.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_down.NPC.GetComponent<Npc_script>().next_step = Npc_script.STEP.MOVE;

									}
								}
							}
						}

						else if (key.left)
						{
							if (zoom_out)
							{
								Normal_zoom_in();
							}

							if (ray_left.Tile)
							{
								if (STAGE == 4 && ray_left.compulsion == false)
								{
									ray_left.compulsion = true;
								}

								countdown--;
								Next_position = ray_left.next_position; //다음 칸 위치를 다음 위치에 저장
								// Left moves share the down-left animation set.
								next_step = STEP.D_L_MOVE;
							}
							else if (ray_left.Bridge)
							{
								if (STAGE == 4 && ray_left.compulsion == false)
								{
									ray_left.compulsion = true;
								}

								countdown--;
								Next_position = ray_left.next_position; //다음 다리 칸 위치를 다음 위치에 저장
								next_step = STEP.D_L_MOVE;
							}


							else if (ray_left.Npc)
							{
								if (ray_left.npc_name == "Docent")
								{
									if (ray_left.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.LEFT;
										ray_left.NPC.GetComponent<Docent_script>().next_step = Docent_script.STEP.CONVERSATION;
									}

									else if (ray_left.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.STOP ||
										ray_left.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_UP ||
										ray_left.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_DOWN ||
										ray_left.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_LEFT ||
										ray_left.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_left.NPC.GetComponent<Docent_script>().next_step = Docent_script.STEP.MOVE;
									}
								}

								else if (ray_left.npc_name == "0")
								{
									if (ray_left.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.LEFT;
										ray_left.NPC.GetComponent<ZeroScript>().next_step = ZeroScript.STEP.CONVERSATION;
									}

									else if (ray_left.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.STOP ||
										ray_left.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_UP ||
										ray_left.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_DOWN ||
										ray_left.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_LEFT ||
										ray_left.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_left.NPC.GetComponent<ZeroScript>().next_step = ZeroScript.STEP.MOVE;
									}
								}

								else
								{
									if (ray_left.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.LEFT;
										ray_left.NPC.GetComponent<Npc_script>().next_step = Npc_script.STEP.CONVERSATION;
									}

									else if (ray_left.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.STOP ||
										ray_left.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_UP ||
										ray_left.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_DOWN ||
										ray_left.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_LEFT ||
										ray_left.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_left.NPC.GetComponent<Npc_script>().next_step = Npc_script.STEP.MOVE;

									}
								}
							}
						}

						else if (key.right)
						{
							if (zoom_out)
							{
								Normal_zoom_in();
							}

							if (ray_right.Tile)
							{
								if (STAGE == 4 && ray_right.compulsion == false)
								{
									ray_right.compulsion = true;
								}

								countdown--;
								Next_position = ray_right.next_position; //다음 칸 위치를 다음 위치에 저장
								// Right moves share the up-right animation set.
								next_step = STEP.U_R_MOVE;
							}

							else if (ray_right.Bridge)
							{
								if (STAGE == 4 && ray_right.compulsion == false)
								{
									ray_right.compulsion = true;
								}

								countdown--;
								Next_position = ray_right.next_position; //다음 다리 칸 위치를 다음 위치에 저장
								next_step = STEP.U_R_MOVE;
							}


							else if (ray_right.Npc)
							{
								if (ray_right.npc_name == "Docent")
								{
									if (ray_right.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.RIGHT;
										ray_right.NPC.GetComponent<Docent_script>().next_step = Docent_script.STEP.CONVERSATION;
									}

									else if (ray_right.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.STOP ||
										ray_right.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_UP ||
										ray_right.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_DOWN ||
										ray_right.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_LEFT ||
										ray_right.NPC.GetComponent<Docent_script>().step == Docent_script.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_right.NPC.GetComponent<Docent_script>().next_step = Docent_script.STEP.MOVE;

									}
								}

								else if (ray_right.npc_name == "0")
								{
									if (ray_right.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.RIGHT;
										ray_right.NPC.GetComponent<ZeroScript>().next_step = ZeroScript.STEP.CONVERSATION;
									}

									else if (ray_right.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.STOP ||
										ray_right.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_UP ||
										ray_right.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_DOWN ||
										ray_right.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_LEFT ||
										ray_right.NPC.GetComponent<ZeroScript>().step == ZeroScript.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_right.NPC.GetComponent<ZeroScript>().next_step = ZeroScript.STEP.MOVE;

									}
								}

								else
								{
									if (ray_right.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.CONVERSATION_READY)
									{
										C_I = Compulsion_Input.RIGHT;
										ray_right.NPC.GetComponent<Npc_script>().next_step = Npc_script.STEP.CONVERSATION;
									}

									else if (ray_right.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.STOP ||
										ray_right.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_UP ||
										ray_right.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_DOWN ||
										ray_right.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_LEFT ||
										ray_right.NPC.GetComponent<Npc_script>().step == Npc_script.STEP.MOVE_RIGHT)
									{
										C_I = Compulsion_Input.NONE;
										ray_right.NPC.GetComponent<Npc_script>().next_step = Npc_script.STEP.MOVE;

									}
								}
							}
						}

						else
						{
							// No key is held, so nothing happens this frame.
							break;
						}

						break;
					}
			}
		}

		// Applies a pending step once. Because the body resets next_step to NONE, this loop runs a
		// single pass per request.
		while (next_step != STEP.NONE) //이동 상태가 아니면 실행
		{
			step = next_step; //다음 상태를 현재 상태에 저장
			next_step = STEP.NONE;
			switch (step)
			{
				case STEP.U_R_MOVE:
					// 13 fps marks the walk animation; the arrival check later treats a 13 fps
					// animation as safe to interrupt.
					Player_animation.framesPerSecond = 13;

					// Sprite prefix precedence: STAGE -1 uses the BP set and STAGE 0 or 9 the P
					// set, both regardless of colour; otherwise the prefix follows color_step.
					if (STAGE == -1 )
					{
						Player_animation.namePrefix = "BPPlayerUR";
						Player_animation.ResetToBeginning();
					}

					else if (STAGE == 0 || STAGE == 9) //0,9 -> 투명
					{
						// Sprite prefix for STAGE 0 and 9, which the existing comment marks as
						// transparent.
						Player_animation.namePrefix = "PPlayerUR";
						Player_animation.ResetToBeginning();
					}

					else if (color_step == COLOR.NORMAL)
					{
						Player_animation.namePrefix = "PlayerUR";
						Player_animation.ResetToBeginning();
					}
					else if (color_step == COLOR.WHITE)
					{
						Player_animation.namePrefix = "WPlayerUR";
						Player_animation.ResetToBeginning();
					}
					else if (color_step == COLOR.BLACK)
					{
						Player_animation.namePrefix = "BPlayerUR";
						Player_animation.ResetToBeginning();
					}
					// Restarts the lerp parameter so this step runs from 0 to 1 over 0.5 s.
					speed = 0;
					break;

				case STEP.D_L_MOVE:
					Player_animation.framesPerSecond = 13;

					if (STAGE == -1)
					{
						Player_animation.namePrefix = "BPPlayerDL";
						Player_animation.ResetToBeginning();
					}

					else if (STAGE == 0 || STAGE == 9) //0,9 -> 투명
					{
						Player_animation.namePrefix = "PPlayerDL";
						Player_animation.ResetToBeginning();
					}

					else if (color_step == COLOR.NORMAL)
					{
						Player_animation.namePrefix = "PlayerDL";
						Player_animation.ResetToBeginning();
					}
					else if (color_step == COLOR.WHITE)
					{
						Player_animation.namePrefix = "WPlayerDL";
						Player_animation.ResetToBeginning();
					}
					else if (color_step == COLOR.BLACK)
					{
						Player_animation.namePrefix = "BPlayerDL";
						Player_animation.ResetToBeginning();
					}
					speed = 0;
					break;
			}
		}

		// Applies a colour change queued by a dew trigger. before_color_step is recorded first so
		// the transition animation can be chosen.
		while (next_color_step != COLOR.NONE)
		{
			before_color_step = color_step;
			color_step = next_color_step;
			next_color_step = COLOR.NONE;

			switch (color_step)
			{
				case COLOR.WHITE:
					// A 30 fps transition plays only when leaving or entering NORMAL. A
					// same-colour pickup changes no sprite but still counts as a dew.
					if (before_color_step == COLOR.NORMAL)
					{
						Player_animation.namePrefix = "GW";
						Player_animation.framesPerSecond = 30;
						Player_animation.ResetToBeginning();
					}
					// Every applied change increments the count once. For example, white then
					// black from NORMAL gives WHITE then NORMAL and adds 2.
					Collected_dew++;
					break;

				case COLOR.BLACK:
					if (before_color_step == COLOR.NORMAL)
					{
						Player_animation.namePrefix = "GB";
						Player_animation.framesPerSecond = 30;
						Player_animation.ResetToBeginning();

					}
					Collected_dew++;
					break;

				case COLOR.NORMAL:
					if (before_color_step == COLOR.WHITE)
					{
						Player_animation.namePrefix = "WG";
						Player_animation.framesPerSecond = 30;
						Player_animation.ResetToBeginning();
					}

					else if (before_color_step == COLOR.BLACK)
					{
						Player_animation.namePrefix = "BG";
						Player_animation.framesPerSecond = 30;
						Player_animation.ResetToBeginning();
					}
					Collected_dew++;
					break;

			}

			// In the fifth to seventh stage scenes, each colour change also asks the object named
			// Control_manager to run Investigate.
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "7.FIFTH_STAGE"
				|| UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "8.SIXTH_STAGE"
				|| UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE")
			{

				Control_manager_script Control_manager =
				GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
				Control_manager.Investigate();
			}
		}

		// Lerps toward the target, which lands exactly on Next_position once speed reaches 1
		// because Lerp clamps t.
		switch (step) //상태에 따라 이동 방식 변경
		{
			case STEP.U_R_MOVE:
				Player_transform.localPosition = Vector3.Lerp(Now_position, Next_position, speed); //speed 속도대로 Now_position에서 Next_position으로 이동

				// Arrival alone does not end the step: a 30 fps colour transition still playing
				// keeps step at a move value, which delays the next input until that animation
				// ends.
				if (transform.localPosition == Next_position) //Player 위치가 Next_position 위치와 일치할 때
				{
					// A stopped animation, or a walk animation at 13 fps, lets the step finish,
					// and the reached cell becomes the next lerp start.
					if (Player_animation.isPlaying == false)
					{
						Now_position = Player_transform.localPosition; //Now_position에 Player 위치 저장
						step = STEP.NONE;
					}
					else if ((Player_animation.isPlaying == true) && (Player_animation.framesPerSecond == 13))
					{
						Now_position = Player_transform.localPosition; //Now_position에 Player 위치 저장
						step = STEP.NONE;
					}
				}
				break;

			case STEP.D_L_MOVE:
				Player_transform.localPosition = Vector3.Lerp(Now_position, Next_position, speed); //speed 속도대로 Now_position에서 Next_position으로 이동

				if (transform.localPosition == Next_position) //Player 위치가 Next_position 위치와 일치할 때
				{
					if (Player_animation.isPlaying == false)
					{
						Now_position = Player_transform.localPosition; //Now_position에 Player 위치 저장
						step = STEP.NONE;
					}
					else if ((Player_animation.isPlaying == true) && (Player_animation.framesPerSecond == 13))
					{
						Now_position = Player_transform.localPosition; //Now_position에 Player 위치 저장
						step = STEP.NONE;
					}
				}

				break;
		}

		// The loop breaks after one pass, so it simply runs the camera switch once per frame.
		while (true)
		{
			switch (now_camera_step) //상태에 따라 이동 방식 변경
			{
				case CAMERA_STEP.MOVE:
					{
						// Moves the camera from the point captured at zoom-out toward
						// Camera_next_position over 0.8 s.
						Main_camera.GetComponent<Transform>().localPosition = Vector3.Lerp(Camera_now_position, Camera_next_position, camera_speed);

						// Once the clamped lerp lands on the target the camera state returns to
						// NONE, and the camera stays there until zoomed in.
						if (Main_camera.GetComponent<Transform>().localPosition == Camera_next_position)
						{
							now_camera_step = CAMERA_STEP.NONE;
						}

						break;
					}
			}
			break;
		}

		// Tab zoom is available from STAGE 2 onward. Standing on Control_tile selects the control
		// pair, which also freezes movement; elsewhere the normal overview pair is used.
		if (STAGE >= 2)
		{

			if (control_tile)
			{
				if (Input.GetKeyDown(KeyCode.Tab))
				{
					if (control_possible == false)
					{
						Control_zoom_out();
					}

					else if (control_possible == true)
					{
						Control_zoom_in();
					}
				}
			}
			else if (control_tile == false)
			{
				// Normal overview toggle. Zoom-out sets zoom_out, and the next Tab or any movement
				// key zooms back in.
				if (Input.GetKeyDown(KeyCode.Tab))
				{
					if (zoom_out == false)
					{
						Normal_zoom_out();
					}

					else if (zoom_out == true)
					{
						Normal_zoom_in();
					}
				}

			}
		}

		// Seventh stage countdown display, active only while PROCESS is above 7.5 and at most 7.9.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE")
		{
			if (PlayerPrefs.GetFloat("PROCESS") > 7.5f && PlayerPrefs.GetFloat("PROCESS") <= 7.9f)
			{
				// Shows the remaining moves and turns the label red at 5 or fewer. For example,
				// countdown 3 shows "3" in red.
				if (countdown >= 0)
				{
					CountdownNumber.text = countdown.ToString();

					if (countdown <= 5)
					{
						CountdownNumber.color = Color.red;
					}
				}
				else if (countdown <= -1)
				{
					// Once moves run out, the exact PROCESS value picks a clear block: 7.6 checks
					// index 0, 7.7 index 1, 7.8 index 2 and 7.9 index 3. The label shows Success
					// or Fail from that block's isclear.
					if (PlayerPrefs.GetFloat("PROCESS") == 7.6f)
					{
						if (ClearCheck[0].GetComponent<Clear_bloack_script>().isclear)
						{
							CountdownNumber.text = "Success";
							CountdownNumber.color = Color.white;
						}

						else
						{
							CountdownNumber.text = "Fail";
						}
					}

					if (PlayerPrefs.GetFloat("PROCESS") == 7.7f)
					{
						if (ClearCheck[1].GetComponent<Clear_bloack_script>().isclear)
						{
							CountdownNumber.text = "Success";
							CountdownNumber.color = Color.white;
						}

						else if (!ClearCheck[1].GetComponent<Clear_bloack_script>().isclear)
						{
							CountdownNumber.text = "Fail";
						}
					}

					if (PlayerPrefs.GetFloat("PROCESS") == 7.8f)
					{
						if (ClearCheck[2].GetComponent<Clear_bloack_script>().isclear)
						{
							CountdownNumber.text = "Success";
							CountdownNumber.color = Color.white;
						}

						else if (!ClearCheck[2].GetComponent<Clear_bloack_script>().isclear)
						{
							CountdownNumber.text = "Fail";
						}
					}

					if (PlayerPrefs.GetFloat("PROCESS") == 7.9f)
					{
						if (ClearCheck[3].GetComponent<Clear_bloack_script>().isclear)
						{
							// For the last check a cleared block blanks the label instead of
							// showing Success.
							CountdownNumber.text = "";
							CountdownNumber.color = Color.white;
						}

						else
						{
							CountdownNumber.text = "Fail";
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Reacts to objects the player enters: message markers, the pause window, scene exit, the
	/// control tile, CC pickups, and dew colour rules keyed on the current colour.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other)
	{
		// Sign and Ex_mark restart Sign_time, play their sound, show the child label and replay
		// the typewriter text.
		if (other.gameObject.tag == "Sign") // Sign tag 접촉 시
		{
			Sign_time = 0;
			Sfx_manager_script_2.Instance.Sign_up_sound_sfx(); //SFX --> Sign up sound
			other.GetComponentInChildren<UILabel>().enabled = true; //다른 오브젝트 안에 있는 UILable 컴포넌트 on해서 말풍선 출력
			other.GetComponentInChildren<TypewriterEffect>().ResetToBeginning(); //다른 오브젝트 안에 있는 TypewriterEffect 컴포넌트 on해서 글자 출력
		}

		else if (other.gameObject.tag == "Ex_mark") // Ex_mark tag 접촉 시
		{
			Sign_time = 0;
			Sfx_manager_script_2.Instance.Ex_mark_up_sound_sfx(); //SFX --> Ex_mark up sound
			other.GetComponentInChildren<UILabel>().enabled = true; //다른 오브젝트 안에 있는 UILable 컴포넌트 on해서 말풍선 출력
			other.GetComponentInChildren<TypewriterEffect>().ResetToBeginning(); //다른 오브젝트 안에 있는 TypewriterEffect 컴포넌트 on해서 글자 출력
		}

		else if (other.gameObject.tag == "Window_Ex_Mark")
		{
			// Shows the Ex_Window tween and pauses the game. Update stays frozen until some other
			// code restores timeScale, which Awake does on scene load.
			Option_script Option = GameObject.Find("Option").GetComponent<Option_script>();
			Option.Window_exist = true;
			TweenScale Window_Ex_Mark = GameObject.Find("Ex_Window").GetComponent<TweenScale>();
			Window_Ex_Mark.PlayForward();
			Time.timeScale = 0;
		}

		else if (other.gameObject.name == "Last_Tile") //다음 씬
		{
			// Touching the object named Last_Tile leaves the stage through the game manager.
			Game_manager.Go_BASE_01_08_VER2();
		}

		else if (other.gameObject.name == "Control_tile")
		{
			// Cleared again by OnTriggerExit2D when the player leaves the tile.
			control_tile = true;
		}

		else if (other.gameObject.name == "CC")
		{
			// The CC object is destroyed after 0.5 s so its tween and 45 fps animation can play
			// first, while its Shadow child is destroyed at once.
			Destroy(other.gameObject, 0.5f);
			Destroy(other.transform.Find("Shadow").gameObject);

			Control_manager_script Control_manager =
				GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
			Control_manager.Color_Change();
			Sfx_manager_script.Instance.CC_sfx();

			// Disabling the collider stops the same CC from firing this trigger again during that
			// half second.
			other.GetComponent<CircleCollider2D>().enabled = false;
			other.GetComponent<TweenPosition>().enabled = true;
			other.GetComponent<UISpriteAnimation>().framesPerSecond = 45;
		}

		// This block runs after the chain above, so a dew is handled even if it also matched an
		// earlier tag check. Transitions: NORMAL plus white gives WHITE, NORMAL plus black gives
		// BLACK, a same-colour pickup keeps the colour, and an opposite colour returns to NORMAL.
		if (color_step == COLOR.NORMAL) //일반 구슬 상태면
		{
			if (other.gameObject.tag == "White_dew") //white_dew 태그와 접촉 시
			{
				// In stages 6 and 7 the dew stays in the scene: it is renamed, its
				// Dew_5_stage_script colour is set to -1 and its collider turned off, so it cannot
				// trigger again.
				if (STAGE == 6 || STAGE == 7)
				{
					// The rename also keeps name-based checks for "CC" from matching this dew.
					other.name = "None_cc_dew";
					other.GetComponent<Dew_5_stage_script>().playercolor = -1;
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_white";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.WHITE;
					playercolor = 2;
				}

				else if (STAGE == 8)
				{
					other.name = "None_cc_dew";
					other.GetComponent<Dew_5_stage_script>().playercolor = -1;
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_white";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.WHITE;
					playercolor = 2;

					// Stage 8 keeps the dew as stages 6 and 7 do, and also triggers the control
					// manager's Color_Change when leaving NORMAL.
					Control_manager_script Control_manager =
						GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
					Control_manager.Color_Change();
				}

				else
				{
					// Other stages destroy the dew after 0.3 s, leaving time for its 30 fps pop
					// animation.
					Destroy(other.gameObject, 0.3f);
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_white";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.WHITE;
					playercolor = 2;

					// In stage 4 a dew pickup ends the forced sliding started by the movement
					// code.
					if (STAGE == 4)
					{
						stop_compulsion_input();
					}
				}
			}

			else if (other.gameObject.tag == "Black_dew") //black_dew 태그와 접촉 시
			{
				if (STAGE == 6 || STAGE == 7)
				{
					other.name = "None_cc_dew";
					other.GetComponent<Dew_5_stage_script>().playercolor = -1;
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_black";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.BLACK;
					playercolor = 1;
				}

				else if (STAGE == 8)
				{
					other.name = "None_cc_dew";
					other.GetComponent<Dew_5_stage_script>().playercolor = -1;
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_black";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.BLACK;
					playercolor = 1;

					Control_manager_script Control_manager =
						GameObject.Find("Control_manager").GetComponent<Control_manager_script>();
					Control_manager.Color_Change();
				}

				else
				{
					Destroy(other.gameObject, 0.3f);
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_black";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.BLACK;
					playercolor = 1;

					if (STAGE == 4)
					{
						stop_compulsion_input();
					}
				}
			}
		}

		else if (color_step == COLOR.WHITE) //화이트 구슬 상태면
		{
			// While WHITE, another white dew requeues WHITE. playercolor stays 2, but the dew
			// count still rises when the change is applied.
			if (other.gameObject.tag == "White_dew")
			{
				if (STAGE == 6 || STAGE == 7 || STAGE == 8)
				{
					other.name = "None_cc_dew";
					other.GetComponent<Dew_5_stage_script>().playercolor = -1;
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_white";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					// In stages 6 to 8 the same-colour pickup requeues WHITE without the
					// Color_Change call that stage 8 makes from NORMAL.
					next_color_step = COLOR.WHITE;
				}

				else
				{
					Destroy(other.gameObject, 0.3f);
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_white";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.WHITE;

					if (STAGE == 4)
					{
						stop_compulsion_input();
					}
				}
			}

			else if (other.gameObject.tag == "Black_dew") //black_dew 태그와 접촉 시
			{
				// The opposite colour cancels the player back to NORMAL, and playercolor becomes
				// 0.
				if (STAGE == 6 || STAGE == 7 || STAGE == 8)
				{
					other.name = "None_cc_dew";
					other.GetComponent<Dew_5_stage_script>().playercolor = -1;
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_black";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					// In stages 6 to 8 the black dew is kept in place as described above, but the
					// colour still returns to NORMAL.
					next_color_step = COLOR.NORMAL;
					playercolor = 0;
				}

				else
				{
					Destroy(other.gameObject, 0.3f);
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_black";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.NORMAL;
					playercolor = 0;

					if (STAGE == 4)
					{
						stop_compulsion_input();
					}
				}
			}
		}

		else if (color_step == COLOR.BLACK) //블랙 구슬 상태면
		{
			// Mirror of the WHITE block with the colours swapped.
			if (other.gameObject.tag == "White_dew")
			{
				if (STAGE == 6 || STAGE == 7 || STAGE == 8)
				{
					other.name = "None_cc_dew";
					other.GetComponent<Dew_5_stage_script>().playercolor = -1;
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_white";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					// A white dew cancels BLACK back to NORMAL.
					next_color_step = COLOR.NORMAL;
					playercolor = 0;
				}

				else
				{
					Destroy(other.gameObject, 0.3f);
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_white";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.NORMAL;
					playercolor = 0;

					if (STAGE == 4)
					{
						stop_compulsion_input();
					}
				}
			}

			else if (other.gameObject.tag == "Black_dew")
			{
				if (STAGE == 6 || STAGE == 7 || STAGE == 8)
				{
					other.name = "None_cc_dew";
					other.GetComponent<Dew_5_stage_script>().playercolor = -1;
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_black";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					// A black dew keeps the player BLACK and only increments the count.
					next_color_step = COLOR.BLACK;
				}

				else
				{
					Destroy(other.gameObject, 0.3f);
					other.GetComponent<CircleCollider2D>().enabled = false;
					other.GetComponent<UISpriteAnimation>().namePrefix = "D_black";
					other.GetComponent<UISpriteAnimation>().framesPerSecond = 30;
					other.GetComponent<UISpriteAnimation>().ResetToBeginning();

					next_color_step = COLOR.BLACK;

					if (STAGE == 4)
					{
						stop_compulsion_input();
					}
				}
			}
		}
	}//dew 관련

	/// <summary>
	/// When the player leaves an object, neutral I-bridges and reverse tiles are painted from
	/// playercolor, message labels are hidden, the control tile flag is cleared, and in change mode
	/// a black player removes tiles behind it.
	/// </summary>
	private void OnTriggerExit2D(Collider2D other)
	{

		// Neutral bridges take the player's colour: 1 makes them B and 2 makes them W. A NORMAL
		// player (0) leaves them neutral.
		if (other.gameObject.tag == "IRightLeftBridge")
		{
			if (playercolor == 1)
			{
				other.gameObject.tag = "BRightLeftBridge";
				other.GetComponent<UISprite>().color = Color.white;
				other.GetComponent<UISprite>().spriteName = "BRightLeftBridge";
			}
			else if (playercolor == 2)
			{
				other.gameObject.tag = "WRightLeftBridge";
				other.GetComponent<UISprite>().color = Color.white;
				other.GetComponent<UISprite>().spriteName = "WRightLeftBridge";
			}
		}

		else if (other.gameObject.tag == "IUpDownBridge")
		{
			if (playercolor == 1)
			{
				other.gameObject.tag = "BUpDownBridge";
				other.GetComponent<UISprite>().color = Color.white;
				other.GetComponent<UISprite>().spriteName = "BUpDownBridge";
			}
			else if (playercolor == 2)
			{
				other.gameObject.tag = "WUpDownBridge";
				other.GetComponent<UISprite>().color = Color.white;
				other.GetComponent<UISprite>().spriteName = "WUpDownBridge";
			}
		}

		else if (other.gameObject.tag == "ICrossBridge")
		{
			// Cross bridges change only the tag and sprite name, without resetting the tint as the
			// straight bridges do.
			if (playercolor == 1)
			{
				other.gameObject.tag = "BCrossBridge";
				other.GetComponent<UISprite>().spriteName = "B_cross";
			}
			else if (playercolor == 2)
			{
				other.gameObject.tag = "WCrossBridge";
				other.GetComponent<UISprite>().spriteName = "W_cross";
			}
		}

		else if (other.gameObject.tag == "ReverseTile")
		{
			// Reverse tiles take the opposite colour: a white player leaves a black cross and a
			// black player a white one.
			if (playercolor == 2)
			{
				other.gameObject.tag = "BCrossBridge";
				other.GetComponent<UISprite>().spriteName = "B_cross";
			}
			else if (playercolor == 1)
			{
				other.gameObject.tag = "WCrossBridge";
				other.GetComponent<UISprite>().spriteName = "W_cross";
			}
		}

		// Sign exit also stops its sound, while Ex_mark exit only hides the label.
		if (other.gameObject.tag == "Sign")
		{
			Sfx_manager_script_2.Instance.Stop();
			other.GetComponentInChildren<UILabel>().enabled = false; //다른 오브젝트 안에 있는 UILable 컴포넌트 off해서 말풍선 숨김
		}

		else if (other.gameObject.tag == "Ex_mark")
		{
			other.GetComponentInChildren<UILabel>().enabled = false; //다른 오브젝트 안에 있는 UILable 컴포넌트 off해서 말풍선 숨김
		}

		// Kept separate from the chain above so it runs even when a tag matched.
		if (other.gameObject.name == "Control_tile")
		{
			control_tile = false;
		}

		// This check runs after any retagging above, so a bridge just painted B or W still matches
		// the list and is deactivated when the player is black.
		if (change)
		{
			if (playercolor == 1)
			{
				if (other.gameObject.tag == "Tile")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "ICrossBridge")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "WCrossBridge")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "BCrossBridge")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "WUpDownBridge")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "BUpDownBridge")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "IUpDownBridge")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "WRightLeftBridge")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "BRightLeftBridge")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "IRightLeftBridge")
				{
					other.gameObject.SetActive(false);
				}
				else if (other.gameObject.tag == "ReverseTile")
				{
					other.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Starts the overview zoom: resets the camera lerp, switches Camera_manager to state 1, tells
	/// the chasing camera to stop following, and lerps from the current camera spot to
	/// Camera_next_position.
	/// </summary>
	void Normal_zoom_out()
	{
		zoom_out = true; //줌을했으면 true
		// Resetting camera_speed makes the camera lerp start again from t = 0.
		camera_speed = 0;
		Camera_manager.speed = 0;
		Camera_manager.stats = 1; //Camera_manager의 switch문에서 1로 변경
		Camera_chase_manager.Zoom_out = true;

		// Capturing the current spot makes the lerp start where the camera is now instead of at an
		// earlier zoom's origin.
		Camera_now_position = Main_camera.GetComponent<Transform>().localPosition; //Camera_next_position 위치를 바꿔주기 전에 처음 위치 값을 Camera_now_position에 저장
		// For STAGE 1, Awake never assigns Camera_next_position, so the target is whatever the
		// inspector holds.
		now_camera_step = CAMERA_STEP.MOVE;


		// In the fifth to eighth stage scenes, the clear manager's unfinished-map text shows while
		// zoomed out, if that manager reports the map as incomplete.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "7.FIFTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "8.SIXTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "10.EIGHTH_STAGE")
		{
			if (clear_manager.non_complate_map)
			{
				clear_manager.non_complate_map_text.enabled = true;
			}
		}


	}

	/// <summary>
	/// Leaves the overview: clears zoom_out, re-enables camera chasing, puts Camera_manager back in
	/// state 0 and hides the unfinished-map text.
	/// </summary>
	void Normal_zoom_in()
	{
		zoom_out = false; //줌인했으면 false
		Main_camera.GetComponent<Camera_Chasing>().Zoom_out = false;
		Camera_manager.speed = 0;
		Camera_manager.stats = 0; //Camera_manager의 switch문에서 0으로 변경
		// Clearing the state stops this script from moving the camera, even if a zoom lerp was
		// still under way.
		now_camera_step = CAMERA_STEP.NONE;


		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "7.FIFTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "8.SIXTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "10.EIGHTH_STAGE")
		{
			if (clear_manager.non_complate_map)
			{
				clear_manager.non_complate_map_text.enabled = false;
			}
		}

	}

	/// <summary>
	/// Same camera handling as Normal_zoom_out, but it sets control_possible instead of zoom_out,
	/// so movement stays blocked until Control_zoom_in.
	/// </summary>
	void Control_zoom_out()
	{
		// Read by the idle input case in Update, which refuses to move or talk while this is true.
		control_possible = true;
		camera_speed = 0;
		Camera_manager.speed = 0;
		Camera_manager.stats = 1; //Camera_manager의 switch문에서 1로 변경
		Camera_chase_manager.Zoom_out = true;

		Camera_now_position = Main_camera.GetComponent<Transform>().localPosition; //Camera_next_position 위치를 바꿔주기 전에 처음 위치 값을 Camera_now_position에 저장
		now_camera_step = CAMERA_STEP.MOVE;
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "7.FIFTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "8.SIXTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "10.EIGHTH_STAGE")
		{
			if (clear_manager.non_complate_map)
			{
				clear_manager.non_complate_map_text.enabled = true;
			}
		}
	}

	/// <summary>
	/// Undoes Control_zoom_out and also clears zoom_out, so the normal Tab toggle starts from its
	/// zoomed-in side.
	/// </summary>
	void Control_zoom_in()
	{
		control_possible = false;
		zoom_out = false;
		Main_camera.GetComponent<Camera_Chasing>().Zoom_out = false;
		Camera_manager.speed = 0;
		Camera_manager.stats = 0; //Camera_manager의 switch문에서 0으로 변경
		now_camera_step = CAMERA_STEP.NONE;
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "7.FIFTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "8.SIXTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "10.EIGHTH_STAGE")
		{
			if (clear_manager.non_complate_map)
			{
				clear_manager.non_complate_map_text.enabled = false;
			}
		}

	}

	/// <summary>
	/// Clears every ray's forced direction, so Update goes back to reading real keys on the next
	/// frame.
	/// </summary>
	void stop_compulsion_input()
	{
		ray_up.compulsion = false;
		ray_down.compulsion = false;
		ray_left.compulsion = false;
		ray_right.compulsion = false;
	}

	/// <summary>
	/// Reads arrow keys into key, filtered by C_I. Each branch clears all flags first so a
	/// direction forced on an earlier frame cannot linger.
	/// </summary>
	void Get_input() //키 조작
	{
		// Unlocked: all four keys are read, and several may be true; Update's else-if order picks
		// the winner.
		if (C_I == Compulsion_Input.NONE)
		{
			key.up = false;
			key.down = false;
			key.left = false;
			key.right = false;

			key.up = Input.GetKey(KeyCode.UpArrow);
			key.down = Input.GetKey(KeyCode.DownArrow);
			key.left = Input.GetKey(KeyCode.LeftArrow);
			key.right = Input.GetKey(KeyCode.RightArrow);
		}

		else if (C_I == Compulsion_Input.UP)
		{
			key.right = false;
			key.up = false;
			key.down = false;
			key.left = false;//변수 초기화 

			// Locked toward an NPC: only the matching key is read, so the other directions stay
			// false even if held.
			key.up = Input.GetKey(KeyCode.UpArrow);
		}

		else if (C_I == Compulsion_Input.DOWN)
		{
			key.right = false;
			key.up = false;
			key.down = false;
			key.left = false;//변수 초기화 

			key.down = Input.GetKey(KeyCode.DownArrow);
		}

		else if (C_I == Compulsion_Input.LEFT)
		{
			key.right = false;
			key.up = false;
			key.down = false;
			key.left = false;//변수 초기화 

			key.left = Input.GetKey(KeyCode.LeftArrow);
		}

		else if (C_I == Compulsion_Input.RIGHT)
		{
			key.right = false;
			key.up = false;
			key.down = false;
			key.left = false;//변수 초기화 

			key.right = Input.GetKey(KeyCode.RightArrow);
		}

		else if (C_I == Compulsion_Input.NEVER)
		{
			// NEVER leaves every direction false, so the player cannot act.
			key.right = false;
			key.up = false;
			key.down = false;
			key.left = false;//변수 초기화 
		}
	}

	/// <summary>
	/// Builds input from the rays' compulsion flags instead of the keyboard. Public, so other
	/// scripts can call it too.
	/// </summary>
	public void Get_input_compulsion()
	{
		key.right = false;
		key.up = false;
		key.down = false;
		key.left = false;

		// Only one direction is forced; if several flags are set, the first in the order up, down,
		// left, right wins.
		if (ray_up.compulsion)
		{
			key.up = true;
		}
		else if (ray_down.compulsion)
		{
			key.down = true;
		}
		else if (ray_left.compulsion)
		{
			key.left = true;
		}
		else if (ray_right.compulsion)
		{
			key.right = true;
		}
	}

	/// <summary>
	/// Stops the message sound only if the last Sign or Ex_mark contact was at least 0.5 s and less
	/// than 10 s ago. For example, a call 2 s after contact stops it, while one at 0.2 s or before
	/// any contact does nothing.
	/// </summary>
	public void Sign_finished()
	{
		if(Sign_time >= 0.5f && Sign_time < 10)
		{
			Sfx_manager_script_2.Instance.Stop();
		}
	}
	
}
