/*
 * Scrubs with soap. Pressing starts the soap particles, sound and blink, and the first press also
 * shows the progress bar; releasing stops them. While held over "SoapSuds", each physics step
 * raises the suds' alpha and the bar by 0.003, and dirt and water drops fade by the same amount.
 * Once the suds pass alpha 1, the soap picker hides and "Shower1" is named as the next item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplySoap : MonoBehaviour 
{

	bool pressed = false;
	public UITexture dirt = null;
	public GameObject progressBar = null;
	public ParticleEmitter soapparticle = null;
	public GameObject guesture = null;
	public UITexture WaterDrops = null;
	public GameObject soapScrollView = null;
	public GameObject soapbg = null;
	private bool isProgressBar=false;
	public UITexture face = null;
	public GameObject blink = null;

	// Use this for initialization
	void Start () 
	{
		// Emission starts off so that no particles show until the first press.
		soapparticle.emit = false;
		isProgressBar = false;
	}

	void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			blink.SetActive(true);
			SoundManager.Instance.PlayCreamApplySound();
			soapparticle.emit= true;
			guesture.SetActive(false);
			pressed=true;
			if (!isProgressBar) 
			{
				progressBar.transform.parent.gameObject.SetActive(true);
				progressBar.GetComponent<UIProgressBar>().value=0;
				isProgressBar=true;
			}
		}
		
		else 
		{
			blink.SetActive(false);
			soapparticle.emit = false ;
			SoundManager.Instance.StopInGameLoop();
			pressed=false;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "SoapSuds" && pressed)
		{
			face.mainTexture=(Texture)Resources.Load ("Characters/"+GameManager.Instance.characterNumber+"/Smile");
			face.MakePixelPerfect();

			progressBar.GetComponent<UIProgressBar>().value += 0.003f;
			other.gameObject.GetComponent<UITexture>().alpha += 0.003f;
			dirt.alpha -= 0.003f;
			WaterDrops.alpha -= 0.003f;
			// From alpha 0 this takes about 334 held steps, and the smile texture is reloaded from
			// Resources on each of those steps.
			if (other.gameObject.GetComponent<UITexture>().alpha >1)
			{
				blink.SetActive(false);
				progressBar.transform.parent.gameObject.SetActive(false);
				soapScrollView.SetActive(false);
				soapbg.SetActive(false);
				SoundManager.Instance.StopInGameLoop();
				soapparticle.emit = false;
				SendMessageUpwards ("StartEarMovement");
				SendMessageUpwards ("StartFootsMovement");
				SendMessageUpwards ("ChangeTheExpression");
				SendMessageUpwards ("EnableNextItem", "Shower1");
				EmitShineParticles.Instance.EmitTheParticles();
				gameObject.SetActive(false);

			}
		}
	}
}
