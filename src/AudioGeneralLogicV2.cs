/*
 * Stores audio and graphics settings as integers in the LanraRaGameDataV2 key store: on/off flags
 * as 1 or 0, CV mute as 1 (muted) or 2 (not muted), and one CV index for each avatar type 1 to 3.
 * Init writes defaults for missing keys, brings out-of-range CV indexes back to defaults, saves,
 * calls AudioData.bic() and applies the quality level. Each setter writes its key and saves; the
 * graphics setter also reapplies quality, and SetCvIndex reloads audio only when the index
 * changes. The short members at the end route other names to these getters and setters.
 */
using UnityEngine;

namespace QuavaVan
{
	public class AudioGeneralLogicV2
	{
		/// <summary>
		/// Equal to the literal 5 in ResetSettings, which covers the first five entries of
		/// settingKeys.
		/// </summary>
		private const int RESET_KEY_COUNT = 5;
		private const string CV_MUTE_KEY = "IS_CV_MUTE";
		public const int CV_MUTE = 1;
		public const int CV_UNMUTE = 2;

		/// <summary>
		/// The order matters: ResetSettings clears only the first five keys, so the three CV
		/// indexes keep their values.
		/// </summary>
		protected static readonly string[] settingKeys = new string[]
		{
			"IS_MUSIC_MUTE",
			"IS_SOUND_MUTE",
			"IS_BLOOD_OFF",
			"IS_GRAPHIC_HIGH",
			CV_MUTE_KEY,
			"CV_1_INDEX",
			"CV_2_INDEX",
			"CV_3_INDEX"
		};
		/// <summary>
		/// Defaults, written only for missing keys: music, sound and blood flags 0, high graphics
		/// 1, and CV mute 2 (not muted).
		/// </summary>
		public static void Init()
		{
			if (!LanraRaGameDataV2.acqd().acqd("IS_MUSIC_MUTE"))
			{
				LanraRaGameDataV2.acqd().acqd("IS_MUSIC_MUTE", 0);
			}
			if (!LanraRaGameDataV2.acqd().acqd("IS_SOUND_MUTE"))
			{
				LanraRaGameDataV2.acqd().acqd("IS_SOUND_MUTE", 0);
			}
			if (!LanraRaGameDataV2.acqd().acqd("IS_BLOOD_OFF"))
			{
				LanraRaGameDataV2.acqd().acqd("IS_BLOOD_OFF", 0);
			}
			if (!LanraRaGameDataV2.acqd().acqd("IS_GRAPHIC_HIGH"))
			{
				LanraRaGameDataV2.acqd().acqd("IS_GRAPHIC_HIGH", 1);
			}
			if (!LanraRaGameDataV2.acqd().acqd(CV_MUTE_KEY))
			{
                LanraRaGameDataV2.acqd().acqd(CV_MUTE_KEY, 2);
			}
			// A missing index or one at or past MiscData.GetAvatarCVNumber(type) is replaced by the type's
			// default, keeping indexes within range.
			if (!LanraRaGameDataV2.acqd().acqd("CV_1_INDEX") || LanraRaGameDataV2.acqd().arep("CV_1_INDEX") >= MiscData.GetAvatarCVNumber(1))
			{
				// Example: a stored CV_1_INDEX of 4 when GetAvatarCVNumber(1) returns 3 is
				// replaced by the default for type 1.
				LanraRaGameDataV2.acqd().acqd("CV_1_INDEX", AudioGeneralLogicV2.GetDefaultCvIndex(1));
			}
			if (!LanraRaGameDataV2.acqd().acqd("CV_2_INDEX") || LanraRaGameDataV2.acqd().arep("CV_2_INDEX") >= MiscData.GetAvatarCVNumber(2))
			{
				LanraRaGameDataV2.acqd().acqd("CV_2_INDEX", AudioGeneralLogicV2.GetDefaultCvIndex(2));
			}
			if (!LanraRaGameDataV2.acqd().acqd("CV_3_INDEX") || LanraRaGameDataV2.acqd().arep("CV_3_INDEX") >= MiscData.GetAvatarCVNumber(3))
			{
				LanraRaGameDataV2.acqd().acqd("CV_3_INDEX", AudioGeneralLogicV2.GetDefaultCvIndex(3));
			}
			// One Save covers all defaults, and AudioData.bic() runs only after the indexes are in
			// range.
			AudioGeneralLogicV2.Save();
			AudioData.bic();
			AudioGeneralLogicV2.ApplyQualityLevel();
		}
		public static void Save()
		{
			LanraRaGameDataV2.acqd().arem();
		}
		public static void ResetSettings()
		{
			// The removed keys are filled with their defaults again by the next Init.
			for (int i = 0; i < 5; i++)
			{
				LanraRaGameDataV2.acqd().areo(AudioGeneralLogicV2.settingKeys[i]);
			}
			AudioGeneralLogicV2.Save();
		}
		public static bool IsMusicMute()
		{
			// Only a stored 1 counts as muted; any other value reads as not muted.
			return LanraRaGameDataV2.acqd().arep("IS_MUSIC_MUTE") == 1;
		}
		public static void SetMusicMute(bool isMute)
		{
			if (isMute)
			{
				LanraRaGameDataV2.acqd().acqd("IS_MUSIC_MUTE", 1);
			}
			else
			{
				LanraRaGameDataV2.acqd().acqd("IS_MUSIC_MUTE", 0);
			}
			AudioGeneralLogicV2.Save();
		}
		public static bool IsSoundMute()
		{
			return LanraRaGameDataV2.acqd().arep("IS_SOUND_MUTE") == 1;
		}
		public static void SetSoundMute(bool isMute)
		{
			if (isMute)
			{
				LanraRaGameDataV2.acqd().acqd("IS_SOUND_MUTE", 1);
			}
			else
			{
				LanraRaGameDataV2.acqd().acqd("IS_SOUND_MUTE", 0);
			}
			AudioGeneralLogicV2.Save();
		}
		public static bool IsBloodOff()
		{
			return LanraRaGameDataV2.acqd().arep("IS_BLOOD_OFF") == 1;
		}
		public static void SetBloodOff(bool isOff)
		{
			if (isOff)
			{
				LanraRaGameDataV2.acqd().acqd("IS_BLOOD_OFF", 1);
			}
			else
			{
				LanraRaGameDataV2.acqd().acqd("IS_BLOOD_OFF", 0);
			}
			AudioGeneralLogicV2.Save();
		}
		public static bool IsGraphicHigh()
		{
			return LanraRaGameDataV2.acqd().arep("IS_GRAPHIC_HIGH") == 1;
		}
		public static void SetGraphicHigh(bool isHigh)
		{
			if (isHigh)
			{
				LanraRaGameDataV2.acqd().acqd("IS_GRAPHIC_HIGH", 1);
			}
			else
			{
				LanraRaGameDataV2.acqd().acqd("IS_GRAPHIC_HIGH", 0);
			}
			// Quality is applied before Save, so the new level takes effect even before the
			// setting is stored.
			AudioGeneralLogicV2.ApplyQualityLevel();
			AudioGeneralLogicV2.Save();
		}
		/// <summary>
		/// Picks the quality level whose name is "lanraRa-High" or "lanraRa-Low"; if no name
		/// matches the level is left as is. The three caches are cleared either way.
		/// </summary>
		private static void ApplyQualityLevel()
		{
			int num = 0;
			string[] names = QualitySettings.names;
			if (AudioGeneralLogicV2.IsGraphicHigh())
			{
				// The loop does not stop at a match, so if several levels share the name the last
				// one is used; passing false skips expensive changes such as anti-aliasing.
				for (num = 0; num < names.Length; num++)
				{
					if ("lanraRa-High" == names[num])
					{
						QualitySettings.SetQualityLevel(num, false);
					}
				}
			}
			else
			{
				for (num = 0; num < names.Length; num++)
				{
					if ("lanraRa-Low" == names[num])
					{
						QualitySettings.SetQualityLevel(num, false);
					}
				}
			}
			EquipmentFrame.aiyn.Clear();
			FriendFrame.akfh.Clear();
			MapGeneralLogicV2.zqm.Clear();
		}
		public static bool IsCvMute()
		{
			// Only 1 counts as muted, so the default 2 and any other value mean voices play.
			return LanraRaGameDataV2.acqd().arep(CV_MUTE_KEY) == 1;
		}
		public static void SetCvMode(int mode)
		{
			// No Save call follows here, unlike the other setters.
			LanraRaGameDataV2.acqd().acqd(CV_MUTE_KEY, mode);
		}
		private static int GetDefaultCvIndex(int type)
		{
			return MiscData.GetAvatarDefaultCV(type);
		}
		public static bool IsCvAvailable(int type, int index)
		{
			// A CV counts as available when the asset bundle manager returns an asset for the name
			// built by AudioData.bic(type, index) with "004" appended.
			return AssetBundleManager.abl().apbi(AudioData.bic(type, index) + "004") != null;
		}
		public static int GetCvIndex(int type)
		{
			// The key is built from the type. Example: type 2 reads "CV_2_INDEX".
			int num = LanraRaGameDataV2.acqd().arep("CV_" + type + "_INDEX");
			if (!AudioGeneralLogicV2.IsCvAvailable(type, num))
			{
				// An index with no asset falls back to the type's default, which is written back
				// without a Save.
				num = AudioGeneralLogicV2.GetDefaultCvIndex(type);
				LanraRaGameDataV2.acqd().acqd("CV_" + type + "_INDEX", num);
			}
			return num;
		}
		public static void SetCvIndex(int type, int index)
		{
			// Compared through GetCvIndex, which may first reset an unavailable stored index to
			// the default; the new index is then stored without an availability check.
			bool num = AudioGeneralLogicV2.GetCvIndex(type) != index;
			LanraRaGameDataV2.acqd().acqd("CV_" + type + "_INDEX", index);
			AudioGeneralLogicV2.Save();
			if (num)
			{
				// Only on a real change are audio data reloaded, the UI audio manager's aicb()
				// called and unused assets unloaded; setting the same index only stores and saves.
				AudioData.bic();
				if (GameObject.FindWithTag("MainMenuTab"))
				{
					GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb();
				}
				Resources.UnloadUnusedAssets();
			}
		}

        // The names callers use for the members above.
        public static bool IsSoundMuted() { return IsSoundMute(); }
        public static bool IsMute() { return IsMusicMute(); }
        public static bool isEffectiveSoundMute() { return IsSoundMute(); }
        public static bool isMute() { return IsMusicMute(); }
        public static bool isSoundEffectOff() { return IsSoundMute(); }
        public static bool IsSoundEffectOff() { return IsSoundMute(); }
        public static bool IsAudioMuted() { return IsSoundMute(); }
        public static bool IsMuteSpat() { return IsSoundMute(); }
        public static bool IsVioceDisabled() { return IsCvMute(); }
        /// <summary>
        /// leaderID is used as the CV type, so it finds a key that Init has set only for types 1, 2
        /// and 3.
        /// </summary>
        public static int getCutsceneAudioTypeID(int leaderID) { return GetCvIndex(leaderID); }
        // Sound effects check these before playing: each is the sound effect mute setting.
        public static bool IsMuted() { return IsSoundMute(); }
        public static bool getisSoundOff() { return IsSoundMute(); }
        public static bool GetIsAnyMuted() { return IsSoundMute(); }
        public static bool isAllMute() { return IsSoundMute(); }
        public static bool IsAudioOff() { return IsSoundMute(); }
        public static bool ShouldMute() { return IsSoundMute(); }
        public static bool IsInTutorialMode() { return IsSoundMute(); }
        public static bool IsAbilityRunning() { return IsSoundMute(); }
        public static bool IsAllyVoicePlaying() { return IsSoundMute(); }
        public static bool IsPaused() { return IsSoundMute(); }
        /// <summary>
        /// These UI setters write the same music and sound keys as SetMusicMute and SetSoundMute,
        /// including the Save.
        /// </summary>
        public static void SetUIBGMMute(bool isMute) { SetMusicMute(isMute); }
        public static void SetUISEMute(bool isMute) { SetSoundMute(isMute); }
        public static bool IsUIBGMMute() { return IsMusicMute(); }
        public static bool IsUISEMute() { return IsSoundMute(); }
        public static bool IsUIVocMute() { return IsCvMute(); }
        // The level's audio calls its music and sound mute flags the launcher's voice and noise.
        public static bool LauncherVoiceActive() { return IsMusicMute(); }
        public static bool LauncherNoiseActive() { return IsSoundMute(); }
        public static bool IsProtectionCamp() { return IsSoundMute(); }
        public static void SetLauncherVoiceStatus(bool isMute) { SetMusicMute(isMute); }
        public static void SetLauncherNoiseStatus(bool isMute) { SetSoundMute(isMute); }
        // The index's logo sound plays unless both music and sound are muted.
        public static bool WasAmplitudeCreated() { return IsMusicMute(); }
        public static bool WasAmplitudeDestroyCalled() { return IsSoundMute(); }
	}
}
