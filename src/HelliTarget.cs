/*
 * Moves this object toward target at speed each frame and keeps enmeies hidden from Start. The
 * first collision, guarded by checkCol, reveals enmeies, tells the hellicopter's HelliFollow to
 * start following and begins fading hellisound. Later collisions only log.
 */
using UnityEngine;

public class HelliTarget : MonoBehaviour {

	public Transform target;
	public Transform enmeies;
	public float speed;
	public AudioSource hellisound;
	public bool checkCol;
	public bool fadeOutMusicCheck;

	public Transform hellicopter;
	private float audio1Volume = 1.0f;
	public HelliTarget()
	{
		
	}
	// Use this for initialization
	void Start () {

		if(enmeies)
		enmeies.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{

		float step = speed * Time.deltaTime; // calculate distance to move
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
	

		if(fadeOutMusicCheck)
		{
			FadeOut();
		}

	}


	void OnCollisionEnter(Collision col)
	{
		Debug.Log("hit");
		if (!checkCol) {

			
			checkCol = true;
			fadeOutMusicCheck = true;
			if(enmeies)
			{
				enmeies.gameObject.SetActive(true);
			}
			if(hellicopter)
			{
				hellicopter.gameObject.GetComponent<HelliFollow>().IsFollow = true;
			}
				}
    }
	/// <summary>
	/// Lowers the volume by 0.2 per second from 1.0, so it drops below 0.1 after about 4.5 seconds,
	/// when the fade flag is cleared.
	/// </summary>
	void FadeOut()
	{
		if(audio1Volume > 0.1f)
		{
			audio1Volume -= 0.2f * Time.deltaTime;
			hellisound.volume = audio1Volume;
		}
		else
		{
			fadeOutMusicCheck = false;
		}
	}
}
