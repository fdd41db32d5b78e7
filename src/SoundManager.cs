using UnityEngine;

/// <summary>
/// Plays the numbered sound effects and the music through two AudioSources of its own.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	/// <summary>
	/// Sound effect n is entry n; a number without a clip plays nothing.
	/// </summary>
	public AudioClip[] _seClips = new AudioClip[0];

	AudioSource _seSource;
	AudioSource _bgmSource;

	void Awake()
	{
		Instance = this;
		_seSource = gameObject.AddComponent<AudioSource>();
		_bgmSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlaySE(int number)
	{
		if (number >= 0 && number < _seClips.Length && _seClips[number] != null)
		{
			_seSource.PlayOneShot(_seClips[number]);
		}
	}

	public void StopSE()
	{
		_seSource.Stop();
	}

	/// <summary>
	/// -1 plays the current music again.
	/// </summary>
	public void PlayBGM(int number)
	{
		_bgmSource.Play();
	}

	public void StopBGM()
	{
		_bgmSource.Stop();
	}
}
