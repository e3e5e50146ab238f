/*
 * Lets the player hold a conditioner drop over an area tagged "Shampu" to fill it in. Each physics
 * step while held raises that area's alpha and the progress bar by 0.005 and fades the water drops
 * by the same amount. Once the area is fully shown, the drop fades it and waits two seconds. It
 * then moves the lice and tells the parent objects that "tweezer" is the next item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyConditionerDrop : MonoBehaviour 
{
	bool pressed=false;
	
	public GameObject guesture=null;
	public GameObject[] lices;
	public UITexture waterDrops=null;
	public GameObject progressBar = null;
	private bool isProgressBar = false;
	public UITexture face = null;
	public GameObject blink = null;

	// Use this for initialization
	void Start () {
		isProgressBar = false;
	}
	void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			SoundManager.Instance.PlayCreamApplySound();
			blink.SetActive(true);
			guesture.SetActive(false);
			pressed=true;
			// isProgressBar makes the bar appear and reset to 0 on the first press only, so later
			// presses resume from the current value.
			if (!isProgressBar) {
				progressBar.transform.parent.gameObject.SetActive (true);
				progressBar.GetComponent<UIProgressBar> ().value = 0;
				isProgressBar = true;
			}
		}

		else {
			blink.SetActive(false);
			SoundManager.Instance.StopInGameLoop();
			pressed=false;
		}

	}
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "Shampu" && pressed)
		{
			face.mainTexture=(Texture)Resources.Load ("Characters/"+GameManager.Instance.characterNumber+"/Smile");
			face.MakePixelPerfect();

			other.gameObject.GetComponent<UITexture>().alpha += 0.005f ;
			progressBar.GetComponent<UIProgressBar>().value += 0.005f;
			waterDrops.alpha -= 0.005f;
			// From alpha 0 this is reached after about 201 held steps (201 × 0.005 = 1.005). The
			// IsInvoking check keeps the still-firing trigger from scheduling Deactivate again
			// during the two-second wait.
			if (other.gameObject.GetComponent<UITexture>().alpha >1 && !IsInvoking("Deactivate"))
			{

				blink.SetActive(false);
				progressBar.transform.parent.parent.gameObject.SetActive (false);
				SoundManager.Instance.StopInGameLoop();
				gameObject.GetComponent<UITexture>().mainTexture=null;
				other.gameObject.GetComponent<TweenAlpha>().PlayForward();
				Invoke("Deactivate",2f);
			}
		}
	}
	
	public void Deactivate()
	{
		SoundManager.Instance.PlayBecteriaDeathSound();
		for(int i=0 ; i<lices.Length ; i++)
		{
			lices[i].GetComponent<TweenPosition>().PlayForward();
		}
		
		SendMessageUpwards ("StartEarMovement");
		SendMessageUpwards ("StartFootsMovement");
		SendMessageUpwards ("ChangeTheExpression");
		SendMessageUpwards ("EnableNextItem", "tweezer");
		gameObject.SetActive(false);
	}

	public void licesFalling()
	{
		for(int i=0 ; i<lices.Length ; i++)
		{
			lices[i].GetComponent<Rigidbody>().useGravity= true;
		}
		EmitShineParticles.Instance.EmitTheParticles();
		Invoke("DeActiveLices",1f);
	}

	void DeActiveLices() 
	{
		for(int i=0 ; i<lices.Length ; i++)
		{
			lices[i].SetActive(false);
		}
	}
}
