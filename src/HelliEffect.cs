using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Keeps a list of every other component on this object so Return can switch them off.
/// </summary>
public class HelliEffect : MonoBehaviour {

	public List<Component> components;
	void Start () 
	{
		components = new List<Component>();
		foreach(Component c in GetComponents<Component>())
		{
			if(c != this)
			{
				components.Add(c);
			}
			
		}

	}
	
	void Update () 
	{
		if(Input.GetKeyDown("return"))
		{

			foreach(Component c in components)
			{
				// Transform has no enabled flag, so it is skipped.
				if(c.GetType() == typeof(Transform))
				{
					Debug.Log("Transform is here");
					continue;
				}
				// GetComponent returns the first MonoBehaviour on the object, so every pass
				// disables the same script and not c itself.
				MonoBehaviour m = c.GetComponent<MonoBehaviour>();
				m.enabled = false;
				Debug.Log(m.GetComponent<MonoBehaviour>().name);
			}
		}
	}
}
