using UnityEngine;

/// <summary>
/// Lets the player step through guns and shows whether the one on screen is unlocked.
/// </summary>
public class GunSelection : MonoBehaviour {
	public Status st;
	public TextMesh txTotalSocre;
	public GameObject Locked;
	public GameObject[] Guns;
	int Currentindex;
	bool IscurrentGunLocked;
	int Totalscore;
	int[] gunPoints;
	

	int gunKeyIndex;
	
	public GameObject right;
	public GameObject left;
	RaycastHit hit;
	public GameObject Select;
	public GameObject buyButton;
	public GameObject backButton;
	public AudioClip buttonClick;

	void Start () 
	{
		Time.timeScale = 1;
		txTotalSocre.text =  "Total Score = " + PlayerPrefs.GetInt("Score").ToString();
		Totalscore = PlayerPrefs.GetInt("Score");
		// Points needed per gun: the first is free and the second needs more than 1000 total
		// score.
		gunPoints = new int[2] {0,1000};
		
		
		for(int i=1;i<Guns.Length;i++)
		{
			Guns[i].SetActive(false);
		}
		
		IscurrentGunLocked = false;
		Currentindex = 0;
		
		// gunKeyIndex is 0 at this point, so this always unlocks the first gun ("Gun0").
		PlayerPrefs.SetInt ("Gun" + gunKeyIndex, 1);
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
		Ray r = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (r, out hit)) 
		{	GetComponent<AudioSource>().PlayOneShot(buttonClick);
			
			if(hit.collider.gameObject == left)
			{
				if(Currentindex > 0)
				{
					PlayerPrefs.SetInt("Gun Pass",0);

					Guns[Currentindex].SetActive(false);
					Currentindex--;
					Guns[Currentindex].SetActive(true);
					
					// gunKeyIndex is the gun index used for the "Gun"+index unlock key.
					gunKeyIndex = Currentindex;
					
				}
				
			}
			
			if(hit.collider.gameObject == right)
			{
				if(Currentindex < Guns.Length-1)
				{
					PlayerPrefs.SetInt("Gun Pass",0);

					Guns[Currentindex].SetActive(false);
					Currentindex++;
					Guns[Currentindex].SetActive(true);
					
					if(Currentindex >0)
						gunKeyIndex = Currentindex;
				}
				
			}
			

			if(hit.collider.gameObject == Select)
			{
				//Select button clicked
				if(!IscurrentGunLocked)
				{
					// Select loads the next scene after this one.
					Application.LoadLevel(Application.loadedLevel+1);
				}
			}
			
			if(hit.collider.gameObject == buyButton)
			{
				//Buy button clicked
				CheckLocked(Currentindex);
			}
			
			if(hit.collider.gameObject == backButton)
			{
				Application.LoadLevel(0);
				
			}
			
		}
		
		
		// Runs every frame so the lock overlay and buy button follow the gun shown after each
		// step.
		if(PlayerPrefs.GetInt("Gun"+gunKeyIndex) == 1)
		{
			Locked.SetActive(false);
			buyButton.SetActive(false);
			IscurrentGunLocked = false;
		}
		else
		{
			IscurrentGunLocked = true;
			buyButton.SetActive(true);
			Locked.SetActive(true);
		}
	}
	/// <summary>
	/// Gun 0 never counts here; it needs current &gt; 0 and a total strictly above the threshold,
	/// and it writes the key for gunKeyIndex, not for current.
	/// </summary>
	void CheckLocked(int current)
	{
		if (Totalscore > gunPoints[current] && current > 0)
		{
			Debug.Log ("here");
			IscurrentGunLocked = false;
			PlayerPrefs.SetInt("Gun"+gunKeyIndex,1);
		}
		else
		{
			IscurrentGunLocked = true;
		}
	}
}
