/*
 * Turns an enemy toward the Player and walks it forward while close. range and range2 are both 10,
 * so the first branch only runs at exactly 10. stop keeps its default of 0, so any distance from
 * just above 0 up to 10 makes the enemy steer and move at 3 units per second. Beyond 10 it does
 * nothing. Slerp by rotationSpeed*deltaTime turns about 5% of the remaining angle per frame at 60
 * fps.
 */
using UnityEngine;

public class EnemyMovement: MonoBehaviour
{
	private Transform target;
	
	private float stop;	
	
	private Transform myTransform;
	private float moveSpeed = 3f;
	private float rotationSpeed = 3f;
	private float range = 10f;
	private float range2 = 10f;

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
		
		
		if((distance <= range2) && (distance >= range))
		{
			//This look at the player
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position-myTransform.position), rotationSpeed * Time.deltaTime);
		}
		
		else if ((distance <= range) && (distance > stop))
		{
			//This look at the player
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position-myTransform.position), rotationSpeed * Time.deltaTime);
			//this move at the player
			
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
		}
		else if(distance <= stop)
		{
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position-myTransform.position), rotationSpeed * Time.deltaTime);
		}
	}
}
