/*
 * Stops the shared webcam, if any, before loading the named scene; an empty name does nothing.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour 
{

	public string levelName;

	void OnClick()
	{
		if(string.IsNullOrEmpty(levelName)==false)
		{
			if(WebCamHandler.Instance)
			{
				WebCamHandler.Instance.StopWebCam();
			}
			
			Application.LoadLevel (levelName);
		}
	}

}
