// Stand-in for the NGUI kit's input parts: EventDelegate (a callback wired in the scene),
// UIButton, UIEventTrigger, UIProgressBar and UIDragObject. The host sends the messages OnClick,
// OnPress and OnDrag that NGUI's event system would send. Not NGUI itself.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A method of a script, found by name, with the arguments it takes.</summary>
[Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;

	public EventDelegate (MonoBehaviour target, string methodName, params object[] parameters)
	{
		this.target = target;
		this.methodName = methodName;
		this.parameters = parameters;
	}

	public void Execute ()
	{
		if (target == null) return;
		try {
			target.GetType ().GetMethod (methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
				.Invoke (target, parameters.Length == 0 ? null : parameters);
		} catch (System.Reflection.TargetInvocationException e) {
			Debug.Log (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " (" + target.GetType ().Name + "." + methodName + ")");
		}
	}

	public static void Execute (List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray ()) d.Execute ();
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate> ();
	public bool isEnabled = true;

	void OnClick ()
	{
		if (enabled && isEnabled) EventDelegate.Execute (onClick);
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate> ();
	public List<EventDelegate> onRelease = new List<EventDelegate> ();

	void OnPress (bool pressed)
	{
		if (enabled) EventDelegate.Execute (pressed ? onPress : onRelease);
	}
}

public class UIProgressBar : MonoBehaviour
{
	float mValue;

	/// <summary>Clamped to 0..1.</summary>
	public float value {
		get { return mValue; }
		set { mValue = Mathf.Clamp01 (value); }
	}
}

public class UIDragObject : MonoBehaviour
{
	/// <summary>Moves the object by the drag, while enabled.</summary>
	void OnDrag (Vector3 delta)
	{
		if (enabled) transform.localPosition = transform.localPosition + delta;
	}
}
