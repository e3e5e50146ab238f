/*
 * Plucks twigs with tweezers. On each first touch of a "Twig1" object it plays one of two sounds
 * at random, shows the sad face for a second, closes the tweezers and starts the twig's tween.
 * After the eighth twig it names "nextButton" as the next item to the parents, hides the tool's
 * parent and hides the twigs a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyPlucker : MonoBehaviour 
{
	private int thornCount=0;
	public GameObject Gesture = null;
	public Texture pluckerClosed=null;
	public Texture pluckerOpen=null;
	public GameObject[] twigs=null;
	public UITexture face = null;
	public GameObject blink=null;
	Vector3 smileBlink;
	Vector3 VeryHappyBlink;
	
	// Use this for initialization
	void Start () 
	{
		smileBlink =new Vector3(0,-4.8f,0);
		VeryHappyBlink =new Vector3(0,-2.3f,0);
		thornCount = 0;
	}

	public void OnParentPressed()
	{
		Gesture.SetActive(false);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Twig1") // other is the Twig
		{
			// The int overload of Random.Range excludes its upper bound, so i is 0 or 1 and each
			// sound has an equal chance.
			int i=Random.Range(0,2);
			if(i==0)
			{
				SoundManager.Instance.PlayPluckerSound();
			}
			else{
				SoundManager.Instance.PlayPlucker1Sound();
			}
			face.mainTexture=(Texture)Resources.Load ("Characters/"+GameManager.Instance.characterNumber+"/Sad");
			face.MakePixelPerfect();
			// Disabling the twig's collider keeps the same twig from being counted twice.
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			GetComponent<UITexture>().mainTexture= pluckerClosed;
			other.gameObject.GetComponent<TweenPosition>().enabled=true;
			thornCount ++;
			Invoke ("RevertExpression", 1f);
			
		}
		// thornCount > 7 first holds on the eighth counted twig. This check runs on every trigger
		// entry, whatever the tag.
		if(thornCount>7)
		{
			SendMessageUpwards ("StartEarMovement");
			SendMessageUpwards ("StartFootsMovement");
			SendMessageUpwards ("ChangeTheExpression");
			SendMessageUpwards ("EnableNextItem", "nextButton");
			EmitShineParticles.Instance.EmitTheParticles();
			transform.parent.gameObject.SetActive(false);
			Invoke("DestroyTwigs",1f);
		}
	}
	
	public void RigidBodyOn(GameObject other)
	{
		other.GetComponent<Rigidbody>().useGravity=true;
		GetComponent<UITexture>().mainTexture= pluckerOpen;
	}


	void DestroyTwigs()
	{
		for(int i=0 ; i<twigs.Length ; i++)
		{
			twigs[i].SetActive(false);
		}
	}

	void RevertExpression()
	{
		face.mainTexture=(Texture)Resources.Load ("Characters/"+GameManager.Instance.characterNumber+"/Smile");
		face.MakePixelPerfect();
		blink.transform.localPosition = smileBlink;
	}
}
