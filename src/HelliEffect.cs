using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Keeps a list of every other component on this object so Return can switch off each Behaviour among them.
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
				// A collider, rigidbody or mesh is no Behaviour and is left as it is.
				Behaviour m = c as Behaviour;
				if(m == null)
				{
					continue;
				}
				m.enabled = false;
				Debug.Log(m.GetComponent<MonoBehaviour>().name);
			}
		}
	}
}
