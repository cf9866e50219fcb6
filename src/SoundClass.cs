using UnityEngine;

/// <summary>
/// The level's sounds, played on its AudioSource. The statics reach the scene's instance through
/// INSTANCE.
/// </summary>
public class SoundClass : MonoBehaviour
{
	public AudioClip starClip;
	public AudioClip clickClip;
	public AudioClip newRecClip;
	public AudioClip gearClip;
	
	private AudioSource source;
	
	private static SoundClass INSTANCE;
	
	void Start()
	{
		INSTANCE = this;
		source = GetComponent<AudioSource>();
	}
	
	/// <summary>
	/// The star sound at pitch 1 + offset.
	/// </summary>
	public static void PlayStar(float offset)
	{
		Play(INSTANCE.starClip, 1 + offset);
	}
	
	public static void PlayClick()
	{
		Play(INSTANCE.clickClip, 1);
	}
	
	public static void PlayNewRec()
	{
		Play(INSTANCE.newRecClip, 1);
	}
	
	public static void PlayGear()
	{
		Play(INSTANCE.gearClip, 1);
	}
	
	private static void Play(AudioClip clip, float pitch)
	{
		INSTANCE.source.pitch = pitch;
		INSTANCE.source.PlayOneShot(clip);
	}
}
