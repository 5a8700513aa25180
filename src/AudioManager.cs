/*
 * Plays a level's background music and short sound effects through Unity AudioSources, and turns
 * the music into spectrum bands. The constructor loads the starting track and, for level type 500,
 * preloads three effects. LaunchMusic starts a new track in a second source. MusicTransition
 * advances by Time.deltaTime on each call: it cross-fades the two tracks over four seconds,
 * promotes the new one to the main source, then calls Spectrum. Cached launcher flags from
 * AudioGeneralLogicV2 gate playback, with the voice flag holding music back and the noise flag
 * holding effects back, and the Single family and the looping-hold counters share one per-path
 * cache of effect sources.
 */
namespace QuavaVan
{
    using System.Collections.Generic;
    using UnityEngine;

    public class AudioManager
    {
        private const float BGM_TRANSITION_TIME = 4f;
        /// <summary>
        /// Cached copies of the launcher's voice and noise flags, set in the constructor and
        /// re-read only by ActiveAudio; the voice flag is also set by SetLauncherStatus.
        /// </summary>
        private bool launcherVoiceActive;
        private bool launcherNoiseActive;
        /// <summary>
        /// Left holds 16 bands of 8 spectrum bins each and Right holds 4 bands of 32 bins each,
        /// both filled by Spectrum from the 128-bin Wave.
        /// </summary>
        public float[] Left = new float[0x10];
        public float[] Right = new float[4];
        private bool mute;
        private int music_id;
        private GameObject music_source;
        private AudioSource music_source_component;
        /// <summary>
        /// True while the low-pass filter is on for a pause or end screen, so MusicTransition
        /// switches it only once per change.
        /// </summary>
        private bool pitched;
        /// <summary>
        /// Seconds left in the running cross-fade; 0 or less means no fade is running and
        /// music_source holds the current track.
        /// </summary>
        private float switch_timer;
        private GameObject switch_source;
        private AudioSource switch_source_component;
        /// <summary>
        /// One AudioSource per asset path, created on first use and never removed, so a path never
        /// gets a second source and an effect cannot overlap itself.
        /// </summary>
        private Dictionary<string, AudioSource> ui_source;
        public float[] Wave;
        /// <summary>
        /// Despite its name, Spectrum stores here the sum of all 128 bins, not their largest value.
        /// </summary>
        public float WaveMax;
        // The names the carnival stage reads the bands under: 16 bands, 4 bands, and the sum.
        public float[] Amplitude { get { return this.Left; } }
        public float[] GroupAmp { get { return this.Right; } }
        public float Peak { get { return this.WaveMax; } }

        public AudioManager(int music_id)
        {
            this.music_id = music_id;
            this.launcherVoiceActive = AudioGeneralLogicV2.LauncherVoiceActive();
            this.launcherNoiseActive = AudioGeneralLogicV2.LauncherNoiseActive();
            this.mute = false;
            // A music_id of 0 means no starting track: music_source and its component stay null,
            // and the null checks elsewhere skip the music until LaunchMusic brings one.
            this.music_source = (this.music_id != 0) ? (UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadResourceFromBundle(MiscData.GetBGMPath(this.music_id))) as GameObject) : null;
            if (this.music_source != null)
            {
                this.music_source_component = this.music_source.GetComponent<AudioSource>();
                this.music_source_component.loop = true;
            }
            this.pitched = false;
            List<string> list = new List<string>();
            // Only level type 500 preloads these three effects; any other sound is loaded by
            // Single on its first call.
            if (LevelGeneralLogicV2.GetPlayLevelType() == 500)
            {
                list.Add("Audio/Sound/NPCEffect/MotoAccelerate");
                list.Add("Audio/Sound/Item/Money");
                list.Add("Audio/Sound/Item/ItemExplode");
            }
            this.ui_source = new Dictionary<string, AudioSource>();
            foreach (string str in list)
            {
                // Preloaded sources start non-looping; Single sets the loop flag each time it
                // plays one.
                AudioSource source2 = (UnityEngine.Object.Instantiate(AssetBundleManager.Instance.GetLocalAsset(str)) as GameObject).GetComponent<AudioSource>();
                source2.loop = false;
                this.ui_source.Add(str, source2);
            }
        }

        public void ActiveAudio()
        {
            // Re-reads both launcher flags first, so a status change made through
            // AudioGeneralLogicV2 takes effect here; with the voice active the music is stopped,
            // which rewinds it, rather than paused.
            this.launcherVoiceActive = AudioGeneralLogicV2.LauncherVoiceActive();
            this.launcherNoiseActive = AudioGeneralLogicV2.LauncherNoiseActive();
            if (this.launcherVoiceActive)
            {
                this.DeActiveAudio();
            }
            else
            {
                this.ActiveBGM();
            }
        }

        public void ActiveBGM()
        {
            if (!this.launcherVoiceActive)
            {
                if (this.music_source_component)
                {
                    this.music_source_component.Play();
                }
                if (this.switch_source_component)
                {
                    // After a cross-fade finishes both fields refer to the same component, and
                    // this check keeps the one track from being started twice.
                    if (!this.switch_source_component.Equals(this.music_source_component))
                    {
                        this.switch_source_component.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Pauses rather than stops, so ActiveBGM resumes both tracks where they left off.
        /// </summary>
        public void DeactiveBGM()
        {
            if (this.music_source_component && this.music_source_component.isPlaying)
            {
                this.music_source_component.Pause();
            }
            if (this.switch_source_component && this.switch_source_component.isPlaying)
            {
                this.switch_source_component.Pause();
            }
        }

        public void DeActiveAudio()
        {
            if (this.music_source_component && this.music_source_component.isPlaying)
            {
                this.music_source_component.Stop();
            }
            if (this.switch_source_component && this.switch_source_component.isPlaying)
            {
                this.switch_source_component.Stop();
            }
        }

        public void LaunchMusic(int music_id, float time, bool loop)
        {
            // An id with no bundled asset falls back to the first BGMList entry instead of failing
            // to load.
            if (!AssetBundleManager.Instance.IsAssetExistInBundle(MiscData.GetBGMPath(music_id)))
            {
                music_id = MiscData.BGMList[0].Id;
            }
            this.music_id = music_id;
            // A launch during a running cross-fade drops the track that was fading in.
            if (this.switch_timer > 0f)
            {
                Object.Destroy(this.switch_source);
            }
            // The new track starts at the given offset in seconds only when the launcher voice is
            // off; otherwise it is loaded silent and the offset is not applied.
            this.switch_source = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.LoadResourceFromBundle(MiscData.GetBGMPath(this.music_id))) as GameObject;
            if (this.switch_source != null)
            {
                this.switch_source_component = this.switch_source.GetComponent<AudioSource>();
                this.switch_source_component.loop = loop;
                if (!this.launcherVoiceActive)
                {
                    this.switch_source_component.time = time;
                    this.switch_source_component.Play();
                    SuperDebug.Log(DebugLevel.Info, "BGM " + music_id + " begins!");
                }
            }
            // Starts the four-second fade that MusicTransition counts down, whether or not a new
            // source was loaded.
            this.switch_timer = 4f;
        }

        public void LaunchMusic(int music_id)
        {
            // Starts the track from the beginning and loops it.
            this.LaunchMusic(music_id, 0f, true);
        }

        public void MusicTransition()
        {
            if (this.switch_timer > 0f)
            {
                this.switch_timer -= Time.deltaTime;
                // When the timer runs out the old track is destroyed and the new one becomes
                // music_source; both component fields then refer to the same source, so the lines
                // below set its volume first to 0 and then to 1, and the second assignment wins.
                if (this.switch_timer <= 0f)
                {
                    this.switch_timer = 0f;
                    Object.Destroy(this.music_source);
                    this.music_source = this.switch_source;
                    this.music_source_component = this.switch_source_component;
                }
                if (this.music_source_component && this.music_source_component.isPlaying)
                {
                    // Linear cross-fade: with 3 seconds left the old track plays at 3 / 4 = 0.75
                    // and the new one at 1 - 0.75 = 0.25, so the two volumes add up to 1.
                    this.music_source_component.volume = this.switch_timer / 4f;
                }
                if (this.switch_source_component && this.switch_source_component.isPlaying)
                {
                    this.switch_source_component.volume = 1f - (this.switch_timer / 4f);
                }
            }
            else if (MonoBasicLevel.levelManager.IsLevelPause() || MonoBasicLevel.levelManager.IsLevelEnd())
            {
                // While the level is paused or over, a lost level pauses the music; otherwise the
                // low-pass filter muffles it once the black screen has cleared, and the pitched
                // flag keeps this from repeating on later calls.
                if (MonoBasicLevel.levelManager.IsLevelFail() && MonoBasicLevel.levelManager.IsLoseLevel())
                {
                    this.DeactiveBGM();
                }
                else if (!this.pitched && !MonoBasicLevel.levelManager.IsLevelInBlackScreen())
                {
                    this.pitched = true;
                    if (this.music_source)
                    {
                        this.music_source.GetComponent<AudioLowPassFilter>().enabled = true;
                    }
                }
            }
            else if (this.pitched)
            {
                // Once the level runs again, the filter is turned off and the flag cleared.
                this.pitched = false;
                if (this.music_source)
                {
                    this.music_source.GetComponent<AudioLowPassFilter>().enabled = false;
                }
            }
            // Muting runs after the fade, so on every call while it is on it overrides the fade
            // volumes.
            if (this.mute)
            {
                if (this.music_source_component && this.music_source_component.isPlaying)
                {
                    this.music_source_component.volume = 0f;
                }
                if (this.switch_source_component && this.switch_source_component.isPlaying)
                {
                    this.switch_source_component.volume = 0f;
                }
            }
            // Spectrum runs on every call, whether or not a fade is running.
            this.Spectrum();
        }

        public void SetLauncherStatus(bool status)
        {
            this.launcherVoiceActive = status;
            // Sets both the local copy and the shared voice status, so ActiveBGM and LaunchMusic
            // see the change at once.
            AudioGeneralLogicV2.SetLauncherVoiceStatus(status);
        }

        public void SetLauncherStatusNow(bool status)
        {
            // Only the shared noise status changes here; launcherNoiseActive, which Single checks,
            // keeps its old value until ActiveAudio re-reads it.
            AudioGeneralLogicV2.SetLauncherNoiseStatus(status);
        }

        public void Single(string name, bool loop = false, bool force = false)
        {
            if (!this.ui_source.ContainsKey(name))
            {
                AudioSource source = (UnityEngine.Object.Instantiate(AssetBundleManager.Instance.GetLocalAsset(name)) as GameObject).GetComponent<AudioSource>();
                source.loop = false;
                this.ui_source.Add(name, source);
            }
            // An effect already playing is left alone unless force is set, in which case Play
            // restarts it; the loop flag is written only when the sound actually starts.
            if (!this.launcherNoiseActive && (!this.ui_source[name].isPlaying || force))
            {
                this.ui_source[name].Play();
                this.ui_source[name].loop = loop;
            }
        }

        public bool IsSinglePlaying(string name)
        {
            // A name never played or preloaded counts as not playing.
            if (this.ui_source.ContainsKey(name))
            {
                if (this.ui_source[name].isPlaying)
                {
                    return true;
                }
            }
            return false;
        }

        public void SingleStop(string name)
        {
            if (this.ui_source.ContainsKey(name))
            {
                this.ui_source[name].Stop();
            }
        }

        public void SingleUp(string name, float targetVolume = 1f)
        {
            if (this.ui_source.ContainsKey(name) && this.ui_source[name].isPlaying)
            {
                if (this.ui_source[name].volume < targetVolume)
                {
                    // Each call raises the volume by a factor of 1.25, and only while it is below
                    // the target, so reaching the target takes repeated calls; a volume of 0
                    // cannot rise.
                    this.ui_source[name].volume *= 1.25f;
                }
            }
        }

        public void SingleDown(string name, float targetVolume = 0.5f)
        {
            if (this.ui_source.ContainsKey(name) && this.ui_source[name].isPlaying)
            {
                if (this.ui_source[name].volume > targetVolume)
                {
                    // Each call cuts the volume by a fifth: starting from 1 with the default
                    // target, calls give 0.8, 0.64, 0.512 and 0.4096, after which the volume is no
                    // longer above 0.5 and it stays.
                    this.ui_source[name].volume *= 0.8f;
                }
            }
        }

        // The names the level's parts call; each hands on to the member it means.
        public void agva(string name, bool loop, bool force) { this.Single(name, loop, force); }
        public void PlaySound(string name, bool loop, bool force) { this.Single(name, loop, force); }
        public void PlayOneShotAudioClip(string name, bool loop, bool force) { this.Single(name, loop, force); }
        public void ForceStopLoopingAudio(string name) { this.SingleStop(name); }
        public void PlaySound(int music_id, float time, bool loop) { this.LaunchMusic(music_id, time, loop); }
        /// <summary>
        /// Stops rather than pauses, so the tracks start over when played again.
        /// </summary>
        public void StopCurrentBgm() { this.DeActiveAudio(); }

        // A level sound by its SOUND_UI index (AudioData.SFX_PATH), e.g. the train of scene 16.
        public void playSound(int soundId) { this.Single(AudioData.SFX_PATH[soundId]); }

        // The reverb mix range the scene sets as a sound source nears the camera (0 when far).
        private float reverbMinAlpha;
        private float reverbMaxAlpha;

        public void setReverbAlpha(float minAlpha, float maxAlpha)
        {
            this.reverbMinAlpha = minAlpha;
            this.reverbMaxAlpha = maxAlpha;
        }

        // The cue the friend button sets when it starts or cancels a team-leader switch.
        private int blinkCue;

        public void setBlinkCue(int cue)
        {
            this.blinkCue = cue;
        }

        // A looping sound that several objects share: each holder adds to its holds (the one that
        // started it counts as one), and the sound stops once no hold is left.
        private Dictionary<string, float> loopingHolds = new Dictionary<string, float>();

        public bool IsInLoopingAudioList(string name)
        {
            // Only a source that is both playing and set to loop counts; an unknown name returns
            // false before the dictionary lookup, which would otherwise throw.
            return this.IsSinglePlaying(name) && this.ui_source[name].loop;
        }

        public void IncreaseLoopingAudioTimesheld(string name, int times)
        {
            // A name with no entry starts from 1 hold, the starter's, so adding 2 gives 3.
            this.loopingHolds[name] = this.LoopingAudioTimesheld(name) + times;
        }

        public void DecreaseLoopingAudioTimesheld(string name, float times)
        {
            // From 3 holds, releasing 1 leaves 2; reaching 0 or less removes the entry and stops
            // the sound through the overload below.
            float held = this.LoopingAudioTimesheld(name) - times;
            if (held <= 0f)
            {
                this.DecreaseLoopingAudioTimesheld(name);
                return;
            }
            this.loopingHolds[name] = held;
        }

        public void DecreaseLoopingAudioTimesheld(string name)
        {
            // Drops every hold at once and stops the sound, whatever the count.
            this.loopingHolds.Remove(name);
            this.SingleStop(name);
        }

        private float LoopingAudioTimesheld(string name)
        {
            float held;
            return this.loopingHolds.TryGetValue(name, out held) ? held : 1f;
        }

        public void SinglePause(string name)
        {
            if (this.ui_source.ContainsKey(name))
            {
                this.ui_source[name].Pause();
            }
        }

        public bool IsMute()
        {
            return this.mute;
        }

        public void MuteAudio(bool flag)
        {
            this.mute = flag;
            // Restores full volume only outside a cross-fade; during a fade, MusicTransition sets
            // the fade volumes itself on its next call.
            if (this.switch_timer <= 0f)
            {
                if (this.music_source_component && this.music_source_component.isPlaying)
                {
                    this.music_source_component.volume = 1f;
                }
                if (this.switch_source_component && this.switch_source_component.isPlaying)
                {
                    this.switch_source_component.volume = 1f;
                }
            }
        }

        public void Spectrum()
        {
            if (this.music_source_component != null)
            {
                // A new 128-bin array on each call, which GetSpectrumData fills from channel 0
                // with a triangle window.
                this.Wave = new float[0x80];
                this.music_source_component.GetSpectrumData(this.Wave, 0, FFTWindow.Triangle);
                int num = 0;
                float num2 = 0f;
                while (num < 0x80)
                {
                    num2 += this.Wave[num];
                    num++;
                    // Bin i = num - 1 belongs to Left band i / 8; the first bin of a band (num % 8
                    // == 1, so i = 0, 8, 16 and so on) overwrites the previous call's value and
                    // later bins add to it, so Left[1] ends as the sum of bins 8 to 15.
                    int num3 = (num - 1) / 8;
                    if ((num % 8) == 1)
                    {
                        this.Left[num3] = this.Wave[num - 1];
                    }
                    else
                    {
                        this.Left[num3] += this.Wave[num - 1];
                    }
                    // Same scheme over 32-bin groups: Right[0] sums bins 0 to 31 and Right[3] sums
                    // bins 96 to 127.
                    int num4 = (num - 1) / 0x20;
                    if ((num % 0x20) == 1)
                    {
                        this.Right[num4] = this.Wave[num - 1];
                    }
                    else
                    {
                        this.Right[num4] += this.Wave[num - 1];
                    }
                }
                this.WaveMax = num2;
            }
        }
    }
}
