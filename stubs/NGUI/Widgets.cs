// Stand-in for the NGUI kit's widgets: UIWidget, UITexture and UILabel. Nothing is drawn; a widget
// keeps its size, depth, alpha and what it shows. Not NGUI itself.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public int depth;
	/// <summary>Not clamped: the tools count past 1.</summary>
	public float alpha = 1f;
	int mWidth = 100, mHeight = 100;
	float aspectRatio = 1f;
	AspectRatioSource aspectSource = AspectRatioSource.Free;

	/// <summary>A kept side takes the aspect ratio the widget has now.</summary>
	public AspectRatioSource keepAspectRatio {
		get { return aspectSource; }
		set {
			aspectSource = value;
			if (value != AspectRatioSource.Free) aspectRatio = (float)mWidth / mHeight;
		}
	}

	/// <summary>Setting the width sets the height too when the width is the kept side.</summary>
	public int width {
		get { return mWidth; }
		set { SetSize (value, aspectSource == AspectRatioSource.BasedOnWidth ? Mathf.RoundToInt (value / aspectRatio) : mHeight); }
	}

	public int height {
		get { return mHeight; }
		set { SetSize (aspectSource == AspectRatioSource.BasedOnHeight ? Mathf.RoundToInt (value * aspectRatio) : mWidth, value); }
	}

	protected void SetSize (int w, int h)
	{
		mWidth = w;
		mHeight = h;
		if (aspectSource == AspectRatioSource.Free) aspectRatio = (float)w / h;
	}

	public virtual void MakePixelPerfect () { }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	/// <summary>Takes the texture's own size.</summary>
	public override void MakePixelPerfect ()
	{
		if (mainTexture != null) SetSize (mainTexture.width, mainTexture.height);
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}
