using UnityEngine;

/// <summary>
/// Counts the set duration down in game time once started, then removes its object.
/// </summary>
public class Timer : MonoBehaviour
{
	int timeDuration;
	float timeLeft;
	bool isRunning;

	public void SetTimeDuration(int t)
	{
		timeDuration = t;
	}

	public void Start()
	{
		timeLeft = timeDuration;
		isRunning = true;
	}

	void Update()
	{
		if(isRunning)
		{
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0)
			{
				isRunning = false;
				Destroy(gameObject);
			}
		}
	}
}
