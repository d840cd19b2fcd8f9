/*
 * Moves mySelf toward target at speed while isFollow is on, and HelliTarget sets this through
 * IsFollow on its first collision. A collision starts fading hellisound by 0.2 per second from
 * 1.0, and it stops at or below 0.1 after about 4.5 seconds. Every Update also starts a
 * HelliFanOff coroutine, which re-enables the FPSInputController on target after t seconds, so
 * target must carry that component.
 */
using UnityEngine;
using System.Collections;

public class HelliFollow : MonoBehaviour {

	public Transform target;
	public Transform enemy;
	public Transform mySelf;
	public float speed;
	public bool isFollow;
	float distance;
	public bool checkCol;
	public bool fadeOutMusicCheck;
	public AudioSource hellisound;
	private float audio1Volume = 1.0f;
	bool colCheck;
	public HelliFollow()
	{
		
	}
	
	public bool IsFollow { set{isFollow = value;} get{return isFollow;}}
	void Start () {

	}
	
	void Update () {

		StartCoroutine("HelliFanOff", 1.0f);

		if(isFollow)
		{
			mySelf.position = Vector3.MoveTowards(mySelf.position, target.position, speed * Time.deltaTime);
		}

		if(fadeOutMusicCheck)
		{
			FadeOut();
		}
	}

	
	void OnCollisionEnter(Collision col)
	{
		if(!colCheck)
		{
			fadeOutMusicCheck = true;
		}
	}

	private IEnumerator HelliFanOff(float t)
	{
		yield return new WaitForSeconds (t);
		target.gameObject.GetComponent<FPSInputController>().enabled = true;
	}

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
