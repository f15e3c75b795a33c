/*
 * Each frame after other updates, unless Zoom_out is set or Player is missing, this eases its own
 * local position toward a point above the Player.
 */
using UnityEngine;

public class Camera_Chasing : MonoBehaviour {

	public Transform Player;
	
	private Transform my_position;

	public bool Zoom_out;
	
	public bool Waiting_room;
	
	private Vector3 position;
	
	public void Awake()
	{
		Zoom_out = false;
		
		my_position = GetComponent<Transform>();
		
	}
	
	public void LateUpdate()
	{
		if(!Zoom_out)
		{
			if (Player)
	        {
				if(Waiting_room)
				{
					// The waiting room uses a smaller upward offset (64 rather than 240), and z is
					// always 0.
					position = new Vector3(Player.localPosition.x, Player.localPosition.y + 64.0f, 0.0f);
				}
				else
				{
					position = new Vector3(Player.localPosition.x, Player.localPosition.y + 240.0f, 0.0f);
				}
				
				// About 10% of the gap is closed per frame at 60 fps, so the camera trails behind.
				my_position.localPosition = Vector3.Lerp(my_position.localPosition, position, Time.deltaTime * 6.0f);
	        }
		}
	}
}
