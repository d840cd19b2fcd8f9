using UnityEngine;

/// <summary>
/// The player's gun: Zoom narrows the main camera's view for the scope and puts the normal view back.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	public float zoomView = 20f;
	public float normalView = 60f;

	public void Zoom(bool isZoom)
	{
		Camera.main.fieldOfView = isZoom ? zoomView : normalView;
	}
}
