/*
 * Animates a conditioner bottle once it is dragged onto an object tagged "LiceShampu1". The bottle
 * locks, slides beside the target and tips over. One second later a drop object appears and
 * animates, and one second after that the bottle hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyConditioner : MonoBehaviour 
{
	bool pressed=false;
	
	public GameObject conditionerDrop = null;
	public GameObject guesture = null;

	// Use this for initialization
	void Start () {
		
	}

	void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			guesture.SetActive(false);
			pressed=true;
		}
		
		else {
			pressed=false;
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "LiceShampu1")
		{
			
			// Turning off the collider and the drag stops a second trigger and any further
			// dragging while the pour plays.
			gameObject.GetComponent<BoxCollider>().enabled=false;
			gameObject.GetComponent<UIDragObject>().enabled=false;
			Vector3 target=new Vector3(other.transform.position.x+0.2f,other.transform.position.y+0.1f,0);
			TweenPosition.Begin(gameObject,0.7f,target,true);
			gameObject.GetComponent<TweenRotation>().ResetToBeginning();
			gameObject.GetComponent<TweenRotation>().PlayForward();
			Invoke("ChildOn",1f);
		}
	}
	
	void ChildOn()
	{
		conditionerDrop.SetActive(true);
		conditionerDrop.GetComponent<TweenPosition>().PlayForward();
		conditionerDrop.GetComponent<TweenScale>().PlayForward();
		conditionerDrop.GetComponent<TweenRotation>().PlayForward();
		Invoke("DisableBottle",1f);
	}
	void DisableBottle()
	{
		gameObject.SetActive(false);
	}
}
