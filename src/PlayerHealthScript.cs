using UnityEngine;

/// <summary>
/// The player's health: each hit takes one off, and at none the game is over and the
/// mission-failed dialog shows.
/// </summary>
public class PlayerHealthScript : MonoBehaviour
{
	public static bool isGamecomplete;
	public static bool isGameOver;
	public int health = 5;
	public GameObject dia_missionFailed;
	public GameObject button_rest;
	public GameObject button_main;

	void Start()
	{
		// The flags are static and outlive a scene load, so a new level starts them afresh.
		isGamecomplete = false;
		isGameOver = false;
	}

	public void HealthReduce()
	{
		if(health > 0)
		{
			health--;
			if(health == 0)
			{
				isGameOver = true;
				dia_missionFailed.SetActive(true);
				button_rest.SetActive(true);
				button_main.SetActive(true);
				Time.timeScale = 0;
			}
		}
	}
}
