/*
 * Plays game audio on three channels: looping background music (BGM), a looping background sound
 * (BGS), and one-shot sound effects (SE). The BGM and BGS channels each reuse one child
 * AudioSource created in Awake. Each SE gets its own child object, and Update destroys it once it
 * stops playing. Each channel's volume is read from PlayerPrefs the first time it is used and
 * saved again whenever it changes. Play calls load an AudioClip through ResourceManager into a
 * CoroutineParam inside a coroutine started by Common, so sound begins only after loading
 * finishes.
 */
using AlleFen;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// サウンドマネージャー
/// </summary>
public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Set on the first read or any effective write. After that, the getter stops reloading
	/// "SoundBGM" from PlayerPrefs.
	/// </summary>
	protected bool mLoadedBGM;

	/// <summary>
	/// BGM音量.
	/// </summary>
	public float bgmVolume {
		get {
			if (!mLoadedBGM) {
				mLoadedBGM = true;
				_bgmVolume = PlayerPrefs.GetFloat("SoundBGM", 1f);
			}
			return _bgmVolume;
		}
		set {
			// This compares against the field, not the getter. If the value was never read and is
			// set to the default 1 first, nothing happens and the flag stays false. With 0.3
			// stored, a later read then returns 0.3.
			if (_bgmVolume != value) {
				mLoadedBGM = true;
				_bgmVolume = value;

				// The source is null until Awake has run, so only the saved value changes before
				// then.
				if (audioSourceBGM != null)
					audioSourceBGM.volume = _bgmVolume;

				PlayerPrefs.SetFloat("SoundBGM", value);
			}
		}
	}
	protected float _bgmVolume = 1f;

	protected AudioSource audioSourceBGM;


	#region SE用

	protected bool mLoadedSE;

	/// <summary>
	/// SE音量.
	/// </summary>
	public float seVolume
	{
		get 
		{
			if (!mLoadedSE)
			{
				mLoadedSE = true;
				_seVolume = PlayerPrefs.GetFloat("Sound", 1f);
			}
			return _seVolume;
		}
		set {
			if (_seVolume != value) {
				mLoadedSE = true;
				_seVolume = value;
				// SE volume is also passed to NGUITools.soundVolume. Sources that are already
				// playing keep their old volume.
				NGUITools.soundVolume = _seVolume;
				PlayerPrefs.SetFloat("Sound", value);
			}
		}
	}
	protected float _seVolume = 1f;

	/// <summary>
	/// 再生中のSEリスト
	/// </summary>
	public QHList<AudioSource> sourceList = new QHList<AudioSource>();

	#endregion
	#region BGS用

	protected bool mLoadedBGS;

	/// <summary>
	/// BGS音量.
	/// </summary>
	public float bgsVolume {
		get {
			if (!mLoadedBGS) {
				mLoadedBGS = true;
				_bgsVolume = PlayerPrefs.GetFloat("SoundBGS", 1f);
			}
			return _bgsVolume;
		}
		set {
			if (_bgsVolume != value) {
				mLoadedBGS = true;
				_bgsVolume = value;

				if (audioSourceBGS != null)
					audioSourceBGS.volume = _bgsVolume;

				PlayerPrefs.SetFloat("SoundBGS", value);
			}
		}
	}
	protected float _bgsVolume = 1f;

	protected AudioSource audioSourceBGS;

	#endregion //BGS用

	public SoundManager()
	{
	}

	/// <summary>
	/// The only assignment happens inside the getter below.
	/// </summary>
	protected static SoundManager _instance = null;
	public static SoundManager instance{
		get{ 
			// If no manager exists, one is created on a new object. Unity runs Awake during
			// AddComponent, so the BGM and BGS sources exist before the instance is returned.
			if(_instance == null)
			{
				GameObject obj = new GameObject("SoundManager");
				_instance = obj.AddComponent<SoundManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// PlayBGM_impl and PlayBGS_impl use these two sources without a null check.
	/// </summary>
	void Awake()
	{
		GameObject obj = new GameObject("BGM");
		obj.transform.parent = transform;
		audioSourceBGM = obj.AddComponent<AudioSource>();

		GameObject bgs = new GameObject("BGS");
		bgs.transform.parent = transform;
		audioSourceBGS = bgs.AddComponent<AudioSource> ();
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		//1フレームに1度、不要になったソースを削除しておく
		sourceList.Remove(null);
		for (int i = 0; i < sourceList.Count; i++)
		{
			// Unity objects destroyed in an earlier frame compare equal to null, so they are
			// skipped here.
			if (sourceList[i] == null) continue;
			if (!sourceList[i].isPlaying)
			{
				// Only finished sources are removed. A source added by PlaySE_impl calls Play in
				// the same step, so it is not caught before it starts.
				Destroy(sourceList[i].gameObject);
			}
		}
	}

	/// <summary>
	/// BGM再生
	/// </summary>
	public Coroutine PlayBGM(string soundResource)
	{
		// Returns null instead of a Coroutine, so a caller can still yield on the result.
		if (string.IsNullOrEmpty(soundResource))
			return null;
		return Common.StartCoroutine(PlayBGM_impl(soundResource));
	}
	/// <summary>
	/// 現在のBGMを止める
	/// </summary>
	public void StopBGM()
	{
		if (audioSourceBGM != null)
			audioSourceBGM.Stop();
	}

	protected IEnumerator PlayBGM_impl(string soundResource)
	{
		if (string.IsNullOrEmpty(soundResource))
			yield break;

		CoroutineParam param = new CoroutineParam ();
		yield return ResourceManager.Instance.LoadResource(soundResource,param,false,typeof(AudioClip));
		// If the load fails, the current BGM keeps playing unchanged.
		if (param.param == null)
			yield break;

		audioSourceBGM.clip = param.param as AudioClip;
		audioSourceBGM.loop = true;
		// Reading the property here loads the saved volume if it has not been loaded yet.
		audioSourceBGM.volume = bgmVolume;
		audioSourceBGM.Play();
	}

	/// <summary>
	/// インスタンスなしにSE再生
	/// </summary>
	public static Coroutine StaticPlaySE(string soundResource)
	{
		// Using instance creates the manager on first use.
		return instance.PlaySE(soundResource);
	}
	/// <summary>
	/// インスタンスなしにBGM再生
	/// </summary>
	public static Coroutine StaticPlayBGM(string soundResource)
	{
		return instance.PlayBGM(soundResource);
	}
	/// <summary>
	/// インスタンスなしにBGS再生
	/// </summary>
	public static Coroutine StaticPlayBGS(string soundResource)
	{
		return instance.PlayBGS(soundResource);
	}

	#region SE系API

	/// <summary>
	/// SE再生
	/// </summary>
	public Coroutine PlaySE(string soundResource)
	{
		if (string.IsNullOrEmpty(soundResource))
			return null;
		// The 2D overload places the sound at the world origin.
		return PlaySE(soundResource,Vector3.zero);
	}
	/// <summary>
	/// SE再生
	/// </summary>
	public Coroutine PlaySE(string soundResource,Vector3 position)
	{
		if (string.IsNullOrEmpty(soundResource))
			return null;
		return Common.StartCoroutine(PlaySE_impl(soundResource,position));
	}
	/// <summary>
	/// SE再生
	/// </summary>
	protected IEnumerator PlaySE_impl(string soundResource,Vector3 position)
	{
		if (string.IsNullOrEmpty(soundResource))
			yield break;
		CoroutineParam param = new CoroutineParam ();
		yield return ResourceManager.Instance.LoadResource(soundResource,param,false,typeof(AudioClip));
		if (param.param == null)
			yield break;

		// The object is parented before its position is set, so the position is in world space.
		GameObject obj = new GameObject("SE_" + soundResource);
		obj.transform.parent = transform;
		obj.transform.position = position;
		AudioSource source = obj.AddComponent<AudioSource>();
		sourceList.Add(source);

		AudioClip clip = param.param as AudioClip;
		source.clip = clip;
		source.loop = false;
		source.volume = seVolume;
		// These distances only affect volume once spatialBlend is raised above 0, which this
		// method does not do.
		source.minDistance = 400;
		source.maxDistance = 700;
		// Stops pitch from shifting when the source or listener moves.
		source.dopplerLevel = 0;
		source.Play ();
	}

	/// <summary>
	/// Returns a configured but unplayed source through sourceParam instead of playing it.
	/// </summary>
	public Coroutine GetSE(string soundResource,CoroutineParam sourceParam)
	{
		return Common.StartCoroutine(GetSE_impl(soundResource,sourceParam));
	}
	protected IEnumerator GetSE_impl(string soundResource,CoroutineParam sourceParam)
	{
		// Cleared first so the caller sees null on every early exit.
		sourceParam.param = null;
		if (string.IsNullOrEmpty(soundResource))
			yield break;
		CoroutineParam param = new CoroutineParam ();
		yield return ResourceManager.Instance.LoadResource(soundResource,param,false,typeof(AudioClip));
		if (param.param == null)
			yield break;

		// This object is not parented and not added to sourceList, so Update never destroys it.
		// The caller must play it and clean it up.
		GameObject obj = new GameObject("SE_" + soundResource);
		AudioSource source = obj.AddComponent<AudioSource>();
		sourceParam.param = source;

		AudioClip clip = param.param as AudioClip;
		source.clip = clip;
		source.loop = false;
		source.volume = seVolume;
		source.minDistance = 400;
		source.maxDistance = 700;
		source.dopplerLevel = 0;
	}

	#endregion //SE系API

	#region BGS系

	public Coroutine PlayBGS(string soundResource)
	{
		if (string.IsNullOrEmpty(soundResource)) {
			return null;
		}
		return Common.StartCoroutine(PlayBGS_impl(soundResource));
	}

	public void StopBGS()
	{
		if (audioSourceBGS != null) {
			audioSourceBGS.Stop();
			// Unlike StopBGM, this also clears the clip, so resuming BGS needs a new PlayBGS call.
			audioSourceBGS.clip = null;
		}
	}

	protected IEnumerator PlayBGS_impl(string soundResource)
	{
		if (string.IsNullOrEmpty(soundResource))
			yield break;
		CoroutineParam param = new CoroutineParam ();
		yield return ResourceManager.Instance.LoadResource(soundResource,param,false,typeof(AudioClip));
		if (param.param == null)
			yield break;
		
		audioSourceBGS.clip = param.param as AudioClip;
		audioSourceBGS.loop = true;
		// Reading bgsVolume loads "SoundBGS" on first use, just as the BGM path does.
		audioSourceBGS.volume = bgsVolume;
		audioSourceBGS.Play();
	}

	#endregion //BGS系
}
