/*
 * Stores itself in a static field on Awake, so other scripts can play one of three assigned clips
 * once at this object's position.
 */
using UnityEngine;

public class SoundEffectsHelper : MonoBehaviour {

	public static SoundEffectsHelper Instance;

	public AudioClip shootSound;
	public AudioClip hitSound;
	public AudioClip hit2Sound;

	void Awake () {
		Instance = this;
	}

	public void MakeShootSound(){
		MakeSound(shootSound);
	}

	public void MakeHit(){
		MakeSound(hitSound);
	}

	public void MakeHit2(){
		MakeSound(hit2Sound);
	}

	private void MakeSound(AudioClip originalClip){
		AudioSource.PlayClipAtPoint(originalClip, transform.position);
	}
}
