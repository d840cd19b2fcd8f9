/*
 * Keeps a running score against a per-level target, shows it as "score/target", and ends the level
 * once the score reaches that target. The end runs every frame while the score stays at or above
 * target. It hides the "pp"-tagged object once, turns off gun zoom, and shows the completion
 * dialog and its buttons. It also sets PlayerHealthScript.isGamecomplete, disables movement, the
 * spawner and tagged enemies, records the next unlocked level in PlayerPrefs "LevelOpen", and sets
 * timeScale to 0. Clicks on the 3D buttons are raycast from Cam and load scenes, and ScoreIncrease
 * is the only place the score grows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class BulletHit : MonoBehaviour
{
	

	/// <summary>
	/// Level score, added to by ScoreIncrease and compared with targetscore in Update.
	/// </summary>
	public int scoreUp;
	public Text scoreCal;
	public enum LevelSelect
	{
		Level1,
		Level2,
		Level3,
		Level4,
		Level5
	}
	/// <summary>
	/// Chooses the target: Level1 1000, rising by 500 per level to Level5 3000.
	/// </summary>
	public	LevelSelect levelSelect;
	public GameObject dia_missionComplete;
	int targetscore;
	public GameObject spwnr;
	GameObject[] Enemies;
	public bool isDestroy;
	public AudioClip audio_CompleteMission;
	public Camera Cam;
	RaycastHit hit;
	public  AudioClip buttonClick;
	public GameObject button_level;
	public GameObject button_rest;
	public GameObject button_main;
	/// <summary>
	/// Highest unlocked level as read once in Start; it is not reread after this script writes
	/// "LevelOpen".
	/// </summary>
	int levels;
	/// <summary>
	/// One-shot guards, one per level, so the "pp" object is looked up and hidden only on the first
	/// completed frame.
	/// </summary>
	public bool level1 = false;
	public bool level2 = false;
	public bool level3 = false;
	public bool level4 = false;
	public bool level5 = false;

	void Start () 
	{		
		level1 = false;
		level2 = false;
		level3 = false;
		level4 = false;
		level5 = false;

		levels = PlayerPrefs.GetInt ("LevelOpen");
	}

	void CharbosstCalling()
	{
	}
	
	void Update () 
	{
		// Shows the target from the previous frame, so the very first frame reads "score/0" until
		// the switch below sets targetscore.
		scoreCal.text = scoreUp.ToString()+"/"+targetscore;

	

		// Re-collected every frame so the completion branch destroys whatever enemies exist at
		// that moment.
		Enemies = GameObject.FindGameObjectsWithTag("Enemy");
		
		switch (levelSelect)
		{
		case LevelSelect.Level1:
			targetscore = 1000;
			if(scoreUp >= targetscore)
			{
				// After this object is deactivated, FindWithTag would no longer find it, so the
				// lookup must run only once.
				if(!level1)
				{
					GameObject.FindWithTag("pp").gameObject.SetActive(false);

					level1 = true;
				}
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);

				dia_missionComplete.SetActive(true);
				button_level.SetActive(true);
				button_main.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				Time.timeScale = 0;
				gameObject.GetComponent<FPSInputController>().enabled = false;
				spwnr.SetActive(false);
				// With isDestroy true, enemies are left in place and only the spawner is stopped.
				if (!isDestroy)
				{
					foreach (GameObject enemy in Enemies)
					{
						Destroy (enemy);
					}
				}
				// Only raises the unlock, e.g. finishing Level1 with LevelOpen already 4 leaves it
				// at 4.
				if(levels < 2)
				{
					PlayerPrefs.SetInt("LevelOpen",2);
				}
				Time.timeScale=0;
			}
			break;
		case LevelSelect.Level2:
			targetscore = 1500;
			if(scoreUp >= targetscore)
			{
				if(!level2)
				{
					CharbosstCalling();
					GameObject.FindWithTag("pp").gameObject.SetActive(false);

					level2 = true;
				}
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
				dia_missionComplete.SetActive(true);
				button_level.SetActive(true);
				button_main.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				gameObject.GetComponent<FPSInputController>().enabled = false;
				spwnr.SetActive(false);
				
				if (!isDestroy)
				{
					foreach (GameObject enemy in Enemies)
					{
						Destroy (enemy);
					}
				}
				if(levels < 3)
				{
					PlayerPrefs.SetInt("LevelOpen",3);
				}
				Time.timeScale=0;
			}
			break;
		case LevelSelect.Level3:
			targetscore = 2000;
			if(scoreUp >= targetscore)
			{
				if(!level3)
				{
					CharbosstCalling();
					GameObject.FindWithTag("pp").gameObject.SetActive(false);

					level3 = true;
				}
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
				dia_missionComplete.SetActive(true);
				button_level.SetActive(true);
				button_main.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				gameObject.GetComponent<FPSInputController>().enabled = false;
				spwnr.SetActive(false);
				
				if (!isDestroy)
				{
					foreach (GameObject enemy in Enemies)
					{
						Destroy (enemy);
					}
				}
				if(levels < 4)
				{
					PlayerPrefs.SetInt("LevelOpen",4);
				}
				Time.timeScale=0;
			}
			break;
		case LevelSelect.Level4:
			targetscore = 2500;
			if(scoreUp >= targetscore)
			{
				if(!level4)
				{
					CharbosstCalling();
					GameObject.FindWithTag("pp").gameObject.SetActive(false);

					level4 = true;
				}
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
				dia_missionComplete.SetActive(true);
				button_level.SetActive(true);
				button_main.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				gameObject.GetComponent<FPSInputController>().enabled = false;
				spwnr.SetActive(false);
				
				if (!isDestroy)
				{
					foreach (GameObject enemy in Enemies)
					{
						Destroy (enemy);
					}
				}
				if(levels < 5)
				{
					PlayerPrefs.SetInt("LevelOpen",5);
				}
				Time.timeScale=0;
			}
			break;
		case LevelSelect.Level5:
			targetscore = 3000;
			if(scoreUp >= targetscore)
			{
				if(!level5)
				{
					CharbosstCalling();
					GameObject.FindWithTag("pp").gameObject.SetActive(false);
					level5 = true;
				}
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
				dia_missionComplete.SetActive(true);
				button_level.SetActive(true);
				button_main.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				gameObject.GetComponent<FPSInputController>().enabled = false;
				spwnr.SetActive(false);
				
				if (!isDestroy)
				{
					foreach (GameObject enemy in Enemies)
					{
						Destroy (enemy);
					}
				}
				if(levels < 6)
				{
					PlayerPrefs.SetInt("LevelOpen",6);
				}
				Time.timeScale=0;
			}
			break;
		default:
			break;
			
		}

		// Update still runs at timeScale 0, so these buttons keep working after the level has been
		// frozen.
		Ray r =Cam.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(r,out hit))
		{
			GetComponent<AudioSource>().PlayOneShot(buttonClick);
			if(hit.collider.gameObject == button_level)
			{
				// timeScale carries over into the loaded scene, so it is restored before each
				// load.
				Time.timeScale=1;
				Application.LoadLevel(2);
			}
			if(hit.collider.gameObject == button_rest)
			{
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(hit.collider.gameObject == button_main)
			{
				Time.timeScale=1;
				Application.LoadLevel(0);
			}
		}
	}

	void OnGUI()
	{

		string strScore = scoreUp.ToString ();
	}
/// <summary>
/// Example: scoreUp 900 and a 100 gives 1000, which completes Level1 on the next Update, and a
/// stored "Score" of 5000 becomes 5100.
/// </summary>
public void ScoreIncrease(int a)
	{
		scoreUp = scoreUp + a;
		PlayerPrefs.SetInt("Score",a+PlayerPrefs.GetInt("Score"));
	}

}
