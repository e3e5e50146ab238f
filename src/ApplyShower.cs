/*
 * Rinses with a shower head driven by showerPressed and showerReleased. Pressing starts the
 * particles, sound and blink and shows the progress bar on first use. Releasing stops them and
 * brings the gesture hint back until the rinse is done. While held over "WaterDrops", each physics
 * step adds 0.003 to the bar and to the drops' alpha, and once that alpha passes 1 the step
 * completes with "Soap" as the next item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyShower : MonoBehaviour
{

	public ParticleEmitter showerParticles = null;
	public GameObject guesture = null;
	public GameObject progressBar = null;
	public GameObject blink = null;
	public UITexture face = null;
	private bool isProgressBar = false;
	bool pressed;
	bool showerDone;
	Vector3 smileBlink;
	Vector3 VeryHappyBlink;

	void Start ()
	{
		showerDone = false;
		isProgressBar = false;
	}

	public void showerPressed ()
	{
		if (!showerDone) {

			guesture.SetActive (false);
		}

		if (!isProgressBar) 
		{
			progressBar.transform.parent.gameObject.SetActive (true);
			progressBar.GetComponent<UIProgressBar> ().value = 0;
			isProgressBar = true;
		}
		blink.SetActive(true);
		guesture.SetActive(false);
		showerParticles.emit = true;
		SoundManager.Instance.PlayShowerApplySound ();
		pressed = true;
	}


	public void showerReleased ()
	{
		blink.SetActive(false);
		if (!showerDone) {
			guesture.SetActive (true);
		}
		SoundManager.Instance.StopInGameLoop ();
		showerParticles.emit = false;
		pressed = false;
	}


	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "WaterDrops" && pressed) {
			face.mainTexture=(Texture)Resources.Load ("Characters/"+GameManager.Instance.characterNumber+"/Smile");
			face.MakePixelPerfect();
			progressBar.GetComponent<UIProgressBar> ().value += 0.003f;
			other.gameObject.GetComponent<UITexture> ().alpha += 0.003f;
			// From alpha 0 this takes about 334 held steps (334 × 0.003 ≈ 1.002). Disabling the
			// parent afterwards deactivates this object too, which ends further trigger calls from
			// this tool.
			if (other.gameObject.GetComponent<UITexture> ().alpha > 1) {
				blink.SetActive (false);
				showerDone = true;
				progressBar.transform.parent.gameObject.SetActive (false);
				SoundManager.Instance.StopInGameLoop ();
				showerParticles.emit = false;
				EmitShineParticles.Instance.EmitTheParticles();
				SendMessageUpwards ("StartEarMovement");
				SendMessageUpwards ("StartFootsMovement");
				SendMessageUpwards ("ChangeTheExpression");
				SendMessageUpwards ("EnableNextItem", "Soap");
				transform.parent.gameObject.SetActive(false);
			}
		}
	}
}
