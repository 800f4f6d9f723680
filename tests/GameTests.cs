using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's engine state (Camera.main, Time, Input, the scripts' Instance fields) is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static Scene Started ()
	{
		Scene scene = new Scene();
		scene.Send("Awake");
		scene.Send("Start");
		// Answering completes each pending request, and Run resumes any coroutine that yielded on
		// it; without this the camera request would stay pending.
		Application.AnswerUserAuthorization(true);
		return scene;
	}

	static string Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			// Restored in finally so a throwing action doesn't leave later tests writing into this
			// test's buffer.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	[Fact]
	public void SoundLibraryLoadsEveryClipAndWarnsWithNone ()
	{
		Scene scene = Started();
		Assert.Equal("", Output(() => { scene.player.PlaySound("eat"); scene.player.PlaySound("lick"); }));

		string sounds = Path.Combine(AppContext.BaseDirectory, "Resources", "Sounds");
		// With the folder gone LoadAll returns an empty array, so the new scene's Awake should
		// warn; the finally puts it back for later tests.
		Directory.Move(sounds, sounds + "_");
		try
		{
			Assert.Contains("Can't find sounds", Output(() => new Scene().Send("Awake")));
		}
		finally
		{
			Directory.Move(sounds + "_", sounds);
		}
	}

	[Fact]
	public void NamedOneShotIsDroppedWhileTheSourcePlaysAndClipOneShotIsNot ()
	{
		Scene scene = Started();
		AudioSource source = scene.player.oneShotSoundsSource;
		// Time.time is shared and never reset, so every step is placed relative to start.
		float start = Time.time;
		scene.player.PlaySound("lick");
		// A one-shot counts as playing while Time.time is below its end time, so moving Time.time
		// is how a clip runs out here.
		Time.time = start + 0.2f;
		scene.player.PlaySound("eat");
		Time.time = start + 0.3f;
		Assert.False(source.isPlaying);

		scene.player.PlaySound("eat");
		Assert.True(source.isPlaying);
		Time.time = start + 0.6f;
		// The clip overload is expected to play even though the source is busy, keeping it playing
		// at 0.9 s.
		scene.player.PlaySound(scene.game.eatSound);
		Time.time = start + 0.9f;
		Assert.True(source.isPlaying);

		string warnings = Output(() =>
		{
			scene.player.PlaySound("none");
			scene.player.PlaySound(new AudioClip { name = "none" });
			scene.player.PlaySound((AudioClip)null);
		});
		// Splitting on the warning and subtracting one counts it: one each for the unknown name
		// and the unknown clip, while the null clip gives a different warning.
		Assert.Equal(2, warnings.Split("Can't find audioclip with name : none").Length - 1);
		Assert.Contains("Audioclip not attached", warnings);
	}

	[Fact]
	public void SharedLoopPlaysOneClipAndPostfixLoopsHaveTheirOwnObject ()
	{
		Scene scene = Started();
		AudioSource loop = scene.player.loopSoundSource;
		scene.player.PlayLoopSound(scene.game.eatSound);
		scene.player.PlayLoopSound(new AudioClip { name = "lick" });
		Assert.True(loop.isPlaying && loop.loop);
		Assert.Equal("eat", loop.clip.name);

		scene.player.PlayLoopSound(scene.game.eatSound, 0, "motor");
		// Setting a Transform's parent adds it to that parent's children, so the postfix loop
		// object is looked up as the player's first child.
		GameObject motor = scene.player.transform.GetChild(0).gameObject;
		Assert.Equal("LoopSoundObject_motor", motor.name);
		Assert.True(motor.GetComponent<AudioSource>().isPlaying && motor.GetComponent<AudioSource>().loop);
		scene.player.SetLoopVolume(0.5f);
		Assert.Equal(0.5f, loop.volume);
		Assert.Equal(0.5f, motor.GetComponent<AudioSource>().volume);

		scene.player.StopLoopSound("unknown");
		// Object's bool conversion turns false once Destroy marks the object, so this shows an
		// unknown postfix leaves motor alive.
		Assert.True(motor);
		scene.player.StopLoopSound("motor");
		Assert.False(motor);
		Assert.True(loop.isPlaying);
		scene.player.StopLoopSound();
		Assert.False(loop.isPlaying);
	}

	[Fact]
	public void DelayedLoopStartsOnceUpdateRunsTheDelayDownUnlessStopped ()
	{
		Scene scene = Started();
		scene.player.PlayLoopSound(scene.game.eatSound, 0.15f);
		// Each Frame adds a deltaTime of 0.1: after one frame 0.05 s of the 0.15 s delay remains,
		// after two it has passed.
		scene.Frame();
		Assert.False(scene.player.loopSoundSource.isPlaying);
		scene.Frame();
		Assert.True(scene.player.loopSoundSource.isPlaying);

		scene.player.StopLoopSound();
		scene.player.PlayLoopSound(scene.game.eatSound, 0.15f);
		scene.player.StopLoopSound();
		scene.Frame();
		scene.Frame();
		Assert.False(scene.player.loopSoundSource.isPlaying);
	}

	[Fact]
	public void MuteReachesTheSourcesAndPitchTheSharedLoop ()
	{
		Scene scene = Started();
		scene.player.MuteSounds(true);
		Assert.All(scene.player.sources, source => Assert.True(source.mute));
		scene.player.SetLoopPitch(2);
		Assert.Equal(2f, scene.player.loopSoundSource.pitch);
		Assert.Equal(1f, scene.player.oneShotSoundsSource.pitch);
	}

	[Fact]
	public void PressingTheIceCreamLoopsTheEatSoundUntilReleased ()
	{
		Scene scene = Started();
		scene.iceCream.gameObject.SendMessage("OnPress", true);
		Assert.True(scene.player.loopSoundSource.isPlaying);
		Assert.Equal("eat", scene.player.loopSoundSource.clip.name);
		scene.iceCream.gameObject.SendMessage("OnPress", false);
		Assert.False(scene.player.loopSoundSource.isPlaying);
	}

	[Fact]
	public void LickingShrinksTheIceCreamOnlyWhilePressedOnItWithLongSteps ()
	{
		Scene scene = Started();
		GameObject ice = scene.iceCream.gameObject;
		Transform eaten = scene.iceCream.iceCream;
		Input.mousePosition = new Vector3(160, 120, 0);
		// Drags that shouldn't count: one before the press, a step of magnitude about 14.1 rather
		// than 20, and one at x 300, 140 from the box centre where its half-width is 50.
		ice.SendMessage("OnDrag", new Vector2(20, 0));
		ice.SendMessage("OnPress", true);
		ice.SendMessage("OnDrag", new Vector2(10, 10));
		Input.mousePosition = new Vector3(300, 120, 0);
		ice.SendMessage("OnDrag", new Vector2(20, 0));
		Assert.Equal(1f, eaten.localScale.x);

		Input.mousePosition = new Vector3(160, 120, 0);
		ice.SendMessage("OnDrag", new Vector2(20, 0));
		Assert.Equal(0.9f, eaten.localScale.y, 3);
		// Twelve steps of 0.1 from 0.9 would go below zero; CalcZoom's Math.Max stops each axis at
		// exactly 0.
		for (int i = 0; i < 12; i++)
		{
			ice.SendMessage("OnDrag", new Vector2(0, 20));
		}
		Assert.Equal(new Vector3(0, 0, 0), eaten.localScale);
	}

	[Fact]
	public void CameraViewPlaysTheFirstDeviceOnceAllowedAndIosFixFlipsIt ()
	{
		Scene scene = new Scene();
		scene.Send("Awake");
		scene.Send("Start");
		Assert.Null(scene.view.mainTexture);
		Application.AnswerUserAuthorization(true);
		WebCamTexture view = (WebCamTexture)scene.view.mainTexture;
		Assert.Same(view, scene.view.material.mainTexture);
		Assert.Equal(WebCamTexture.devices[0].name, view.deviceName);
		Assert.Equal((320, 240, 24f), (view.requestedWidth, view.requestedHeight, view.requestedFPS));
		Assert.True(view.isPlaying);
		Assert.Equal(1f, scene.webCam.transform.localScale.y);
		scene.webCam.StopWebCam();
		Assert.False(view.isPlaying);

		Scene flipped = new Scene();
		// Set before Awake so the flip is applied when the view is set up.
		flipped.webCam.iosFix = true;
		flipped.Send("Awake");
		Assert.Equal(-1f, flipped.webCam.transform.localScale.y);
		flipped.webCam.StopWebCam();
		// No answer was given for this scene's request, so no texture was ever assigned.
		Assert.Null(flipped.view.mainTexture);
	}

	[Fact]
	public void LevelButtonStopsTheCameraViewAndLoadsItsLevel ()
	{
		Scene scene = Started();
		WebCamTexture view = (WebCamTexture)scene.view.mainTexture;
		// loadedLevelName is static and may hold a level from an earlier test, so it is cleared to
		// show an empty name loads nothing.
		Application.loadedLevelName = null;
		scene.button.levelName = "";
		scene.button.gameObject.SendMessage("OnClick");
		Assert.Null(Application.loadedLevelName);
		Assert.True(view.isPlaying);

		scene.button.levelName = "Level2";
		scene.button.gameObject.SendMessage("OnClick");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.False(view.isPlaying);
	}
}
