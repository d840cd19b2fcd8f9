/*
 * Drives an enemy that chases the player and attacks at close range, also pulling it onto "scene"
 * ground hit by a 10-unit downward ray. Start points target2 at the Player and sets the static
 * FPSInputController.check to 1. While check is 1, every instance chases target2, and whichever
 * one first gets within farDist (5) clears check for all of them. Beyond farDist it walks toward
 * Target; within it, it plays "attack3", shows attackimg and loops the shot sound. Entering range
 * also starts Decrease, which damages the player through PHS.
 */
using UnityEngine;
using System.Collections;

public class Enemy2: MonoBehaviour
{
	public Transform Myself;
	public GameObject attackimg;
	public string animationPlay;
	public float Speed = 2f;	
	public AudioClip[] footstepSound;
	public Vector3 targetPosition;
	public int timethink;
	public Transform Target ;
	/// <summary>
	/// Attack radius, used for walking, attacking and damage alike.
	/// </summary>
	private float farDist = 5f;
	public float distanceLimit;
	RaycastHit hit;
	bool isHit;

	PlayerHealthScript PHS;
	public Transform fireSpark;
	public bool fireSparkCheck;
	FPSInputController fpsinput;

	public AudioClip enemyshootingSound;
	public AudioClip playerHitSound;
	int timeSpark;
	public bool isPlayerStationary;
	public Transform target1;
	public Transform target2;

	public Texture trexdifuse1;

	public GameObject t;
	void Start()
	{
		FPSInputController.check = 1;
		isHit = false;
		target2 = GameObject.FindGameObjectWithTag("Player").transform;
		PHS = FindObjectOfType(typeof(PlayerHealthScript)) as PlayerHealthScript;
		Myself.GetComponent<Animation>().CrossFade(animationPlay,0.3f);
		Target = target1;
		t.GetComponent<Renderer>().material.mainTexture = trexdifuse1;
	}


	void Update()
	{
		// Uses Target as it stands before the chase block below reassigns it, keeping the y of
		// this enemy so it turns without tilting.
		Vector3 lookPosition = new Vector3(Target.position.x, this.transform.position.y, Target.position.z);



		Myself.GetComponent<Animation>().CrossFade(animationPlay,0.3f);

		// timethink counts frames, not seconds, so a new random point in -200..200 is picked every
		// 100 to 499 frames.
		if (timethink <= 0) 
		{
			targetPosition = new Vector3 (UnityEngine.Random.Range (-200, 200), 0, UnityEngine.Random.Range (-200, 200));
			timethink = UnityEngine.Random.Range (100, 500);
		}
		
		else 
		{
			timethink--;
		}
		
		if (Physics.Raycast (transform.position, -Vector3.up,out hit,10))
		{
			if(hit.collider.tag == "scene")
			{
				// The upward offset scales with deltaTime, so at 60 fps it is only about 0.0017
				// units above the hit point.
				transform.position = hit.point + Vector3.up*0.1f*Time.deltaTime;
			
			}		
		}

		if(FPSInputController.check == 1)
		{
		
			// Target is only ever set to target2 here, so it stays on the player after check drops
			// to 0.
			Target = target2;
			if(CalculateDistance(transform.position,Target.position)< farDist)
			{
				FPSInputController.check = 0;
			}

			transform.GetComponent<Animation>().Play("WalkLoop");
			transform.position = Vector3.MoveTowards(transform.position, Target.position, 3 * Time.deltaTime);
			transform.LookAt(lookPosition);
		}

		if (CalculateDistance(transform.position, Target.position) > farDist) 
		{	
			transform.GetComponent<Animation>().Play(animationPlay);
			transform.position = Vector3.MoveTowards(transform.position, Target.position, 3 * Time.deltaTime);
			transform.LookAt(lookPosition);
		} 
		else 
		{
			transform.GetComponent<Animation>().Play("attack3");
			attackimg.SetActive(true);
			
			Debug.Log ("Far");
			
			// Starting the clip only when the source is idle lets the shot sound repeat back to
			// back instead of restarting every frame.
			if(!GetComponent<AudioSource>().isPlaying && GetComponent<Animation>().isPlaying)
			{
				GetComponent<AudioSource>().clip = enemyshootingSound;
				GetComponent<AudioSource>().Play();
				Debug.Log ("Out Side");
				if(fireSpark){
					fireSpark.gameObject.SetActive(true);

				}
			}

			transform.LookAt(lookPosition);
		}

		// isHit blocks further coroutines until Decrease finishes, so a player staying in range
		// loses health about every 3 seconds.
		if(CalculateDistance(transform.position, Target.position) < farDist && !isHit)
		{
			Debug.Log ("Enter in the Area");
			StartCoroutine("Decrease");
			isHit = true;
		}
	}
	
	
	
	public float CalculateDistance(Vector3 position, Vector3 target)
	{
		return Vector3.Distance(position,target);
	}
	IEnumerator Decrease()
	{
		yield return new WaitForSeconds (3);
		PHS.HealthReduce();
		isHit = false;
	}

}
