/*
 * Builds an inactive template object carrying a Timer. gametime clones it, activates the clone and
 * gives it a duration (12 here), then returns the clone's Timer. The template stays inactive so it
 * only serves as the source for copies.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour {

	// Use this for initialization
	GameObject timer;
	Timer templateTimer;
	void Start () {

		timer = new GameObject("timerForgame");
		templateTimer = timer.AddComponent<Timer>();
		timer.SetActive(false);
		gametime(12);
		templateTimer.Start ();
	}
	
	// Update is called once per frame
	void Update () {



	}
	
	Timer gametime(int t)
	{
		GameObject timercopy = Instantiate(timer,Vector3.zero,Quaternion.identity);
		timercopy.SetActive(true);
	
		Timer copyT = timercopy.GetComponent<Timer>();
		copyT.SetTimeDuration(t);
		return copyT;
	}

}
