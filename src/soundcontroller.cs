/*
 * Plays game sounds through the single AudioSource on this object. Each method swaps the clip and
 * restarts playback, so a new sound cuts off whatever was playing.
 */
using UnityEngine;

public class soundcontroller : MonoBehaviour {
	public AudioClip menumiddle;
	public AudioClip levelcompletesound;
	public AudioClip levelfailsound;
	public AudioClip bowpullsound;
	public AudioClip bowreleasesound;
	public AudioClip arrowhitsound;
	public AudioClip bottleblastsound;
	public AudioClip potblast;
	/// <summary>
	/// Static, so it is shared by every instance and survives scene loads. bowpull plays only while
	/// it is true and then clears it, and bowreleasee sets it again, so repeated pulls before a
	/// release play once.
	/// </summary>
	public static bool bowBool = true;
	
	public void levelcompletesoundd()
	{
		audio.clip = levelcompletesound;
		audio.Play ();
	}
	public void levelfailsoundd()
	{
		audio.clip = levelfailsound;
		audio.Play ();
	}
	public void bowpull()
	{
		if(bowBool)
		{	
			bowBool = false;
			audio.clip = bowpullsound;
			audio.Play ();
		}
	}
	public void bowreleasee()
	{
		audio.clip = bowreleasesound;
		audio.Play ();
		bowBool = true;
	}
	
	public void playArrowHitSound()
	{
		audio.clip = arrowhitsound;
		audio.Play();
	}
	
	public void playBottleBlastSound()
	{
		audio.clip = bottleblastsound;
		audio.Play();
	}
	
	public void playPotBlastSound()
	{
		audio.clip = potblast;
		audio.Play();
	}
	
}
