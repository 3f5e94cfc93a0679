/*
 * Plays a short run of ground-hit clips on the first collision, if sound is enabled here and in
 * MasterScript. The number of clips rises with masterSc.totalDice. Awake finds both scripts on
 * MasterObject before any collision is handled.
 */
using System;

[Serializable]
public class groundSoundScript : UnityEngine.MonoBehaviour
{
	public bool SoundON;
	public bool OneSound;
	public UnityEngine.AudioClip[] sound;
	public MasterScript masterSc;
	public miniGameScript miniGameSc;

	public groundSoundScript()
	{
		SoundON = true;
		OneSound = true;
		sound = new UnityEngine.AudioClip[3];
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter()
	{
		object cnt = null;
		// Totals of 30 and above give three clips, 20 to 29 give two, 1 to 19 give one; a total of
		// 25 gives two.
		if (30 <= masterSc.totalDice)
		{
			cnt = 3;
		}
		if (20 <= masterSc.totalDice && masterSc.totalDice < 30)
		{
			cnt = 2;
		}
		if (1 <= masterSc.totalDice && masterSc.totalDice < 20)
		{
			cnt = 1;
		}
		if (SoundON && OneSound && masterSc.soundSW)
		{
			StartCoroutine_Auto(soundPlay(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cnt)));
			// Clearing OneSound means later collisions play nothing.
			OneSound = false;
		}
	}

	public virtual System.Collections.IEnumerator soundPlay(int count)
	{
		int i = 0;
		// count must not exceed the length of sound, or indexing fails; each clip replaces the last
		// after 0.1 seconds.
		while (i < count)
		{
			audio.clip = sound[i];
			audio.Play();
			yield return new UnityEngine.WaitForSeconds(0.1f);
			i++;
		}
	}

	public virtual void Awake()
	{
		masterSc = (UnityEngine.GameObject.Find("MasterObject").GetComponent(typeof(MasterScript)) as MasterScript);
		miniGameSc = (UnityEngine.GameObject.Find("MasterObject").GetComponent(typeof(miniGameScript)) as miniGameScript);
	}

}
