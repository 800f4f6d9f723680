using System.Collections;
using UnityEngine;

public class WebCamHandler : MonoBehaviour
{

	public static WebCamHandler Instance;
	public bool iosFix = false;

	private WebCamTexture webcam;
	private UITexture texture;
	
	void Awake()
	{
		texture = GetComponent<UITexture>();

		IOSFix();
		
		// Assigned only after Awake, so LoadLevel sees null in a scene without a WebCamHandler.
		Instance = this;
	}
	
	private WebCamDevice[] devices;
	private string deviceName;
	private WebCamTexture wct;
	private string resultString;
	private bool update = false;
	public int requestWidth = 320;
	public int requestHeight = 240;
	

	private Color32[] data;
	
	private Quaternion baseRotation;

	IEnumerator Start ()
	{
		// Permission is read once the user has answered the request. If it is refused, the camera
		// stays off for this scene.
		yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);

		if (Application.HasUserAuthorization(UserAuthorization.WebCam))
		{
			devices = WebCamTexture.devices;
			// The first listed device is used, and an empty device list throws here.
			deviceName = devices[0].name;
			
			// Width, height and 24 fps are requests; the device may deliver a different size.
			wct = new WebCamTexture(deviceName, requestWidth, requestHeight, 24);			
			texture.mainTexture = wct;
			texture.material.mainTexture = wct;
			
			baseRotation = transform.rotation;
			
			wct.Play();
			
			resultString = "no problems";
		} 
		else 
		{
			resultString = "no permission!";
		}
	}
	
	void Update () 
	{
	}//update
	
	public void StopWebCam()
	{
		// Does nothing when the camera was never started or is already stopped.
		if(wct != null && wct.isPlaying)
		{
			wct.Stop();
		}
	}

	void IOSFix ()
	{
		// On iOS the camera image comes out upside down, so the view is flipped vertically.
		if(iosFix)
		{
			Vector3 scale = transform.localScale;
			scale.y = -scale.y;
			transform.localScale = scale;
		}
	}
	
}//class
