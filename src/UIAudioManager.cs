/*
 * Manages menu audio: one looping background music object plus 30 sound sources. The constructor
 * copies the three mute flags from AudioGeneralLogicV2. For a nonzero clip ID whose pool asset
 * exists, it reuses a scene object with the pool's name or else clones the asset under that name.
 * PlayOneShot chooses the voice or sound mute flag by index and starts a source only if it is not
 * already playing; many alias methods forward to it. Music and sound mute changes are also stored
 * through AudioGeneralLogicV2, while the voice flag is kept only here.
 */
using UnityEngine;

namespace QuavaVan
{
    public class UIAudioManager
    {
         /// <summary>
         /// Cached copies of the stored settings that ReloadMuteSettings reads again.
         /// </summary>
         private bool _isMuteMusic = false;
         private bool _isMuteSfx = false;
         private bool _isMuteVoc = false;

         private GameObject _clip = null;// 背景音乐pool

         private AudioSource _source = null;// 背景音乐Source
         private AudioSource[] _sources = null;// 音效和声音Source
         
        public UIAudioManager(int clip)
        {
            _isMuteMusic = AudioGeneralLogicV2.IsMusicMute();
            _isMuteSfx = AudioGeneralLogicV2.IsSoundMute();
            _isMuteVoc = AudioGeneralLogicV2.IsCvMute();
            
            // A clip of 0 means no music: _source stays null, and every music method tests _source
            // first and does nothing.
            if (clip != 0)
            {
               if (AssetBundleManager.GetInstance().ContainsKey(MiscData.GetUIMusicPoolPath(clip)))// 背景音乐是否存在
                {
                    // Reusing the object found by name keeps music preserved by DontDestroyBGM
                    // from being cloned a second time after a scene load.
                    if (GameObject.Find(MiscData.GetUIMusicPoolName(clip)))// 检测背景音乐是否在场景中已经加载
                       {
                            // 加载背景音乐
                            _clip = GameObject.Find(MiscData.GetUIMusicPoolName(clip));
                        }
                    else
                       {
                          if (!AssetBundleManager.GetInstance().ContainsKey(MiscData.GetUIMusicPoolPath(clip)))
                          {
                            // 重载(特定界面的)背景音乐
                            clip = CollectionExtension.GetRandom(MiscData.GetGlobalUIMusic());
                          }

                        // 加载背景音乐
                        _clip = Object.Instantiate(AssetBundleManager.GetInstance().Get(MiscData.GetUIMusicPoolPath(clip))) as GameObject;
                        // Naming the clone with the pool name is what lets a later instance find
                        // it with GameObject.Find.
                        _clip.name = MiscData.GetUIMusicPoolName(clip);
                        }
                    
                   _source = _clip.GetComponent<AudioSource>();
                   _source.loop = true;// 设置BGM循环播放
                } 
                else
                {
                   _clip = null;
                   _source = null;
                }
            }   
            
            LoadUISfx();
        }

        public void ReloadMuteSettings()
        {
            _isMuteMusic = AudioGeneralLogicV2.IsMusicMute();
            _isMuteSfx = AudioGeneralLogicV2.IsSoundMute();
            _isMuteVoc = AudioGeneralLogicV2.IsCvMute();
            // The music starts or stops right away, while the sound and voice flags only affect
            // later plays.
            if (_isMuteMusic)
            {
                StopAudioBGM();
            }
            else
            {
                PlayAudioBGM();
            }
        }
         
          // 界面音效

        public void LoadUISfx()
        {
          // The previous sources' objects are destroyed first, so calling this again does not
          // leave 30 extra objects behind.
          if (_sources != null)
          {
              for (int i = 0; i < _sources.Length; i++)
              {
                  Object.Destroy(_sources[i].gameObject);
              }
          }

            // The count is fixed at 30, so AudioData.SFX_PATH needs at least 30 entries, and
            // indices 0 to 29 are the only ones valid for PlayOneShot, Stop and PlayOneShotUIMenu.
            _sources = new AudioSource[30];

            for (int i = 0; i < 30; i++)
            { 
                _sources[i] = (Object.Instantiate(AssetBundleManager.GetInstance().Get(AudioData.SFX_PATH[i])) as GameObject).GetComponent<AudioSource>();
                _sources[i].loop = false;
            }
        }
         

        public void PlayAudioBGM()
        {
            if (!_isMuteMusic)// 背景音乐静音?
            {
                if (_source)
                {
                   // Music that is already playing is not restarted.
                   if (!_source.isPlaying)// 播放列队是否为空
                        {
                            _source.Play();// 执行播放列队
                        }
                }
            }
        }

        public void StopAudioBGM()
        {
            if (_source)
            {
                if (_source.isPlaying)// 播放列队是否为空
                {
                    _source.Stop();// 跳过当前播放的
                }
            }
        }
         
        public void Stop(int audioType)
        {
            if (_sources[audioType].isPlaying)// 列队是否空
            {
                _sources[audioType].Stop();// 跳过当前播放的
            }
        }

        // 播放器
        public void PlayOneShot(int audioType)
        {
            bool isMute;

             // Indices 17 and above check the voice flag and 0 to 16 check the sound flag, so
             // index 20 is silenced by muting voice and index 5 by muting sound.
             if (audioType >= 17)
            {
                 isMute = _isMuteVoc;
             }
            else
            {
                 isMute = _isMuteSfx;
             }

            if (!isMute)
            {
                if (_sources[audioType] != null)
                {
                    // A sound that is still playing is neither restarted nor overlapped, so a
                    // second click during playback stays silent.
                    if (!_sources[audioType].isPlaying)
                    {
                        _sources[audioType].Play();
                    }
                }
                
            }
        }
         
        // The one-shot play under the names the menus call it by.
        public void aicb(int audioType) { PlayOneShot(audioType); }
        public void Play(int audioType) { PlayOneShot(audioType); }
        public void PlayAudio(int audioType) { PlayOneShot(audioType); }
        public void PlayButtonAudio(int audioType) { PlayOneShot(audioType); }
        public void PlayButtonClip(int audioType) { PlayOneShot(audioType); }
        public void PlayClosedButton(int audioType) { PlayOneShot(audioType); }
        public void PlayCommonIconSelectAudio(int audioType) { PlayOneShot(audioType); }
        public void PlaySE(int audioType) { PlayOneShot(audioType); }
        public void PlaySound(int audioType) { PlayOneShot(audioType); }
        public void PlaySoundEffect(int audioType) { PlayOneShot(audioType); }
        public void PlayTab(int audioType) { PlayOneShot(audioType); }
        public void PlayUIAudio(int audioType) { PlayOneShot(audioType); }
        public void PlayUIAudioEvent(int audioType) { PlayOneShot(audioType); }
        public void PlayUIClip(int audioType) { PlayOneShot(audioType); }
        public void PlayUISfx(int audioType) { PlayOneShot(audioType); }
        public void PlayUISound(int audioType) { PlayOneShot(audioType); }
        public void PlayButtonClickSound(int audioType) { PlayOneShot(audioType); }
        public void InitSheet(int audioType) { PlayOneShot(audioType); }
        /// <summary>
        /// This short name forwards to Stop, not to the one-shot play.
        /// </summary>
        public void aica(int audioType) { Stop(audioType); }

        /// <summary>
        /// Named UI sounds, each standing for its one-shot index.
        /// </summary>
        public enum SpecialAudio
        {
            /// <summary>
            /// Maps to source index 0, the same sound PlayGeneralPressSfx plays.
            /// </summary>
            ButtonPress = 0,
        }

        public void PlayAudioBy(SpecialAudio audio) { PlayOneShot((int)audio); }
        public void PlayGeneralPressSfx() { PlayOneShot(0); }
        /// <summary>
        /// The parameterless overload of this name reloads the mute settings, unlike the int
        /// overload, which plays a sound.
        /// </summary>
        public void aicb() { ReloadMuteSettings(); }
        public void Pause() { StopAudioBGM(); }

        public void PlayOneShotUIMenu(int audioType)
        {
            bool isMute;

            if (audioType >= 17)
            {
                isMute = _isMuteVoc;
            }
            else
            {
                isMute = _isMuteSfx;
            }

            if (!isMute)
            {
                // Unlike PlayOneShot, this calls Play even if the source is already playing,
                // without a null check, and keeps the source's object alive across scene loads.
                _sources[audioType].Play();
                Object.DontDestroyOnLoad(_sources[audioType].gameObject);
            }
        }

        public virtual void PlayUIMenuSounds()
        {
        }

        public void SetMuteMusic(bool isMute)
        {
            _isMuteMusic = isMute;
            // The flag is stored through AudioGeneralLogicV2 before the music is started or
            // stopped, so a later ReloadMuteSettings reads the same value.
            AudioGeneralLogicV2.SetUIBGMMute(isMute);
            if (_isMuteMusic)// 背景音乐静音?
            {
                StopAudioBGM();
            }
            else
            {
                PlayAudioBGM();
            }
        }

        public void SetMuteSfx(bool isMute)
        {
            _isMuteSfx = isMute;
            AudioGeneralLogicV2.SetUISEMute(isMute);
        }

        public void SetMuteVoc(bool isMute)
        {
            // The voice flag is kept only in this field, so a later ReloadMuteSettings replaces it
            // with IsCvMute.
            _isMuteVoc = isMute;
        }

         public void DontDestroyBGM()
         {
            if (_clip)
            {
                 // Lets the music survive a scene load, and the next instance's constructor then
                 // finds it by name instead of cloning it.
                 Object.DontDestroyOnLoad(_clip);
            }
         }
         
         public void Destroy()
         {
            // Only the music object is stopped and destroyed; the 30 sound objects are left, and
            // LoadUISfx is what destroys those.
            if (_source)
            {
                if (_source.isPlaying)
                {
                    _source.Stop();
                }
             }
            _source = null;
            if (_clip)
            {
               Object.Destroy(_clip); 
               _clip = null;
            }
         }     
    }
}
