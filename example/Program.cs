// The start: plays the engine's part. It builds the game's scene, delivers Awake, Start and Update, and NGUI's
// OnPress, OnDrag and OnClick as a player's touches would, answers the camera's permission request as the player,
// and writes out what the scripts did.
using System;
using UnityEngine;

public class Scene
{
	public BestSoundPlayer player;
	public IceCream iceCream;
	public BestGame game;
	public WebCamHandler webCam;
	public UITexture view;
	public LoadLevel button;
	GameObject[] objects;

	public Scene ()
	{
		player = new GameObject().AddComponent<BestSoundPlayer>();
		player.oneShotSoundsSource = player.gameObject.AddComponent<AudioSource>();
		player.loopSoundSource = player.gameObject.AddComponent<AudioSource>();
		player.sources = new[] { player.oneShotSoundsSource, player.loopSoundSource };

		new GameObject().AddComponent<Camera>();

		// The ice cream stands in front of the camera, its child being the part that is eaten.
		iceCream = new GameObject().AddComponent<IceCream>();
		new GameObject().transform.parent = iceCream.transform;
		iceCream.transform.position = new Vector3(160, 120, 10);
		iceCream.gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 100, 10);

		game = new GameObject().AddComponent<BestGame>();
		game.eatSound = (AudioClip)Array.Find(Resources.LoadAll("Sounds"), clip => clip.name == "eat");
		game.iceCream = iceCream;

		webCam = new GameObject().AddComponent<WebCamHandler>();
		view = webCam.gameObject.AddComponent<UITexture>();
		view.material = new Material();

		button = new GameObject().AddComponent<LoadLevel>();
		button.levelName = "Level2";

		objects = new[] { player.gameObject, iceCream.gameObject, game.gameObject, webCam.gameObject, button.gameObject };
	}

	public void Send (string message)
	{
		foreach (GameObject obj in objects)
		{
			obj.SendMessage(message);
		}
	}

	// Time runs on by one frame, and every object updates.
	public void Frame ()
	{
		Time.deltaTime = 0.1f;
		Time.time += Time.deltaTime;
		Send("Update");
	}
}

class Program
{
	static void Main ()
	{
		Scene scene = new Scene();
		scene.Send("Awake");
		scene.Send("Start");
		Show(scene, "started");

		Application.AnswerUserAuthorization(true);
		Show(scene, "allowed the camera");

		Input.mousePosition = new Vector3(160, 120, 0);
		scene.iceCream.gameObject.SendMessage("OnPress", true);
		Show(scene, "pressed the ice cream");

		for (int i = 0; i < 3; i++)
		{
			scene.iceCream.gameObject.SendMessage("OnDrag", new Vector2(20, 0));
			Show(scene, "licked it");
		}

		for (int i = 0; i < 3; i++)
		{
			scene.Frame();
		}
		Show(scene, "three frames on");

		scene.iceCream.gameObject.SendMessage("OnPress", false);
		Show(scene, "released it");

		scene.button.gameObject.SendMessage("OnClick");
		Show(scene, "clicked the button");
	}

	static void Show (Scene scene, string step)
	{
		Console.WriteLine("{0}: eat loop plays {1}, ice cream scale {2:0.##}, camera view plays {3}, level {4}",
			step, scene.player.loopSoundSource.isPlaying, scene.iceCream.iceCream.localScale.x,
			scene.view.mainTexture is WebCamTexture { isPlaying: true }, Application.loadedLevelName ?? "none");
	}
}
