/*
 * Loads every clip under Resources/Sounds into a name-keyed dictionary on Awake and exposes itself
 * through the static Instance, so a sound plays only if a clip with that name was loaded.
 * One-shots share one source. Loops use either the single main loop source or, when given a
 * postfix, a new child object tracked by that postfix. A delayed loop is stored and counted down
 * in Update, then started on the main source. Stopping with no postfix ends the main loop and
 * cancels any pending delay.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(AudioSource))]
public class BestSoundPlayer : MonoBehaviour 
{
	public static BestSoundPlayer Instance = null;
	public AudioSource oneShotSoundsSource = null;//изсточник для проигрования звуков один раз(как с кнопок)
	public AudioSource loopSoundSource = null;//зазвук который проигрывается в цикле(например звук мотора).Только 1 штука
	public AudioSource[] sources;//источники со звуком(могут быть в разных объектах префабах)

	private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
	/// <summary>
	/// Child loop objects keyed by postfix; each holds its own looping AudioSource.
	/// </summary>
	SortedDictionary<string, GameObject> loopObjectsList = new SortedDictionary<string, GameObject>();

	bool isSoundMuted = false;
	float delayedLoopPlay = 0;//задержка пояаления луп звука
	float delayedPlay = 0;
	AudioClip delayedLoopClip = null;
	AudioClip delayedClip = null;
	bool canStop = false;

	void Awake()
	{
		Instance = this;
		
		GetAllSounds();
	}

	void Start () 
	{
	}
	
	void Update () 
	{
		// canStop marks a pending delayed loop; StopDelayedSound clears it, which halts this
		// countdown.
		if(delayedLoopPlay>0  &&  canStop)
		{
			delayedLoopPlay-=Time.deltaTime;
			
			if(delayedLoopPlay<=0)//после того как выждали определенное время - запускаем звук
			{
				delayedLoopPlay = 0;
				// Called with no delay and no postfix, so it starts on the main loop source and is
				// ignored if that source is already playing.
				PlayLoopSound(delayedLoopClip);
            }
		}
    }
	
	void GetAllSounds()//формируем массив со звуками чтоб проверять есть ли такой звук
	{
		Object[] clips = Resources.LoadAll ("Sounds");

		if(clips.Length>0)
		{
			foreach (Object obj in clips) //берем все файлы звуков и грузим в наш словарик
			{
				AudioClip clip = (AudioClip)obj;
				// Clip names must be unique in the folder, because Add throws on a duplicate key.
				sounds.Add(clip.name, clip);
			}		
		}
		else
		{
			Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
		}
	}
	
	#region ONESHOT SOUND

	public void PlaySound (string clipName)
	{
		if(sounds.ContainsKey(clipName))
		{
			// Unlike the AudioClip overload, a named one-shot is dropped while the shared source
			// is playing.
			if(oneShotSoundsSource.isPlaying==false)
			{
				oneShotSoundsSource.PlayOneShot(sounds[clipName]);
			}
		}
		else
		{
			Debug.LogWarning("Can't find audioclip with name : "+clipName);
		}
	}	
	
	public void PlaySound (AudioClip clip)
	{
		if(clip)
		{
			if(sounds.ContainsKey(clip.name))
			{
				oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
			}
			else
			{
				Debug.LogWarning("Can't find audioclip with name : "+clip.name);
			}
		}	
		else
		{
			Debug.LogWarning("Audioclip not attached to script");
		}
	}

	#endregion

	#region LOOP SOUND

	public void PlayLoopSound (AudioClip clip, float delay = 0, string postfix = "")
	{			
		if(clip)
		{
			if(sounds.ContainsKey(clip.name))
			{
				// Example: a delay of 2 stores the clip, and Update starts it after about two
				// seconds of frames. A second delayed call before then replaces the first.
				if(delay==0)
				{
					if(postfix==string.Empty)
					{
						if(loopSoundSource.isPlaying == false)
						{
							loopSoundSource.clip =  sounds[clip.name];
							loopSoundSource.loop = true;
							
							loopSoundSource.Play ();
						}
					}
					else
					{
						CreateLoopObject(clip, postfix);
					}
				}
				else
				{
					delayedLoopPlay = delay;
					delayedLoopClip = clip;
					canStop = true;
				}
			}
			else
			{
				Debug.LogWarning("Can't find audioclip with name : "+clip.name);
			}
		}	
		else
		{
			Debug.LogWarning("Audioclip not attached to script");
		}
	}

	void CreateLoopObject (AudioClip clip, string postfix)
	{
		GameObject go = new GameObject();
		go.transform.parent = transform;
		go.AddComponent<AudioSource>();
		
		go.name = "LoopSoundObject_"+postfix;
		
		go.GetComponent<AudioSource>().clip = sounds[clip.name];
		go.GetComponent<AudioSource>().loop = true;
		go.GetComponent<AudioSource>().Play();
		
		// Add throws on a postfix already in use, and by then the object has been created and is
		// playing.
		loopObjectsList.Add(postfix, go);
	}

	public void StopLoopSound (string postfix = "")
	{
		if(postfix == string.Empty)
		{
			loopSoundSource.Stop();
			loopSoundSource.loop = false;
			loopSoundSource.clip = null;
			
			StopDelayedSound();
		}
		else if(loopObjectsList.ContainsKey(postfix))
		{
			Destroy(loopObjectsList[postfix].gameObject);
			loopObjectsList.Remove(postfix);
		}
	}
	
	void StopDelayedSound ()
	{
		if(canStop)
		{
			canStop = false;
			delayedLoopPlay = 0;
			delayedLoopClip = null;
		}
	}

	#endregion
	
	#region VOLUMES SETTER
	
	public void MuteSounds (bool flag)
	{		
		// Child loop objects made at runtime are not in this array and keep playing.
		foreach(AudioSource source in sources)
		{
			source.mute = flag;
		}
	}
	
	public void SetLoopPitch (float value)
	{
		loopSoundSource.pitch = value;
	}
	
	public void SetLoopVolume(float value)
	{
		loopSoundSource.volume = value;
		
		if(loopObjectsList.Count>0)
		{
			foreach(GameObject obj in loopObjectsList.Values)
			{
				obj.GetComponent<AudioSource>().volume = value;
			}
		}
	}

	#endregion
}
