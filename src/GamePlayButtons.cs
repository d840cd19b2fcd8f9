/*
 * Handles clicks on the pause, resume, restart and main-menu 3D buttons by raycasting from the
 * Camera on this object. Clicks are ignored once PlayerHealthScript reports completion or game
 * over. Pausing shows the dialog and its three buttons, sets timeScale to 0, mutes AudioListener,
 * disables player input and sets the static isGamePaused flag. Resuming undoes each of these.
 * Restart and main menu restore time and volume first, since both carry over into the loaded
 * scene.
 */
using UnityEngine;

public class GamePlayButtons : MonoBehaviour 
{

	RaycastHit hit;
	
	public GameObject pauseButton;

	public AudioClip buttonClick;
	Camera Cam;

	public GameObject dia_pause;	
	public GameObject dia_missionfailed;
	public GameObject dia_missioncomp;	
	public GameObject button_res;
	public GameObject button_rest;
	public GameObject button_main;
	public static bool isGamePaused;

	void Start () 
	{
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;

		// Requires a Camera on this same object.
		Cam = transform.GetComponent<Camera>();
		isGamePaused = false;
	}
	

	void Update () 
	{
		Ray r =Cam.ScreenPointToRay (Input.mousePosition);
		
		if(!PlayerHealthScript.isGamecomplete && !PlayerHealthScript.isGameOver && Input.GetMouseButtonDown(0) && Physics.Raycast(r,out hit))
		{
			GetComponent<AudioSource>().PlayOneShot(buttonClick);
			
			if(hit.collider.gameObject == pauseButton)
			{
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
				// Checked with activeInHierarchy while the else branch checks activeSelf, so a
				// dialog active itself under an inactive parent triggers neither branch.
				if(dia_pause.activeInHierarchy)
				{
					dia_pause.SetActive(false);
					button_main.SetActive(false);
					button_res.SetActive(false);
					button_rest.SetActive(false);
					Time.timeScale=1;
					AudioListener.volume = 1;
					isGamePaused = false;
					print("paused not started");
					GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
				}
				
				else if(!dia_pause.activeSelf)
				{
					print("Error3");
					dia_pause.SetActive(true);
					button_main.SetActive(true);
					button_res.SetActive(true);
					button_rest.SetActive(true);
					GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
					Time.timeScale = 0;
					isGamePaused = true;
					AudioListener.volume = 0;
					print("paused started");
					
				}
			}

			if(hit.collider.gameObject == button_res)
			{
				Time.timeScale=1;
				AudioListener.volume = 1;
				GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
				isGamePaused = false;
				dia_pause.SetActive(false);
				button_main.SetActive(false);
				button_res.SetActive(false);
				button_rest.SetActive(false);

			}
			if(hit.collider.gameObject == button_rest)
			{
				Time.timeScale=1;
				AudioListener.volume = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(hit.collider.gameObject == button_main)
			{
				Time.timeScale=1;
				AudioListener.volume = 1;
				Application.LoadLevel(0);
			}	
		}
	}
}
