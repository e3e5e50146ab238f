using UnityEngine;

/// <summary>
/// Instance finds the live T, or creates a GameObject holding one. Once the application is
/// quitting it returns null, so nothing is created while the scene is torn down.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	protected static bool applicationIsQuitting = false;

	public static T Instance
	{
		get
		{
			if (applicationIsQuitting)
			{
				return null;
			}
			if (_instance == null)
			{
				_instance = FindObjectOfType<T> ();
				if (_instance == null)
				{
					GameObject singleton = new GameObject (typeof(T).Name);
					_instance = singleton.AddComponent<T> ();
				}
			}
			return _instance;
		}
	}
}
