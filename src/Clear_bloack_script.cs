/*
 * Runs a clear block that appears once the player holds exactly goal dew while white. It then
 * slides up 512 units, fades in, and enables its trigger. If saved PROCESS already reaches this
 * block's process, the block starts in place. The first touch calls Clear_manager.Clear_Room and,
 * in the seventh stage, resets the player's countdown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Clear_bloack_script : MonoBehaviour
{
	public enum CLEAR
    {
        NONE = -1,
        CLEAR = 0, // 클리어
        NOT_CLEAR = 1, // 못깸
        NUM
    }
	private CLEAR step = CLEAR.NONE;
    private CLEAR next_step = CLEAR.NONE;
	
	public int 		goal;		// 클리어 조건
	public float 	process;
	public bool 	frist_block;
	
	public int countdownN;
	public UILabel countdownLabel;
	
	private Player_Controller_script Player;
	private Clear_manager clear_manager;
	
	public bool isclear;
	
	void Awake()
	{
		Player = GameObject.Find("Player").GetComponent<Player_Controller_script>();
		clear_manager = GameObject.Find("Clear_manager").GetComponent<Clear_manager>();
		
		GetComponent<UISprite>().enabled = false;
		
		// The tween runs from 512 below the placed position up to the position itself.
		GetComponent<TweenPosition>().from.x = GetComponent<Transform>().localPosition.x;
		GetComponent<TweenPosition>().to.x = GetComponent<Transform>().localPosition.x;
	
		GetComponent<TweenPosition>().from.y = GetComponent<Transform>().localPosition.y - 512.0f;
		GetComponent<TweenPosition>().to.y = GetComponent<Transform>().localPosition.y;

		// The fade shares the slide's duration so both finish together.
		GetComponent<TweenAlpha>().duration = GetComponent<TweenPosition>().duration;

		if(PlayerPrefs.GetFloat("PROCESS") >= process) // 다시 스테이지트레일러 때 발동
		{
			frist_block = false;
			GetComponent<UISprite>().enabled = true;
		    GetComponent<UISprite>().color = Color.white;
			// With step already CLEAR, Update skips detection and entry actions and enables the
			// collider straight away.
			GetComponent<Transform>().localPosition = GetComponent<TweenPosition>().to;
			GetComponent<CircleCollider2D>().enabled = true;
			
			step = CLEAR.CLEAR;
		}
	}
	
	void Update ()
	{
        if (step == CLEAR.NONE)
        {
	        // Detection runs only while step is NONE. Once NOT_CLEAR is chosen, the block never
	        // rechecks.
	        if(Player.Collected_dew == goal)
	        {
	        	if(Player.color_step == Player_Controller_script.COLOR.WHITE)
				{
					// For PROCESS in (7.5, 7.9], a negative countdown shows "Fail" and leaves step
					// NONE, so the check repeats next frame.
					if(PlayerPrefs.GetFloat("PROCESS") > 7.5f && PlayerPrefs.GetFloat("PROCESS") <= 7.9f)
					{
						if(Player.countdown >= 0.0f)
		                {
							next_step = CLEAR.CLEAR; 
							isclear = true;
						}
						else
						{
							countdownLabel.text = "Fail";
						}
					}
					else
					{
						next_step = CLEAR.CLEAR;
					}
				}
				else
				{
					next_step = CLEAR.NOT_CLEAR;
				}
	        }
		}
		
		// Clearing next_step before acting makes each entry action run once per transition.
		while (next_step != CLEAR.NONE)
        {	
		    step = next_step;
		    next_step = CLEAR.NONE;
		    
            switch (step)
            {			
                case CLEAR.CLEAR:
                    
				    if (frist_block)
					{
						Sfx_manager_script.Instance.Clear_tile_sound_sfx();
					}
				
					GetComponent<UISprite>().enabled = true;
				    GetComponent<UISprite>().color = Color.white;
					GetComponent<TweenPosition>().PlayForward();
					GetComponent<TweenAlpha>().PlayForward();
					break;

				case CLEAR.NOT_CLEAR:
                    
					if (frist_block)
					{
						Sfx_manager_script_2.Instance.Game_Over_Sfx();
					}
					break;
			}
		}

		switch (step)
		{
			case CLEAR.CLEAR:
                
				// The collider waits until the slide has ended exactly at its target.
				if (GetComponent<Transform>().localPosition == GetComponent<TweenPosition>().to)
				{
					GetComponent<CircleCollider2D>().enabled = true;
				}
				break;
			
			default:
				break;
        }
	}
    
	void OnTriggerEnter2D(Collider2D other)
	{
		// frist_block makes Clear_Room run only on the first touch.
		if(frist_block && other.gameObject.name == "Player")
		{
			frist_block = false;
			clear_manager.Clear_Room();
			
			if(SceneManager.GetActiveScene().name == "9.SEVENTH_STAGE")
			{
				Player.countdown = countdownN;
				countdownLabel.color = Color.white;
				isclear = false;
			}
		}
	}
}
