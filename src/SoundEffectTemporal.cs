using UnityEngine;

/// <summary>
/// Sound object left behind by an explosion: plays AudioSoundEffect once, then removes itself
/// after TimeDestroy seconds.
/// </summary>
public class SoundEffectTemporal : MonoBehaviour {
	
	public AudioClip AudioSoundEffect;
	public float TimeDestroy = 5f;
	
	// Bullet sets AudioSoundEffect just after Instantiate, so the clip is played in Start, not
	// in Awake.
	void Start () {
		audio.PlayOneShot(AudioSoundEffect);
		Destroy(gameObject, TimeDestroy);
	}
}
