using UnityEngine;

/// <summary>
/// Moves the player along its own forward and right by the Vertical and Horizontal axes while it is enabled.
/// </summary>
public class FPSInputController : MonoBehaviour
{
	// Shared by every Enemy2: 1 while they chase the player.
	public static int check;
	public float speed = 3f;

	void Update()
	{
		transform.Translate(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * speed * Time.deltaTime);
	}
}
