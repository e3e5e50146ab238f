// Stand-in for the NGUI kit's NGUITools: AddChild and Broadcast. Not NGUI itself.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A copy of the prefab under the parent, keeping the prefab's name.</summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate (prefab, parent.transform);
		go.name = prefab.name;
		return go;
	}

	/// <summary>A message to every active object; none need receive it.</summary>
	public static void Broadcast (string funcName)
	{
		foreach (GameObject go in Object.FindObjectsOfType<GameObject> ())
			go.SendMessage (funcName, null, SendMessageOptions.DontRequireReceiver);
	}
}
