/*
 * Plays music and sound effects from Resources paths. Music uses one AudioSource that Awake adds
 * to this object, so Awake must run before PlayBackAudio or SetBackMusic. The static instance
 * points at the most recently awakened manager. Each effect plays on the target object's own
 * AudioSource, which is added if it is missing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音频管理：背景音乐放在自己身上，音效放在目标物体的AudioSource上
/// </summary>
public class AudioManger : MonoBehaviour
{
	public static AudioManger instance;
	public static bool BackMusic = true;
	public static bool GeneSound = true;
	public static bool playerInfoOpen;
	public static bool showRectCircelPrefab;

	private AudioSource backSource;
	private List<AudioSource> geneSources = new List<AudioSource>();

	void Awake()
	{
		instance = this;
		backSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayBackAudio(string path, bool loop, float volume)
	{
		backSource.clip = Resources.Load(path) as AudioClip;
		backSource.loop = loop;
		backSource.volume = volume;
		// Stores the clip even while music is off, so a later SetBackMusic(true) starts it.
		SetBackMusic(BackMusic);
	}

	/// <summary>
	/// replay为false时，目标正在放的同一音效不重新开始
	/// </summary>
	public void PlayGeneAudio(GameObject target, string path, bool loop = false, bool replay = false, float volume = 1f)
	{
		if (!GeneSound || target == null) {
			return;
		}
		AudioSource source = target.GetComponent<AudioSource>();
		if (source == null) {
			source = target.AddComponent<AudioSource>();
			// Only sources created here are listed. A source the target already had is not stopped
			// by SetGeneSound(false).
			geneSources.Add(source);
		}
		if (!replay && source.isPlaying && source.clip != null && source.clip.name == path) {
			return;
		}
		source.clip = Resources.Load(path) as AudioClip;
		source.loop = loop;
		source.volume = volume;
		source.Play();
	}

	public void StopGeneAudio(GameObject target)
	{
		AudioSource source = target.GetComponent<AudioSource>();
		if (source != null) {
			source.Stop();
		}
	}

	public void SetBackMusic(bool on)
	{
		if (on) {
			backSource.Play();
		} else {
			backSource.Stop();
		}
	}

	/// <summary>
	/// 关闭音效时停止所有正在放的音效
	/// </summary>
	public void SetGeneSound(bool on)
	{
		if (on) {
			// Turning sound on only returns. It does not change GeneSound and does not replay
			// anything.
			return;
		}
		foreach (AudioSource source in geneSources) {
			if (source != null) {
				source.Stop();
			}
		}
	}
}
