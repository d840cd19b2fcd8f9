/*
 * Destroys its object 0.8 seconds after a collider tagged "Bullet" hits it.
 */
using UnityEngine;

public class CollisionDetection:MonoBehaviour
{

	void Start ()
	{			
	
	}


	void OnCollisionEnter (Collision collision)
	{
		if (collision.collider.tag == "Bullet") 
		{
			Destroy (transform.gameObject, 0.8f);	
		}
		
	}
}
