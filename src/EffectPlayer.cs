/*
 * Plays a SoundManager clip after a delay. Play, or enabling with playOnEnable set, starts a
 * coroutine that waits out the delay and then plays unless Cancel was set meanwhile. PlayNow plays
 * immediately, and disabling drops any pending playback.
 */
using UnityEngine;
using System.Collections;

public class EffectPlayer : MonoBehaviour {
	public SoundManager.eSoundIndex playClip;	// The sound to play.
	public float delay;						// Delay in seconds.
	[Range(0.0f, 1.0f)]
	public float pitch;
	public bool playOnEnable = false;
	public bool Cancel{ get; set; }	// 이펙트 취소

	void OnEnable(){
		if(playOnEnable){
			StartCoroutine(PlaySound());
		}
	}
	
	void OnDisable(){
		StopAllCoroutines();
	}
	
	public void Play(){
		StopAllCoroutines();
		StartCoroutine(PlaySound());
	}

	public void PlayNow(){		
		StopAllCoroutines();		
		SoundManager.Instance().PlaySndOne(playClip, 1f);
	}

	IEnumerator PlaySound(){
		float dtime = delay;
		// Cancel is reset when the wait starts, so setting it before Play has no effect.
		Cancel = false;
		// The do-while always waits at least one frame, even with a delay of 0.
		do {
			yield return null;
			dtime -= Time.deltaTime;
		} while(dtime > 0.0f);
		if(!Cancel)
			SoundManager.Instance().PlaySndOne(playClip, 1f);
	}
}
