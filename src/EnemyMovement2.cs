/*
 * While the Player is between minRange and maxRange inclusive, this enemy faces it and moves
 * forward one unit per second. Outside that band it stays put.
 */
using UnityEngine;

public class EnemyMovement2 : MonoBehaviour 
{
	private Transform target;
	public int maxRange;
	public int minRange;
	private Transform myTransform;
	
	void Awake () 
	{
		//store(cache) reference to entity's transform.Faster than calling transform directly
		myTransform = transform;
	}
	
	void Start () 
	{
		target = GameObject.FindWithTag("Player").transform;
	}
	
	void Update ()
	{
		float distance = Vector3.Distance(myTransform.position, target.position);
		
		
		if(distance <= maxRange && distance >= minRange)
		{

			Debug.Log("enemies close");

			transform.LookAt(target);
			transform.Translate(Vector3.forward * Time.deltaTime);

			
		}
	}
}
