/*
 * Drives one NPC as a small state machine over the lines of a localized text asset. Update runs in
 * three stages each frame: it reads the player's direction flags (player.np) to open or close the
 * speech balloon, then runs any queued next_step transitions, then lerps an active MOVE between
 * grid positions. Conversation and the monologue coroutine show the line at Sentence_number and
 * then advance it. done_tt reads the new current line to pick the next step: a marker line starts
 * a move, and an empty line ends the script. Reaching the end can report to the scene's
 * Event_Manager through Upgrade_Event.
 */
using UnityEngine;
using System.Collections;

public class Npc_script : MonoBehaviour {

	//-------------------------------------텍스트 갯수 및 내용
	private int Sentence_number;

	//-------------------------------------데이터 읽어냄
	private string td;
	/// <summary>
	/// Stays null if no language matches in NPC_LOAD_TEXT.
	/// </summary>
	private string[] lines;

	//-------------------------------------파운드 방향 및 첫 시작 위치
	public Vector3 Now_position;
	public Vector3 Next_position;
	/// <summary>
	/// Lerp factor for moves. It grows by 2 per second and is reset to 0 when a MOVE starts, so one
	/// step takes 0.5 s; after 0.25 s the NPC is halfway there.
	/// </summary>
	float speed;

	//-------------------------------------플레이어 방향 인식
	Player_Controller_script player;

	//-------------------------------------레이블
	TypewriterEffect Text_Ani;
	UILabel Text;
	Event_Manager_Script Event_Manager;

	//-------------------------------------npc 애니
	public int Ani_int;
	UISpriteAnimation Npc_ani;

	//-------------------------------------벌룬, 레이블 불러오기
	public GameObject Text_Object;
	public UISprite Balloon;

	//-------------------------------------다앙한 텍스트
	public TextAsset TEXT_KR;
	public TextAsset TEXT_EN;
	public TextAsset TEXT_CH;

	/// <summary>
	/// When false, entering CONVERSATION only releases the player's forced input, and Upgrade_Event
	/// reports nothing.
	/// </summary>
	public bool Ready;

	/// <summary>
	/// Closing text by language: index 0 for 한국어, 1 for ENGLISH and 2 for 中文.
	/// </summary>
	public string[] Done_Text;

	 /// <summary>
	 /// Set when Upgrade_Event reports, so that done_tt does not report a second time.
	 /// </summary>
	 public bool done;

	public enum STEP {
		NONE = -1, 	
		MOVE_UP,
		MOVE_DOWN,
		MOVE_LEFT,
		MOVE_RIGHT,
		MOVE,
		CONVERSATION,
		CONVERSATION_READY,
		MONOLOGUE,
		MONOLOGUE_DONE,
		STOP,
		NUM,		
	}
	/// <summary>
	/// Setting next_step makes the next Update run that state's entry code and make it the current
	/// step.
	/// </summary>
	public STEP step = STEP.NONE;
	public STEP next_step = STEP.NONE;

	/// <summary>
	/// Finds Player and Event_Manager by object name, so both objects must exist in the scene when
	/// this runs.
	/// </summary>
	void Start () {
		player = GameObject.Find ("Player").GetComponent<Player_Controller_script> ();

		Text = Text_Object.GetComponent<UILabel> ();
		Text_Ani = Text_Object.GetComponent<TypewriterEffect> ();

		Now_position = GetComponent<Transform> ().localPosition;

		Npc_ani = GetComponent<UISpriteAnimation> ();
		
		Event_Manager = GameObject.Find ("Event_Manager").GetComponent<Event_Manager_Script>();

		NPC_LOAD_TEXT (Localization.language);

		done = false;
	}

	void Update () {
		speed += Time.deltaTime * 2;

		// Direction flags are read only when no transition is queued. Any raised flag while idle
		// prepares a conversation, and all flags cleared closes the balloon from a move or ready
		// state.
		if (next_step == STEP.NONE) {
			switch (step) {
			case STEP.NONE:
				if (player.np.up || player.np.down || player.np.left || player.np.right) {
					next_step = STEP.CONVERSATION_READY;
				}
				break;

			case STEP.MOVE_UP:
				if (!player.np.up && !player.np.down && !player.np.left && !player.np.right) {
					Disappear();
					step = STEP.NONE;
				}
				break;

			case STEP.MOVE_DOWN:
				if (!player.np.up && !player.np.down && !player.np.left && !player.np.right) {
					Disappear();
					step = STEP.NONE;
				}
				break;

			case STEP.MOVE_LEFT:
				if (!player.np.up && !player.np.down && !player.np.left && !player.np.right) {
					Disappear();
					step = STEP.NONE;
				}
				break;

			case STEP.MOVE_RIGHT:
				if (!player.np.up && !player.np.down && !player.np.left && !player.np.right) {
					Disappear();
					step = STEP.NONE;
				}
				break;

			case STEP.CONVERSATION_READY:
				if (!player.np.up && !player.np.down && !player.np.left && !player.np.right) {
					Disappear();
					step = STEP.NONE;
				}
				break;
			}
		}

		// This is a loop so that an entry action can queue another state within the same frame.
		// For example, CONVERSATION without Ready moves straight on to CONVERSATION_READY.
		while (next_step != STEP.NONE) {
			step = next_step;
			next_step = STEP.NONE;

			switch(step) {
			// Entry only records the direction and a target one diagonal tile away, such as (0, 0)
			// to (128, 64). The NPC does not move until MOVE is entered.
			case STEP.MOVE_UP:
				Ani_int = 1;
				Next_position = new Vector3 (Now_position.x + 128, Now_position.y + 64, Now_position.z);
				break;

			case STEP.MOVE_DOWN:
				Ani_int = 2;
				Next_position = new Vector3 (Now_position.x - 128, Now_position.y + -64, Now_position.z);
				break;

			case STEP.MOVE_LEFT:
				Ani_int = 3;
				Next_position = new Vector3 (Now_position.x - 128, Now_position.y + 64, Now_position.z);
				break;

			case STEP.MOVE_RIGHT:
				Ani_int = 4;
				Next_position = new Vector3 (Now_position.x + 128, Now_position.y + -64, Now_position.z);
				break;

			case STEP.MOVE:

				// Codes 1 and 4 share one animation prefix, and codes 2 and 3 share the other.
				switch (Ani_int) {
				case 1 :
					Npc_ani.namePrefix = "BPPlayerUR";
					break;
				case 2 :
					Npc_ani.namePrefix = "BPPlayerDL";
					break; 
				case 3 :
					Npc_ani.namePrefix = "BPPlayerDL";
					break;
				case 4 :
					Npc_ani.namePrefix = "BPPlayerUR";
					break; 
				}
				Npc_ani.ResetToBeginning();

				Balloon.enabled = false;
				Text.text = string.Empty;
				speed = 0;
				break;
			case STEP.CONVERSATION:
				if(Ready) Conversation();
				else if(!Ready){
					player.C_I = Player_Controller_script.Compulsion_Input.NONE;
					next_step = STEP.CONVERSATION_READY;
				}
				break;

				case STEP.MONOLOGUE:
				Monolouge();
				break;
				
				case STEP.MONOLOGUE_DONE:
				StartCoroutine(Monologue_Done_Coroutine());
				break;
			}
		}

		switch (step) {
		case STEP.MOVE:
			// Lerp clamps the factor at 1, so once speed passes 1 the position equals
			// Next_position and the arrival check can pass.
			GetComponent<Transform>().localPosition = Vector3.Lerp (Now_position, Next_position, speed);

			// Arrival also waits for the walk animation to stop. The reached position then becomes
			// the base for the next step.
			if (transform.localPosition == Next_position && Npc_ani.isPlaying == false ) {
				Now_position = GetComponent<Transform> ().localPosition;
				if (lines [Sentence_number] == string.Empty)
					break;

				// If the next line holds a direction marker, another MOVE is chained, so
				// consecutive marker lines walk several tiles without stopping.
				Sentence_number ++;

				if (lines [Sentence_number].Contains ("[FFFFF1]")) {
					Ani_int = 1;
					Next_position = new Vector3 (Now_position.x + 128, Now_position.y + 64, Now_position.z);
					next_step = STEP.MOVE;
				} else if (lines [Sentence_number].Contains ("[FFFFF2]")) {
					Ani_int = 2;
					Next_position = new Vector3 (Now_position.x - 128, Now_position.y - 64, Now_position.z);
					next_step = STEP.MOVE;
				} else if (lines [Sentence_number].Contains ("[FFFFF3]")) {
					Ani_int = 3;
					Next_position = new Vector3 (Now_position.x - 128, Now_position.y + 64, Now_position.z);
					next_step = STEP.MOVE;
				} else if (lines [Sentence_number].Contains ("[FFFFF4]")) {
					Ani_int = 4;
					Next_position = new Vector3 (Now_position.x + 128, Now_position.y - 64, Now_position.z);
					next_step = STEP.MOVE;
				} else if (lines [Sentence_number] == string.Empty) {
					Upgrade_Event ();
					step = STEP.NONE;
				} else
					step = STEP.NONE;
			}
			break;
		}
	}

	public void Conversation () {
		if (lines[Sentence_number] == string.Empty) {
			// At the end of the script the closing text is shown instead of a line, and the
			// player's forced input is released.
			if(Localization.language == "한국어") Text.text = Done_Text[0];
			else if(Localization.language == "ENGLISH") Text.text = Done_Text[1];
			else if(Localization.language == "中文") Text.text = Done_Text[2];			player.C_I = Player_Controller_script.Compulsion_Input.NONE;
		}
		else {
			Text.text = lines[Sentence_number];
			Sentence_number ++;
		}

		Sfx_manager_script.Instance.Normal_npc_conversation_sfx();

		// Width stays at 300 while the height follows the label; a label 40 high gives a balloon
		// 76 high.
		Balloon.SetDimensions(300, Text.height + 36);
		Balloon.enabled = true;
		Text_Ani.ResetToBeginning();
	}

	public void Monolouge () {
		StartCoroutine (Monolouge_Coroutine ());
	}

	public void Disappear() {

		Balloon.enabled = false;
		Text.text = string.Empty;
		step = STEP.NONE;
	}

	public void Upgrade_Event() {
		// for E.Manager
		if (this.name == "19" && Ready == true) {
			done = true;
			Event_Manager.next_step = Event_Manager_Script.STEP.NPC_19_DONE;
		}
		else if (this.name == "17" && Ready == true) {
			done = true;
			Event_Manager.next_step = Event_Manager_Script.STEP.NPC_17_DONE;
		}
	}
	public void done_tt() {

		// This reads the line after the one just shown, because showing a line advances
		// Sentence_number.
		if (lines [Sentence_number] == string.Empty) {
			
			if(!done)Upgrade_Event();

			player.C_I = Player_Controller_script.Compulsion_Input.NONE;
			next_step = STEP.CONVERSATION_READY;
		} 
		else if(step == STEP.CONVERSATION) {

			// In a conversation, a direction marker on the upcoming line starts the matching move.
			// Otherwise the NPC waits for the player again.
			if (lines [Sentence_number].Contains ("[FFFFF1]")) {
				next_step = STEP.MOVE_UP;
			} else if (lines [Sentence_number].Contains ("[FFFFF2]")) {
				next_step = STEP.MOVE_DOWN;
			} else if (lines [Sentence_number].Contains ("[FFFFF3]")) {
				next_step = STEP.MOVE_LEFT;
			} else if (lines [Sentence_number].Contains ("[FFFFF4]")) {
				next_step = STEP.MOVE_RIGHT;
			} else {
				next_step = STEP.CONVERSATION_READY;
			}
		} else if(step == STEP.MONOLOGUE) {
			// In a monologue, the "[FFFFF0]" marker shows the next line as well, and any other
			// line ends the monologue.
			if (lines [Sentence_number].Contains ("[FFFFF0]")) {
				next_step = STEP.MONOLOGUE;
			} else {
				next_step = STEP.MONOLOGUE_DONE;
			}	
		}
	}

	public void NPC_LOAD_TEXT (string st) {
		// An unmatched language name leaves lines unchanged.
		if(st == "한국어") loadText(TEXT_KR);
		else if (st == "ENGLISH") loadText(TEXT_EN);
		else if (st == "中文") loadText(TEXT_CH);
	}

	public void loadText(TextAsset text_data) {
		td = text_data.text;
		
		// Splitting is on '\n' only, so a blank line counts as empty only if it holds no '\r'. A
		// trailing newline gives a final empty entry, which ends the script.
		lines = td.Split('\n');
	}
	
	IEnumerator Monolouge_Coroutine() {
		// Each monologue line waits one second before it is shown.
		yield return new WaitForSeconds (1f);

		Sfx_manager_script.Instance.Normal_npc_conversation_sfx();

		Text.text = lines [Sentence_number];	

		Balloon.SetDimensions(300, Text.height + 36);
		Balloon.enabled = true;
		Text_Ani.ResetToBeginning();
		
		Sentence_number ++;
		yield return null;
	}	


	IEnumerator Monologue_Done_Coroutine()
	{
		
		// The one-second pause is skipped while the player holds a direction.
		if (player.np.up || player.np.down || player.np.left || player.np.right) {
			
		}
		else yield return new WaitForSeconds (1f);
		
		next_step = STEP.CONVERSATION_READY;
		yield return null;
	}
}
