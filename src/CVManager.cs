/*
 * Plays the character's voice lines. The constructor instantiates every clip into groups of
 * AudioSources, and each public trigger picks a line from its group under its own cooldown and,
 * for some, a random chance. All playback goes through PlayVoice, which lets one line run at a
 * time. ugg holds the seconds left of the current clip, and only ugj() counts it down. ugh and ugi
 * remember the last line, so a repeated pick within 15 s is rerolled. When CV is muted at
 * construction nothing is created, and the methods that check ufg return without touching the
 * lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
	public class CVManager
	{
		public CVManager(int role)
		{
			// ufg is read only here. When it is true the lists stay null, and only the checks on
			// ufg keep the other methods away from them.
			this.ufg = AudioGeneralLogicV2.IsCvMute();
			bool flag = this.ufg;
			if (!flag)
			{
				// Each group is instantiated from its AudioData name list and appended to ugd in a
				// fixed order, with sizes 4, 3, 1, 3, 3, 3, 4, 1, 1, 2, 1, 1. ugm, ugn and ugr
				// walk ugd, so a group left out of it would not be stopped or paused.
				this.ugd = new List<List<AudioSource>>();
				this.ufh = new List<AudioSource>();
				for (int i = 0; i < 4; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhh[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufh.Add(audioSource);
				}
				// Each cooldown stamp starts a set span back. ufi starts 1 s back and ugo needs
				// more than 1.5 s, so ugo's first line can play 0.5 s after construction. ufk
				// starts exactly 1.5 s back, so ugp is open as soon as time moves on.
				this.ufi = Time.time - 1f;
				this.ugd.Add(this.ufh);
				this.ufj = new List<AudioSource>();
				for (int i = 0; i < 3; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhj[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufj.Add(audioSource);
				}
				this.ufk = Time.time - 1.5f;
				this.ugd.Add(this.ufj);
				this.ufl = new List<AudioSource>();
				for (int i = 0; i < 1; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhl[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufl.Add(audioSource);
				}
				this.ugd.Add(this.ufl);
				this.ufm = new List<AudioSource>();
				for (int i = 0; i < 3; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhn[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufm.Add(audioSource);
				}
				this.ugd.Add(this.ufm);
				this.ufn = new List<AudioSource>();
				for (int i = 0; i < 3; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhb[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufn.Add(audioSource);
				}
				this.ufo = Time.time - 2f;
				this.ugd.Add(this.ufn);
				this.ufp = new List<AudioSource>();
				for (int i = 0; i < 3; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhd[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufp.Add(audioSource);
				}
				this.ufq = Time.time - 3f;
				this.ugd.Add(this.ufp);
				this.ufr = new List<AudioSource>();
				for (int i = 0; i < 4; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhf[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufr.Add(audioSource);
				}
				this.ufs = Time.time - 2f;
				this.ugd.Add(this.ufr);
				this.uft = new List<AudioSource>();
				for (int i = 0; i < 1; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhp[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.uft.Add(audioSource);
				}
				this.ufu = Time.time - 5f;
				this.ugd.Add(this.uft);
				this.ufv = new List<AudioSource>();
				for (int i = 0; i < 1; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhr[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufv.Add(audioSource);
				}
				this.ufw = Time.time - 5f;
				this.ugd.Add(this.ufv);
				this.ufx = new List<AudioSource>();
				for (int i = 0; i < 2; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bht[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufx.Add(audioSource);
				}
				this.ufy = Time.time - 20f;
				this.ugd.Add(this.ufx);
				this.ufz = new List<AudioSource>();
				for (int i = 0; i < 1; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhv[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ufz.Add(audioSource);
				}
				this.uga = Time.time - 5f;
				this.ugd.Add(this.ufz);
				this.ugb = new List<AudioSource>();
				for (int i = 0; i < 1; i++)
				{
					AudioSource audioSource = (Object.Instantiate(AssetBundleManager.abl().apbh(AudioData.bhx[i])) as GameObject).GetComponent<AudioSource>();
					audioSource.loop = false;
					this.ugb.Add(audioSource);
				}
				this.ugc = Time.time - 5f;
				this.ugd.Add(this.ugb);
				this.uge = new List<AudioSource>();
				for (int i = 0; i < 4; i++)
				{
					// role is 1-based. Unity names an instantiated copy with (Clone) appended, so
					// each of the role's four names is matched against every source already in
					// ugd. uge gets one entry per match, in name order.
					string cloneName = AudioData.bhz[role - 1][i] + "(Clone)";
					foreach (List<AudioSource> group in this.ugd)
					{
						bool flag2 = group != null;
						if (flag2)
						{
							foreach (AudioSource source in group)
							{
								bool flag3 = cloneName == source.name;
								if (flag3)
								{
									this.uge.Add(source);
								}
							}
						}
					}
				}
				this.ugf = false;
				this.ugg = 0f;
				// Puts the last-line time 15.1 s back, so the 15 s repeat check in PlayVoice
				// cannot fire on the first line.
				this.ugi = Time.time - 15f - 0.1f;
				this.ugh = null;
			}
		}

		public void ugj()
		{
			// This is the only place ugg is lowered, so it must run every frame before PlayVoice
			// accepts another line.
			this.ugg -= Time.deltaTime;
		}

		public void ugk()
		{
			this.ugm();
			// ugm has set ugg to -1, so this plays unless muted. int Random.Range excludes its
			// maximum, so Range(0, 1) is always 0, the single source in ufl.
			int index = UnityEngine.Random.Range(0, 1);
			bool played = this.PlayVoice(this.ufl, index);
		}

		public void ugl()
		{
			this.ugm();
			// Same as ugk, but picks one of ufm's three sources.
			int index = UnityEngine.Random.Range(0, 3);
			bool played = this.PlayVoice(this.ufm, index);
		}

		public void ugm()
		{
			bool flag = this.ufg;
			if (!flag)
			{
				for (int i = 0; i < this.ugd.Count; i++)
				{
					for (int j = 0; j < this.ugd[i].Count; j++)
					{
						bool isPlaying = this.ugd[i][j].isPlaying;
						if (isPlaying)
						{
							this.ugd[i][j].Stop();
						}
					}
				}
				// Clears the repeat memory and sets ugg to -1, so the next PlayVoice call is
				// accepted at once.
				this.ugi = Time.time - 15f - 0.1f;
				this.ugh = null;
				this.ugg = -1f;
			}
		}

		public void ugn()
		{
			bool flag = this.ufg;
			if (!flag)
			{
				for (int i = 0; i < this.ugd.Count; i++)
				{
					for (int j = 0; j < this.ugd[i].Count; j++)
					{
						bool isPlaying = this.ugd[i][j].isPlaying;
						if (isPlaying)
						{
							this.ugd[i][j].Pause();
						}
					}
				}
				// Only sources playing now are paused; ugr later resumes those left partway
				// through a clip.
				this.ugf = true;
			}
		}

		public void ugo()
		{
			bool flag = Time.time - this.ufi <= 1f;
			if (!flag)
			{
				// A line plays only when more than 1.5 s have passed since ufi was last set.
				bool flag2 = Time.time - this.ufi <= 1.5f;
				if (!flag2)
				{
					int index = UnityEngine.Random.Range(0, 4);
					// ugo passes itself as retry. A pick that repeats the last line within 15 s
					// calls ugo again with a fresh random index, until a different index comes up.
					bool played = this.PlayVoice(this.ufh, index, new CVManager.OnPlaySound(this.ugo));
					if (played)
					{
						this.ufi = Time.time;
					}
				}
			}
		}

		public void ugp()
		{
			bool flag = Time.time - this.ufk <= 1.5f;
			if (!flag)
			{
				// Also held back for 1 s after ugo last played.
				bool flag2 = Time.time - this.ufi <= 1f;
				if (!flag2)
				{
					int index = UnityEngine.Random.Range(0, 3);
					bool played = this.PlayVoice(this.ufj, index, new CVManager.OnPlaySound(this.ugp));
					if (played)
					{
						this.ufk = Time.time;
					}
				}
			}
		}

		public void ugq()
		{
			int index = UnityEngine.Random.Range(0, 4);
			// No cooldown and no reroll; when muted, PlayVoice returns before uge is indexed.
			this.PlayVoice(this.uge, index);
		}

		public void ugr()
		{
			bool flag = this.ufg;
			if (!flag)
			{
				for (int i = 0; i < this.ugd.Count; i++)
				{
					for (int j = 0; j < this.ugd[i].Count; j++)
					{
						// Resumes only sources whose playback position is not 0.
						bool flag2 = this.ugd[i][j].time != 0f;
						if (flag2)
						{
							this.ugd[i][j].UnPause();
						}
					}
				}
				this.ugf = false;
			}
		}

		/// <summary>
		/// Gate for every line. When muted it returns false, and while ugg &gt; 0 it returns false
		/// and nothing plays. Otherwise a retry is given, the pick is the source played last, that
		/// was under 15 s ago and the group has more than one source, then retry runs instead of
		/// playing. Else the source plays, ugg takes its clip length and ugh and ugi record it.
		/// Both branches return true, so callers stamp their cooldown even after a retry.
		/// </summary>
		private bool PlayVoice(List<AudioSource> voices, int index, CVManager.OnPlaySound retry)
		{
			bool flag = this.ufg;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = this.ugg <= 0f;
				if (flag2)
				{
					// A one-source group never rerolls, since voices.Count must exceed 1.
					bool repeated = retry != null && this.ugh == voices[index] && Time.time - this.ugi < 15f && voices.Count > 1;
					if (repeated)
					{
						retry();
					}
					else
					{
						voices[index].Play();
						this.ugg = voices[index].clip.length;
						this.ugi = Time.time;
						this.ugh = voices[index];
					}
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		private bool PlayVoice(List<AudioSource> voices, int index)
		{
			return this.PlayVoice(voices, index, null);
		}

		public bool appz()
		{
			return this.ugf;
		}

		public void ugs()
		{
			// Random.value < 0.4 lets about 40% of calls through, then the 2 s cooldown on ufo
			// applies.
			bool flag = UnityEngine.Random.value >= 0.4f;
			if (!flag)
			{
				bool flag2 = Time.time - this.ufo <= 2f;
				if (!flag2)
				{
					int index = UnityEngine.Random.Range(0, 3);
					bool played = this.PlayVoice(this.ufn, index, new CVManager.OnPlaySound(this.ugs));
					if (played)
					{
						this.ufo = Time.time;
					}
				}
			}
		}

		public void ugt()
		{
			// About 70% of calls pass, then the 3 s cooldown on ufq applies.
			bool flag = UnityEngine.Random.value >= 0.7f;
			if (!flag)
			{
				bool flag2 = Time.time - this.ufq <= 3f;
				if (!flag2)
				{
					int index = UnityEngine.Random.Range(0, 3);
					bool played = this.PlayVoice(this.ufp, index, new CVManager.OnPlaySound(this.ugt));
					if (played)
					{
						this.ufq = Time.time;
					}
				}
			}
		}

		public void ugj(int combo)
		{
			// Only combo counts 3, 6, 10 and 15 speak, playing ufr entries 0, 1, 2 and 3; other
			// counts do nothing. All four share the 2 s cooldown ufs.
			bool flag = Time.time - this.ufs <= 2f;
			if (!flag)
			{
				int count = combo;
				if (count != 3)
				{
					if (count != 6)
					{
						if (count != 10)
						{
							if (count == 15)
							{
								bool flag2 = this.PlayVoice(this.ufr, 3);
								if (flag2)
								{
									this.ufs = Time.time;
								}
							}
						}
						else
						{
							bool flag3 = this.PlayVoice(this.ufr, 2);
							if (flag3)
							{
								this.ufs = Time.time;
							}
						}
					}
					else
					{
						bool flag4 = this.PlayVoice(this.ufr, 1);
						if (flag4)
						{
							this.ufs = Time.time;
						}
					}
				}
				else
				{
					bool flag5 = this.PlayVoice(this.ufr, 0);
					if (flag5)
					{
						this.ufs = Time.time;
					}
				}
			}
		}

		public void ugu()
		{
			// 5 s cooldown on ufu, with no chance roll and no reroll.
			bool flag = Time.time - this.ufu <= 5f;
			if (!flag)
			{
				bool flag2 = this.PlayVoice(this.uft, 0);
				if (flag2)
				{
					this.ufu = Time.time;
				}
			}
		}

		public void ugv()
		{
			// 5 s cooldown on ufw, with no chance roll and no reroll.
			bool flag = Time.time - this.ufw <= 5f;
			if (!flag)
			{
				bool flag2 = this.PlayVoice(this.ufv, 0);
				if (flag2)
				{
					this.ufw = Time.time;
				}
			}
		}

		public void ugj(bool first)
		{
			// 20 s cooldown; first selects ufx[0], otherwise ufx[1].
			bool flag = Time.time - this.ufy <= 20f;
			if (!flag)
			{
				int index = 0;
				bool flag2 = !first;
				if (flag2)
				{
					index = 1;
				}
				bool flag3 = this.PlayVoice(this.ufx, index);
				if (flag3)
				{
					this.ufy = Time.time;
				}
			}
		}

		public void ugw()
		{
			// About 30% of calls pass, then the 5 s cooldown on uga applies.
			bool flag = UnityEngine.Random.value >= 0.3f;
			if (!flag)
			{
				bool flag2 = Time.time - this.uga <= 5f;
				if (!flag2)
				{
					bool flag3 = this.PlayVoice(this.ufz, 0);
					if (flag3)
					{
						this.uga = Time.time;
					}
				}
			}
		}

		public void ugx()
		{
			// About 30% of calls pass, then the 5 s cooldown on ugc applies.
			bool flag = UnityEngine.Random.value >= 0.3f;
			if (!flag)
			{
				bool flag2 = Time.time - this.ugc <= 5f;
				if (!flag2)
				{
					bool flag3 = this.PlayVoice(this.ugb, 0);
					if (flag3)
					{
						this.ugc = Time.time;
					}
				}
			}
		}

		/// <summary>
		/// Same 15 s value as the repeat window that PlayVoice and ugi use as literals.
		/// </summary>
		protected const float uff = 15f;

		protected bool ufg = false;

		protected List<AudioSource> ufh = null;

		protected float ufi = 0f;

		protected List<AudioSource> ufj = null;

		protected float ufk = 0f;

		protected List<AudioSource> ufl = null;

		protected List<AudioSource> ufm = null;

		protected List<AudioSource> ufn = null;

		protected float ufo = 0f;

		protected List<AudioSource> ufp = null;

		protected float ufq = 0f;

		protected List<AudioSource> ufr = null;

		protected float ufs = 0f;

		protected List<AudioSource> uft = null;

		protected float ufu = 0f;

		protected List<AudioSource> ufv = null;

		protected float ufw = 0f;

		protected List<AudioSource> ufx = null;

		protected float ufy = 0f;

		protected List<AudioSource> ufz = null;

		protected float uga = 0f;

		protected List<AudioSource> ugb = null;

		protected float ugc = 0f;

		/// <summary>
		/// All twelve groups, in construction order; used to stop, pause and resume every source
		/// and to find uge's role lines.
		/// </summary>
		protected List<List<AudioSource>> ugd = null;

		protected List<AudioSource> uge = null;

		/// <summary>
		/// True between ugn and ugr; read through appz.
		/// </summary>
		protected bool ugf = false;

		/// <summary>
		/// Seconds left of the current line; PlayVoice refuses while it is above 0.
		/// </summary>
		protected float ugg = 0f;

		/// <summary>
		/// Last source played; with ugi, its time, it drives the 15 s repeat check.
		/// </summary>
		protected AudioSource ugh = null;

		protected float ugi = 0f;

		/// <summary>
		/// Signature of the retry callback that PlayVoice calls on a repeated pick.
		/// </summary>
		public delegate void OnPlaySound();
	}
}
