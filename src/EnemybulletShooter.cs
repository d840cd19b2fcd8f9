/*
 * Pressing Return fires a bullet copy from spawner at 100 units per second along this object's
 * forward. timetofire allows at most one shot per 0.5 seconds, counted from Start.
 */
using UnityEngine;

public class EnemybulletShooter : MonoBehaviour 
{
	public Transform spawner;
	public Transform bullet;
	private float timetofire;
	
	void Start ()
	{		
		timetofire = Time.time;
	}

	void Update () 
	{
		if (Input.GetKeyDown("return") && timetofire + 0.5f < Time.time) 
		{
			GameObject instantiatedProjectile = Instantiate(bullet.gameObject,spawner.transform.position,spawner.transform.rotation);

			instantiatedProjectile.GetComponent<Rigidbody>().velocity = transform.forward*100f;
			
			timetofire = Time.time;	
		}	
	}
}
