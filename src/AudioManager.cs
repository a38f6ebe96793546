/*
 * Keeps one mute setting, saved in PlayerPrefs as 1 for muted and 0 for unmuted, and applies it to
 * every registered AudioSource. Awake loads the saved value, sources added later take the current
 * value, and setting Mute saves the value and pushes it to all sources.
 */
using UnityEngine;
using System.Collections.Generic;
public class AudioManager : MonoBehaviour
{
	private const string GameAudioTxt = "GameAudio";

	private List<AudioSource> audioSoures = new List<AudioSource>();

	private bool _mute = false;

	public bool Mute {
		get {return _mute;}
		set {
			_mute = value;
			PlayerPrefs.SetInt(GameAudioTxt, _mute ? 1 : 0);
			SetAllAudioSourceMute(_mute);
		}
	}

	void Awake() {
		// -1 means nothing is saved yet and is treated like 0 (unmuted); any other stored number
		// mutes.
		int enableAudio = PlayerPrefs.GetInt(GameAudioTxt, -1);
		if (enableAudio == -1 || enableAudio == 0) {
			_mute = false;
			SetAllAudioSourceMute(false);
		}
		else {
			_mute = true;
			SetAllAudioSourceMute(true);
		}
	}

	/// <summary>
	/// Adds the audio source.
	/// </summary>
	/// <param name="adSource">Ad source.</param>
	public void AddAudioSource(AudioSource adSource)
	{
		if (adSource == null) {
			return;
		}

		if (!audioSoures.Contains(adSource)){
			audioSoures.Add(adSource);
			adSource.mute = _mute;
		}
	}

	public void RemoveAudioSource(AudioSource adSource)
	{
		if (adSource == null) {
			return;
		}

		if (audioSoures.Contains(adSource)){
			audioSoures.Remove(adSource);
		}
	}

	/// <summary>
	/// Destroyed sources compare equal to null in Unity, so they are collected first and removed
	/// after the loop, because removing them inside the foreach would break the enumeration.
	/// </summary>
	private void SetAllAudioSourceMute(bool isMute) {
		List<AudioSource> removedSource = new List<AudioSource>();
		foreach(AudioSource source in audioSoures) {
			if (source == null) {
				removedSource.Add(source);
			} else {
				source.mute = isMute;
			}
		}

		for(int i = 0; i < removedSource.Count; i++) {
			audioSoures.Remove(removedSource[i]);
		}
		removedSource.Clear();
	}
}
