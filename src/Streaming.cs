/*
 * Streams an Ogg Vorbis clip from url. It waits until the clip is ready or roughly ten seconds
 * have passed since the component started, then assigns the clip to the attached AudioSource as a
 * looping clip and plays it if it is ready.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class Streaming : MonoBehaviour
{
	public WWW www;
	public float timecount;
	public float starttime;
	public float finaltime;
	public int sec;
	public bool flagPrecharged;
	public string url = "http://radio.108.pl:8006/ambient.ogg";

	void Start ()
	{
		StartCoroutine (Play ());
	}

	void Update ()
	{
		timecount += Time.deltaTime;
	}

	public IEnumerator Play ()
	{
		Debug.Log ("Play start");

		WWW _download = new WWW (url);

		// timecount is advanced by Update from the moment the component starts, so the ten-second
		// limit counts from startup, not from the request.
		while (!_download.audioClip.isReadyToPlay && timecount < 10f) {
			yield return null;
		}

		// Asks for a 2D, streamed clip of Ogg Vorbis type from the download.
		AudioClip _bkgrdMusic = _download.GetAudioClip (false, true, AudioType.OGGVORBIS);

		if (_bkgrdMusic == null) {
			Debug.Log ("Bad!");
		} else {
			_bkgrdMusic.name = "downloadMusic";
			Debug.Log ("Good!");
			audio.clip = _bkgrdMusic;
			audio.enabled = true;
			audio.loop = true;

			print (_bkgrdMusic.isReadyToPlay.ToString ());

			if (_bkgrdMusic.isReadyToPlay) {
				audio.Play ();
			}
		}

		Debug.Log ("Play end");
	}
}
