/*
 * Owns all audio playback. Awake adds ten sound-effect AudioSources and one looping BGM source to
 * this object, then starts bgm[0], so Res must already be available. Sound effects rotate through
 * the ten channels. A volume change reaches BGM immediately but only affects effects that start
 * playing afterward.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{

	int nowSeChannal = 0;
	int SeChannalCount = 10;

	int BgmChannalCount = 1;

	bool isBgmMute = false;

	List<AudioSource> goSources;

	AudioSource[] SeChannals;

	AudioSource[] BgmChannals;

	float volumeSe = 1;
	float volumeBgm = 0.5f;

	private void Awake()
	{
		SeChannals = new AudioSource[SeChannalCount];
		for (int i = 0; i < SeChannalCount; ++i)
		{
			SeChannals[i] = gameObject.AddComponent<AudioSource>();
		}
		BgmChannals = new AudioSource[BgmChannalCount];
		for (int i = 0; i < BgmChannalCount; ++i)
		{
			BgmChannals[i] = gameObject.AddComponent<AudioSource>();
			BgmChannals[i].loop = true;
		}

		playBgm(Res.Instance.bgm[0], 0);
	}

	public bool isBgm()
	{
		return !isBgmMute;
	}

	public void playSeButton(GameObject go)
	{
		Debug.Log("playSeButton");
		playSe(Res.Instance.se.seButton, go);
	}

	public void playSe(AudioClip clip, GameObject go)
	{
		// Round-robin: the eleventh sound reuses channel 0 and cuts off whatever it was playing.
		playSe(clip, nowSeChannal++);
		if (nowSeChannal >= SeChannalCount)
		{
			nowSeChannal = 0;
		}
	}
	public void playSe(AudioClip clip, int channal)
	{
		SeChannals[channal].clip = clip;
		// Volume is applied per play, which is why setSeVoice has no effect on sounds already
		// playing.
		SeChannals[channal].volume = volumeSe;
		SeChannals[channal].Play();
	}

	public void playBgm(AudioClip clip, int channal)
	{
		BgmChannals[channal].clip = clip;
		BgmChannals[channal].volume = volumeBgm;
		BgmChannals[channal].Play();
	}

	public void setSeVoice(float val)
	{
		volumeSe = val;
	}

	public void setBgmVoice(float val)
	{
		volumeBgm = val;
		foreach (var bgm in BgmChannals)
		{
			bgm.volume = volumeBgm;
		}

	}

	public void closeBgm()
	{
		foreach (var bgm in BgmChannals)
		{
			bgm.mute = true;
			// isBgmMute drives isBgm, which reports true while BGM is unmuted.
			isBgmMute = true;
		}
	}

	public void openBgm()
	{
		foreach (var bgm in BgmChannals)
		{
			bgm.mute = false;
			isBgmMute = false;
		}
	}
}
