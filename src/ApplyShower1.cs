/*
 * A second rinse pass that works like ApplyShower but also fades the "SoapSuds" texture by 0.003
 * per held step as the water drops appear. Completing it names "Shampu" as the next item and sets
 * GameManager's isShowerSmile flag.
 */
using UnityEngine;
using UnityEngine.UI;
public class ApplyShower1 : MonoBehaviour {

	public ParticleEmitter showerParticles=null;
	public GameObject guesture = null;
	bool pressed;
	public GameObject progressBar=null;
	private bool isProgressBar=false;
	public GameObject SoapSuds = null;
	public GameObject blink = null;
	public UITexture face = null;

	bool showerDone;
	// Use this for initialization
	void Start () 
	{
		showerDone = false;
		isProgressBar = false;
	}

	public void showerPressed()
	{
		blink.SetActive(true);
		// showerDone keeps the gesture hint hidden for good once the rinse ends, because
		// showerReleased re-shows it only while this flag is false.
		if (!showerDone) {
			guesture.SetActive(false);
		}
		if (!isProgressBar) 
		{
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.GetComponent<UIProgressBar>().value=0;
			isProgressBar=true;
		}

		guesture.SetActive(false);
		showerParticles.emit= true;
		SoundManager.Instance.PlayShowerApplySound();
		pressed=true;
	}
	
	public void showerReleased()
	{
		blink.SetActive(false);
		if (!showerDone) {
			guesture.SetActive(true);
		}
		SoundManager.Instance.StopInGameLoop();
		showerParticles.emit = false;
		pressed=false;
	}


	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "WaterDrops" && pressed)
		{
			face.mainTexture=(Texture)Resources.Load ("Characters/"+GameManager.Instance.characterNumber+"/Smile");
			face.MakePixelPerfect();
			progressBar.GetComponent<UIProgressBar>().value += 0.003f;
			other.gameObject.GetComponent<UITexture>().alpha += 0.003f;
			// The suds fade at the same rate the drops appear. If the suds start at alpha 1 and
			// the drops at 0, the suds reach 0 just as the drops pass 1, about 334 steps later.
			SoapSuds.GetComponent<UITexture>().alpha -= 0.003f ;
			if(other.gameObject.GetComponent<UITexture>().alpha > 1)
			{
				blink.SetActive(false);
				showerDone = true;
				progressBar.transform.parent.gameObject.SetActive(false);
				SoundManager.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();
				showerParticles.emit = false;
				
				SendMessageUpwards ("StartEarMovement");
				SendMessageUpwards ("StartFootsMovement");
				SendMessageUpwards ("ChangeTheExpression");
				SendMessageUpwards ("EnableNextItem", "Shampu");
				transform.parent.gameObject.SetActive(false);
				GameManager.Instance.isShowerSmile = true;
			}
		}
	}
}
