/*
 * Runs an NPC with the same text-driven state machine, but it is started by touch rather than by
 * the player's direction flags. When the Player enters while the NPC is idle, OnTriggerEnter2D
 * acts on stage 8: the object named WhiteDew walks one tile and others start a monologue, and
 * either may also swap its sprite animation. On other stages, contact starts a monologue. Update
 * runs queued next_step values and lerps moves, and marker lines can chain further walks or a
 * monologue. done_tt decides how a conversation or monologue continues, and MonologueDone paces
 * monologue lines by language.
 */
using UnityEngine;
using System.Collections;

public class WhiteDewNpc : MonoBehaviour 
{
	//-------------------------------------텍스트 갯수 및 내용
	private int Sentence_number;
	
	//-------------------------------------데이터 읽어냄
	private string td;
	private string[] lines;
	
	//-------------------------------------파운드 방향 및 첫 시작 위치
	public Vector3 Now_position;
	public Vector3 Next_position;
	/// <summary>
	/// Lerp factor that grows by 2 per second and is reset when a MOVE starts, so each step lasts
	/// 0.5 s.
	/// </summary>
	float speed;
	
	//-------------------------------------플레이어 방향 인식
	Player_Controller_script player;
	
	//-------------------------------------레이블
	TypewriterEffect Text_Ani;
	UILabel Text;
	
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
	/// Closing text by language: index 0 for 한국어, 1 for ENGLISH and 2 for 中文.
	/// </summary>
	public string[] Done_Text;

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
		NUM,		
	}
	/// <summary>
	/// CONVERSATION_READY and MONOLOGUE_DONE have no entry action and no per-frame handling here.
	/// They stay current until something sets next_step.
	/// </summary>
	public STEP step = STEP.NONE;
	public STEP next_step = STEP.NONE;
	
	/// <summary>
	/// Finds the Player by object name, so it must exist when this runs. Unlike Npc_script, there
	/// is no Event_Manager link.
	/// </summary>
	void Start () 
	{
		player = GameObject.Find ("Player").GetComponent<Player_Controller_script> ();
		
		Text = Text_Object.GetComponent<UILabel> ();
		Text_Ani = Text_Object.GetComponent<TypewriterEffect> ();
		
		Now_position = GetComponent<Transform> ().localPosition;
		
		Npc_ani = GetComponent<UISpriteAnimation> ();
		

		
		NPC_LOAD_TEXT (Localization.language);	
	}
	
	void Update () 
	{
		speed += Time.deltaTime * 2;
		
		// Only the MOVE_* states react to the direction flags: once the player releases all of
		// them, the balloon closes and the NPC goes idle. An idle NPC here never starts talking
		// from the flags.
		if (next_step == STEP.NONE) {
			switch (step) {
				
			case STEP.MOVE_UP:
				if (!player.np.up && !player.np.down && !player.np.left && !player.np.right) {
					Disappear ();
					step = STEP.NONE;
				}
				break;
				
			case STEP.MOVE_DOWN:
				if (!player.np.up && !player.np.down && !player.np.left && !player.np.right) {
					Disappear ();
					step = STEP.NONE;
				}
				break;
				
			case STEP.MOVE_LEFT:
				if (!player.np.up && !player.np.down && !player.np.left && !player.np.right) {
					Disappear ();
					step = STEP.NONE;
				}
				break;
				
			case STEP.MOVE_RIGHT:
				if (!player.np.up && !player.np.down && !player.np.left && !player.np.right) {
					Disappear ();
					step = STEP.NONE;
				}
				break;

			}
		}
		
		// Loops so that an entry action which queues another state is handled in the same frame.
		while (next_step != STEP.NONE) {
			step = next_step;
			next_step = STEP.NONE;
			
			switch (step) {
			case STEP.MOVE_UP:
				Ani_int = 1;
				// From (0, 0) this targets (128, 64); the other directions flip the signs.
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
				
				switch (Ani_int) {
				case 1:
					Npc_ani.namePrefix = "BPPlayerUR";
					break;
				case 2:
					Npc_ani.namePrefix = "BPPlayerDL";
					break; 
				case 3:
					Npc_ani.namePrefix = "BPPlayerDL";
					break;
				case 4:
					Npc_ani.namePrefix = "BPPlayerUR";
					break; 
				}
				Npc_ani.ResetToBeginning ();
				
				Balloon.enabled = false;
				Text.text = string.Empty;
				// Restarting the factor makes the walk begin from Now_position.
				speed = 0;
				break;
			case STEP.CONVERSATION:
				Conversation ();
				break;	
				
			case STEP.MONOLOGUE:
				Monolouge ();
				break;	
				
			case STEP.MONOLOGUE_DONE:
				break;
			}
		}
		
		switch (step) 
		{
		case STEP.MOVE:
			// Lerp clamps at 1, so from 0.5 s onward the position equals Next_position and arrival
			// can be detected.
			GetComponent<Transform> ().localPosition = Vector3.Lerp (Now_position, Next_position, speed);
			
			if (transform.localPosition == Next_position && Npc_ani.isPlaying == false) {
				Now_position = GetComponent<Transform> ().localPosition;
				if (lines [Sentence_number] == string.Empty)
					break;
				
				// On the next line, a direction marker chains another walk, "[FFFFF0]" starts a
				// monologue, and any other line leaves the NPC idle.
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
				}  else if (lines [Sentence_number].Contains ("[FFFFF0]")) {
					next_step = STEP.MONOLOGUE;
				} else if (lines [Sentence_number].Contains (string.Empty)) {
	
					step = STEP.NONE;
				} 
				else
					step = STEP.NONE;
			}
			break;
		}
	}


	void OnTriggerEnter2D(Collider2D other)
	{
		// Only the Player entering while the NPC is idle starts anything, so touches during a move
		// or monologue are ignored.
		if (other.gameObject.name == "Player" && step == STEP.NONE) {
			if(player.STAGE == 8) {
				if(this.name == "WhiteDew") {
					// Disabling the collider stops further trigger events from starting the walk
					// again. The target is one tile at (-128, +64), with z set to 0.
					this.GetComponent<Collider2D>().enabled = false;
					Now_position = GetComponent<Transform>().localPosition;
					Next_position = new Vector3 (GetComponent<Transform>().localPosition.x - 128, GetComponent<Transform>().localPosition.y + 64, 0);
					next_step = STEP.MOVE;
				}
				else next_step = STEP.MONOLOGUE;

				// The animation is switched only when the current sprite name is one of the two
				// below; otherwise it is left unchanged.
				if (GetComponent<UISprite>().spriteName == "WPlayerN" ){ 
					GetComponent<UISpriteAnimation>().framesPerSecond = 15;
					GetComponent<UISpriteAnimation>().namePrefix = "WG";
					GetComponent<UISpriteAnimation>().ResetToBeginning();
				}
				else if (GetComponent<UISprite>().spriteName == "BPlayerN" ){ 
					GetComponent<UISpriteAnimation>().framesPerSecond = 15;
					GetComponent<UISpriteAnimation>().namePrefix = "BG";
					GetComponent<UISpriteAnimation>().ResetToBeginning();
				}
			} else next_step = STEP.MONOLOGUE;
		}
	}

	public void Conversation () {
		// At the end of the script the closing text is shown and the player's forced input is
		// released. Otherwise the current line is shown and the index advances.
		if (lines[Sentence_number] == string.Empty) {
			if(Localization.language == "한국어") Text.text = Done_Text[0];
			else if(Localization.language == "ENGLISH") Text.text = Done_Text[1];
			else if(Localization.language == "中文") Text.text = Done_Text[2];
			player.C_I = Player_Controller_script.Compulsion_Input.NONE;
		}
		else {
			Text.text = lines[Sentence_number];
			Sentence_number ++;
		}
		
		Sfx_manager_script.Instance.Normal_npc_conversation_sfx();
		
		// Width is fixed at 300, and the height is the label height plus 36.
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
		
	public void done_tt() {
	
		// Checks the line after the one just shown, since showing a line advances Sentence_number.
		if (lines [Sentence_number] == string.Empty) {
			next_step = STEP.CONVERSATION_READY;
		} 
		else if(step == STEP.CONVERSATION) {
			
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
			// A "[FFFFF0]" line continues the monologue after a pause; any other line leaves the
			// NPC in MONOLOGUE_DONE.
			if (lines [Sentence_number].Contains ("[FFFFF0]")) {
				StartCoroutine(MonologueDone ());
			} else {
				next_step = STEP.MONOLOGUE_DONE;
			}
		}
	}
	
	public void NPC_LOAD_TEXT (string st) {
		// An unmatched language leaves lines unchanged.
		if(st == "한국어") loadText(TEXT_KR);
		else if (st == "ENGLISH") loadText(TEXT_EN);
		else if (st == "中文") loadText(TEXT_CH);
	}
	
	public void loadText(TextAsset text_data) {
		td = text_data.text;
		
		// Splitting is on '\n' only. A trailing newline yields a final empty entry that ends the
		// script, and a blank line holding '\r' does not count as empty.
		lines = td.Split('\n');
	}
	

	IEnumerator MonologueDone()
	{
		// 中文 gets a 2.5 s pause between monologue lines, and every other language gets 0.5 s.
		if(Localization.language == "中文")yield return new WaitForSeconds (2.5f);
		else yield return new WaitForSeconds(0.5f);
		
		next_step = STEP.MONOLOGUE;
		yield return null;
	}

	/// <summary>
	/// Unlike Npc_script, there is no delay before the line is shown; the pacing comes from
	/// MonologueDone.
	/// </summary>
	IEnumerator Monolouge_Coroutine() {
		
		Sfx_manager_script.Instance.Normal_npc_conversation_sfx();
		
		Text.text = lines [Sentence_number];	
		
		Balloon.SetDimensions(300, Text.height + 36);
		Balloon.enabled = true;
		Text_Ani.ResetToBeginning();
		
		Sentence_number ++;
		yield return null;
	}
}
