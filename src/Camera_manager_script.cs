/*
 * Fits two cameras' orthographic size to the screen against a 1600x900 reference, using the larger
 * ratio so the whole reference area stays visible. Awake sets the sizes at once; Update eases
 * camera 0 toward a target chosen by stats, while camera 1 snaps.
 */
using UnityEngine;

public class Camera_manager_script : MonoBehaviour {

	public Camera[] m_pCam;
	float perx = 0, pery = 0;
	public float v = 0;
	
	public int stats;
	public float speed;
	private void Awake()
	{
		UIRoot ROOT = GameObject.FindGameObjectWithTag("UI_ROOT").GetComponent<UIRoot>();
		ROOT.minimumHeight = 200;
		ROOT.maximumHeight = 2160;
	
		perx = 1600.0f/Screen.width;
		pery = 900.0f/Screen.height;
		// At 800x450 both ratios are 2, so v becomes 2.01 after the margin.
		v = (perx > pery) ? perx : pery;
		v = v + 0.01f;
		
		// When stats is 1, Awake leaves camera 0 untouched; Update zooms it.
		if(stats == 0)
		{
			m_pCam[0].GetComponent<Camera>().orthographicSize = v;
		}
		else if(stats == 2)
		{
			m_pCam[0].GetComponent<Camera>().orthographicSize = v;
		}
	    m_pCam[1].GetComponent<Camera>().orthographicSize = v;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// speed only grows; once it reaches 1, each Lerp lands straight on the target.
		speed += Time.deltaTime* 0.2f;
		perx = 1600.0f/Screen.width;
		pery = 900.0f/Screen.height;
		v = (perx > pery) ? perx : pery;
		v = v + 0.01f;
		
		if(stats == 0)
		{
			m_pCam[0].GetComponent<Camera>().orthographicSize = Mathf.Lerp(m_pCam[0].GetComponent<Camera>().orthographicSize, v, speed);
		}
		else if(stats == 1)
		{
			// stats 1 zooms camera 0 out to 1.75 times the fitted size.
			m_pCam[0].GetComponent<Camera>().orthographicSize = Mathf.Lerp(m_pCam[0].GetComponent<Camera>().orthographicSize, v*1.75f, speed);
		}
		else if(stats == 2)
		{
			m_pCam[0].GetComponent<Camera>().orthographicSize = Mathf.Lerp(m_pCam[0].GetComponent<Camera>().orthographicSize, v, speed);
		}
	    m_pCam[1].GetComponent<Camera>().orthographicSize = v;
	}
}
