/*
 * Runs the scripted effects of a carnival-themed level background. At construction it instantiates
 * two sound prefabs and the effect prefabs, finds named children under vpp and the TV root, sets
 * render queues, and leaves the front waves and the three rings hidden. Timeline events arrive as
 * JSON nodes in DoUsingLua, which switches on CarnivalEventID and often a State key to fire
 * animator triggers, start timers, or pass colors, speeds and counts to the helper models and to
 * fields read later. Update then advances the helpers, smoke timer, laser moves, logo scroll and
 * flash, and line color once per frame while arpc() is false. The constructor must finish before
 * Update or Destroy, since both walk the audio list and Update calls every model.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using PigeonCoopToolkit.Effects.Trails;

namespace QuavaVan
{
    /// <summary>
    /// Built from the same camera and background transform as BaseEnvironment. vpp, which the setup
    /// searches for most child objects, is not declared in this class and is used as it stands.
    /// </summary>
    public class Scene32Environment : BaseEnvironment
    {
        public const int ANIM_SHOW_LAYER = 0;
        public const int ANIM_SHOW_INDICATOR = 1;

        /// <summary>
        /// Instantiated at (655, 0, 690). Its Animator gets the Show trigger in MoveDownGodTV, and
        /// every indicator below is found under its Root child.
        /// </summary>
        protected GameObject _carnivalTVRoot;              //挂载控制下降和升起的animator

        /// <summary>
        /// These five are found under Root at load; the word and light objects below are their
        /// children.
        /// </summary>
        protected GameObject _carnivalIndicatorL;          //挂载动画show的对象
        protected GameObject _carnivalIndicatorR;
        protected GameObject _carnivalIndicatorSmallL;
        protected GameObject _carnivalIndicatorSmallRU;
        protected GameObject _carnivalIndicatorSmallRD;

        /// <summary>
        /// Their SkinnedMeshRenderer materials get render queue 3098 at load, and OpenAllTV sends
        /// both the Show trigger.
        /// </summary>
        protected GameObject _carnivalIndicatorWordL;      //具体文字对象
        protected GameObject _carnivalIndicatorWordR;

        protected GameObject _carnivalIndicatorLightS;     //具体的小灯对象
        protected GameObject _carnivalIndicatorLightSRU;
        protected GameObject _carnivalIndicatorLightSRD;
       

        /// <summary>
        /// All five helper models are created in InitializeCarnivalEffects and stepped in this
        /// order on every frame in which arpc() is false. Update calls them without a null check,
        /// so setup must have completed first.
        /// </summary>
        protected CarnivalTVLightsModel _carnivalTVLightModel; //大屏幕灯光控制器
        protected CarnivalLampsModel _carnivalLampsModel;      //小屏幕灯光控制器
        protected CarnivalSceneColorModel _carnivalSceneColorModel;    //场景整体风格表现
        protected CarnivalCenterLightModel _carnivalCenterLightModel;  //场景中心灯光控制器
        protected CarnivalHexagonModel _carnivalHexagonModel;          //六边形控制器

        protected GameObject[] _carnivalFrontHalos;        //镜头前景光圈
        protected GameObject _carnivalFrontLineRoot1;      //镜头前景光线
        protected GameObject _carnivalFrontLineRoot2;

        protected GameObject[] _carnivalBackHalosS;        //整体场景small光圈粒子
        protected GameObject[] _carnivalBackHalosB;        //整体场景big光圈粒子
        protected GameObject[] _carnivalCameraHalos;       //镜头特效光圈
        protected GameObject _carnivalPostRoot;            //整体场景负责后处理的粒子
        protected GameObject _carnivalCenterLightRoot;     //整体场景中心光圈的小粒子

        protected GameObject _carnivalRingR;               //场景遗留的粒子特效
        protected GameObject _carnivalRingB;
        protected GameObject _carnivalRingG;

        protected GameObject _carnivalWaveFrontLogoL;      //场景遗留的冲击波特效
        protected GameObject _carnivalWaveFrontLogoR;


        protected GameObject _carnivalCenterModel;         //中心的模型logo

        protected GameObject _carnivalDownLine;            //拉伸线
        

        protected GameObject _carnivalSmoke;               //烟雾粒子
        protected GameObject _carnivalSmokeEnd;
        protected GameObject _carnivalConfetti;            //彩条粒子
        protected GameObject _carnivalLaser;               //射线粒子

        /// <summary>
        /// Texture-offset units per second. UpdateCarnivalLogoMeter subtracts speed times deltaTime
        /// each frame, and the logo moveSpeed event replaces both values.
        /// </summary>
        protected float _carnivalLogoMaterMoveSpeedX = 0.3f;   //logo材质移动速度
        protected float _carnivalLogoMaterMoveSpeedY = 0.3f;

        protected GameObject _carnivalLogoModel;               //logo材质闪烁
        protected Material _carnivalLogoModelMater;
        /// <summary>
        /// Index of the next logo color step. It cycles 0, 1, 2 and back to 0, and the logo flash
        /// event resets it to 0.
        /// </summary>
        protected int _logoModelFlashState;
        /// <summary>
        /// Seconds until the next flash step. The flash event seeds it with FlashTime, so FlashTime
        /// is the delay before the first step.
        /// </summary>
        protected float _logoModelFlashCountDown;
        /// <summary>
        /// Period between flash steps, also passed to each color change. It is 0.5 until a flash
        /// event supplies CD.
        /// </summary>
        protected float _logoModelFlashCountDown2 = 0.5f;
        /// <summary>
        /// All three start white, so any flash steps taken before a flash event all move toward
        /// white.
        /// </summary>
        protected Color _logoModelFlashHighColor1 = Color.white;
        protected Color _logoModelFlashHighColor2 = Color.white;
        protected Color _logoModelFlashLowColor = Color.white;
        protected ColorSliderTo _carnivalLogoColor;

        protected ColorSliderTo _carnivalLineColor;            //地板杆子的颜色
        
        

        /// <summary>
        /// Time left until the laser burst restarts. It starts at 0, so the first TrySendRings call
        /// already goes below zero and starts a burst.
        /// </summary>
        protected float _endRunningsCountDown;            //sceneEffect结束时的粒子
        /// <summary>
        /// Burst period in seconds. The laser datas event overwrites it together with
        /// _endRunningsCount.
        /// </summary>
        protected float _endRunningsCD = 0.45f;
        /// <summary>
        /// Number of frames in each burst on which the laser is moved. With the defaults, that is 8
        /// moves every 0.45 seconds.
        /// </summary>
        protected int _endRunningsCount = 8;
        /// <summary>
        /// Moves left in the current burst, refilled from _endRunningsCount at each restart.
        /// </summary>
        protected int _endRunningsCount1;

        protected GameObject _carnivalEndWave;

        /// <summary>
        /// PlaySmokeStartTimer sets it and UpdateGodsTVTime counts it down. Both smoke systems play
        /// only while it is above zero.
        /// </summary>
        protected float _runningTime;                      //烟雾粒子的剩余时间

        /// <summary>
        /// Index 0 is the CarnivalTvDown source and index 1 the CarnivalTVShow source, in the order
        /// Scene32GetAudioLsit adds them. GetGodsTVAudio and its callers depend on that order.
        /// </summary>
        protected List<AudioSource> _carnivalAudioSources; //两条 降落声、开启声        

        /// <summary>
        /// The base constructor runs first, then the audio list is filled, then the effects are set
        /// up. Neither call is guarded, so a failed lookup stops construction partway.
        /// </summary>
        public Scene32Environment(BasicCamera basicCamera, Transform bgEnvironment) : base(basicCamera, bgEnvironment)
        {
            this.Scene32GetAudioLsit();
            this.InitializeCarnivalEffects();
        }

        // Update is called once per frame
        public override void Update()
        {
            // One branch runs every frame. While arpc() is false the models and effects advance
            // and interrupted sounds resume. While it is true nothing advances and playing sounds
            // are paused instead.
            if (!MonoBasicLevel.levelManager.arpc())
            {
                // Each model's own Update is where state passed to it from DoUsingLua is applied
                // over time. Skipping these calls freezes that model's effect.
                this._carnivalTVLightModel.Update();
                this._carnivalLampsModel.Update();
                this._carnivalSceneColorModel.Update();
                this._carnivalCenterLightModel.Update();
                this._carnivalHexagonModel.Update();



                // Smoke timing, laser moves, logo scroll and flash, then the line color slider.
                // Each call touches its own objects.
                this.UpdateGodsTVTime();
                this.TrySendRings(); //发射场景射击的特效 
                this.UpdateCarnivalLogoMeter();
                this._carnivalLineColor.Update();
               
                
                // Resume pass that pairs with the pause loop in the else branch.
                AudioSource audio;
                using (var enumerator = _carnivalAudioSources.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        audio = enumerator.Current;
                        // Only sources stopped partway through a clip resume here. A source that
                        // was never started, or that finished, has time 0 and stays silent, so
                        // this never starts a sound on its own. Resuming is also held back while
                        // IsSoundMute() is true.
                        if (audio.time != 0f && AudioGeneralLogicV2.IsSoundMute() == false && !audio.isPlaying) audio.Play();
                    }
                }
            }
            else
            {
                // Pause keeps each source's playback position. When arpc() turns false again, the
                // other branch sees a non-zero time and resumes the sound from that point rather
                // than from the start.
                AudioSource audio;
                using (var enumerator = _carnivalAudioSources.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        audio = enumerator.Current;
                        if (audio.isPlaying) audio.Pause();
                    }
                }
            }
        }

        /// <summary>
        /// Releases only the two sound objects kept in _carnivalAudioSources.
        /// </summary>
        public override void Destroy()
        {
            AudioSource audio;
            using (var enumerator = _carnivalAudioSources.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    audio = enumerator.Current;
                    // Delaying by the full clip length lets a sound that has just started reach
                    // its end before its object is removed.
                    Object.Destroy(audio.gameObject, audio.clip.length);
                }
            }
        }

        //-----------------------------------------------------------------------------------------这里是初始化脚本
        //资源加载
        public void InitializeCarnivalEffects()
        {
            //获取asset资源 下降主特效部分
            _carnivalTVRoot = Object.Instantiate(AssetBundleManager.abl().apbh("Scene/32/CarnivalObjects/CarnivalTVGroupRoot")) as GameObject;
            // Fixed world position of the TV group. The confetti is later placed at the same x of
            // 655.
            _carnivalTVRoot.transform.position = new Vector3(655.0f, 0.0f, 690.0f);

            // Each Find must succeed. A missing child returns null, .gameObject on it throws, and
            // the rest of the setup is skipped with later fields left unset.
            _carnivalIndicatorL = _carnivalTVRoot.transform.Find("Root/CarnivalIndicatorL").gameObject;
            _carnivalIndicatorR = _carnivalTVRoot.transform.Find("Root/CarnivalIndicatorR").gameObject;
            _carnivalIndicatorSmallL = _carnivalTVRoot.transform.Find("Root/CarnivalIndicatorSmallL").gameObject;
            _carnivalIndicatorSmallRU = _carnivalTVRoot.transform.Find("Root/CarnivalIndicatorSmallRU").gameObject;
            _carnivalIndicatorSmallRD = _carnivalTVRoot.transform.Find("Root/CarnivalIndicatorSmallRD").gameObject;

            _carnivalIndicatorWordL = _carnivalIndicatorL.transform.Find("CarnivalIndicatorWord").gameObject;
            _carnivalIndicatorWordR = _carnivalIndicatorR.transform.Find("CarnivalIndicatorWord").gameObject;

            // Reading Renderer.material gives that renderer its own material instance, so only
            // these words change. Queue 3098 puts them with the back halos; higher queues such as
            // 3100 draw after them, lower ones such as 3097 draw before them.
            _carnivalIndicatorWordL.GetComponentInChildren<SkinnedMeshRenderer>().material.renderQueue = 3098;
            _carnivalIndicatorWordR.GetComponentInChildren<SkinnedMeshRenderer>().material.renderQueue = 3098;

            // The SmallRU light child starts at zero scale. OpenAllTV sends no Show trigger to
            // _carnivalIndicatorLightSRU.
            _carnivalIndicatorSmallRU.transform.Find("Root/Light").localScale = Vector3.zero;

            // Each small indicator has its own CarnivalIndicatorLight child, and all three get
            // queue 3098 like the words.
            _carnivalIndicatorLightS = _carnivalIndicatorSmallL.transform.Find("CarnivalIndicatorLight").gameObject;
            _carnivalIndicatorLightSRU = _carnivalIndicatorSmallRU.transform.Find("CarnivalIndicatorLight").gameObject;
            _carnivalIndicatorLightSRD = _carnivalIndicatorSmallRD.transform.Find("CarnivalIndicatorLight").gameObject;

            _carnivalIndicatorLightS.GetComponentInChildren<SkinnedMeshRenderer>().material.renderQueue = 3098;
            _carnivalIndicatorLightSRU.GetComponentInChildren<SkinnedMeshRenderer>().material.renderQueue = 3098;
            _carnivalIndicatorLightSRD.GetComponentInChildren<SkinnedMeshRenderer>().material.renderQueue = 3098;

            // The TV light model works from the TV root, while the lamp and center light models
            // take vpp.
            _carnivalTVLightModel = new CarnivalTVLightsModel(_carnivalTVRoot.transform);
            _carnivalLampsModel = new CarnivalLampsModel(vpp);
            _carnivalCenterLightModel = new CarnivalCenterLightModel(vpp);

            //镜头前景粒子特效部分------------------------------------------------------设置场景的粒子层次
            _carnivalFrontLineRoot1 = vpp.Find("Front1/ForntLineRoot").gameObject;
            _carnivalFrontLineRoot2 = vpp.Find("Front2/ForntLineRoot").gameObject;

            ShurikenParticleManager.zl(_carnivalFrontLineRoot1.transform, 3100);
            ShurikenParticleManager.zl(_carnivalFrontLineRoot2.transform, 3100);

            //--------------------------------------------------------Back背景部分
            _carnivalPostRoot = vpp.Find("Back3/PostRoot").gameObject;
            _carnivalCenterLightRoot = vpp.Find("Back2/CenterLightRoot").gameObject;

            ShurikenParticleManager.zl(_carnivalPostRoot.transform, 3098);
            ShurikenParticleManager.zl(_carnivalCenterLightRoot.transform, 3098);

            //灯光小粒子
            _carnivalBackHalosS = new GameObject[6];
            _carnivalBackHalosS[0] = vpp.Find("Back3/CarnivalBackHaloS1").gameObject;
            _carnivalBackHalosS[1] = vpp.Find("Back3/CarnivalBackHaloS2").gameObject;
            _carnivalBackHalosS[2] = vpp.Find("Back3/CarnivalBackHaloS3").gameObject;
            _carnivalBackHalosS[3] = vpp.Find("Back4/CarnivalBackHaloS4").gameObject;
            _carnivalBackHalosS[4] = vpp.Find("Back4/CarnivalBackHaloS5").gameObject;
            _carnivalBackHalosS[5] = vpp.Find("Back4/CarnivalBackHaloS6").gameObject;

            foreach (var item in _carnivalBackHalosS)
            {
                ShurikenParticleManager.zl(item.transform, 3098);
            }

            //灯光大粒子
            _carnivalBackHalosB = new GameObject[4];
            _carnivalBackHalosB[0] = vpp.Find("Back3/CarnivalBackHaloB1").gameObject;
            _carnivalBackHalosB[1] = vpp.Find("Back3/CarnivalBackHaloB2").gameObject;
            _carnivalBackHalosB[2] = vpp.Find("Back4/CarnivalBackHaloB3").gameObject;
            _carnivalBackHalosB[3] = vpp.Find("Back4/CarnivalBackHaloB4").gameObject;

            foreach (var item in _carnivalBackHalosB)
            {
                ShurikenParticleManager.zl(item.transform, 3098);
            }
            //镜头特效
            _carnivalCameraHalos = new GameObject[4];
            _carnivalCameraHalos[0] = vpp.Find("Front1/CarnivalFrontHalo1").gameObject;
            _carnivalCameraHalos[1] = vpp.Find("Front1/CarnivalFrontHalo2").gameObject;
            _carnivalCameraHalos[2] = vpp.Find("Front2/CarnivalFrontHalo3").gameObject;
            _carnivalCameraHalos[3] = vpp.Find("Front2/CarnivalFrontHalo4").gameObject;

            foreach (var item in _carnivalCameraHalos)
            {
                ShurikenParticleManager.zl(item.transform, 3100);
            }

            //两条长的六边形的模块
            _carnivalHexagonModel = new CarnivalHexagonModel(vpp.Find("Back2/Hexagon"));

            //场景周围的环
            _carnivalRingR = Object.Instantiate(AssetBundleManager.abl().apbh("Scene/32/CarnivalObjects/CarnivalRing")) as GameObject;
            _carnivalRingB = Object.Instantiate(AssetBundleManager.abl().apbh("Scene/32/CarnivalObjects/CarnivalRing")) as GameObject;
            _carnivalRingG = Object.Instantiate(AssetBundleManager.abl().apbh("Scene/32/CarnivalObjects/CarnivalRing")) as GameObject;

            _carnivalRingR.transform.position = new Vector3(159.0f, 512.0f, 802.0f);
            _carnivalRingB.transform.position = new Vector3(748.0f, 626.0f, 953.0f);
            _carnivalRingG.transform.position = new Vector3(1217.0f, 533.0f, 834.0f);

            _carnivalRingR.transform.localEulerAngles = new Vector3(-51.0f, 36.0f, 24.0f);
            _carnivalRingG.transform.localEulerAngles = new Vector3(34.0f, 65.0f, -4.0f);
            _carnivalRingB.transform.localEulerAngles = new Vector3(67.0f, -23.0f, -21.0f);

            _carnivalRingR.transform.localScale = Vector3.one * 2.1f;
            _carnivalRingG.transform.localScale = Vector3.one * 2.2f;
            _carnivalRingB.transform.localScale = Vector3.one * 2.2f;


            //在前方显示冲击波效果
            _carnivalWaveFrontLogoL = vpp.Find("Front1/ForntLineRoot/CarnivalWave").gameObject;
            _carnivalWaveFrontLogoR = vpp.Find("Front2/ForntLineRoot/CarnivalWave").gameObject;

            //场景模糊效果/光线被遮住
            _carnivalSceneColorModel = new CarnivalSceneColorModel(vpp);

            // The line's SpriteRenderer material is read three times below; each read returns the
            // renderer's own material instance.
            _carnivalDownLine = vpp.Find("Back1/CarnivalLine").gameObject;

            // Queue 3097 draws the line before the 3098 halos.
            _carnivalDownLine.transform.GetComponent<SpriteRenderer>().material.renderQueue = 3097;

            // The slider starts from the line's current _Color. Update steps it each active frame,
            // and changeColor line events retarget it.
            _carnivalLineColor = new ColorSliderTo(_carnivalDownLine.transform.GetComponent<SpriteRenderer>().material, "_Color",
                                                  _carnivalDownLine.transform.GetComponent<SpriteRenderer>().material.GetColor("_Color"), 0f);//这里的_Color是对应shader的自定义变量

            //场景粒子sceneBegin部分
            _carnivalSmoke = Object.Instantiate(AssetBundleManager.abl().apbh("Scene/32/CarnivalObjects/CarnivalSmoke")) as GameObject;
            _carnivalSmokeEnd = Object.Instantiate(AssetBundleManager.abl().apbh("Scene/32/CarnivalObjects/CarnivalSmoke")) as GameObject;
            _carnivalSmoke.particleSystem.Stop();
            _carnivalSmokeEnd.particleSystem.Stop();
            ShurikenParticleManager.zl(_carnivalSmoke.transform, 3100);
            ShurikenParticleManager.zl(_carnivalSmokeEnd.transform, 3100);

            // Confetti is placed above the TV group at queue 3100 and played by TrySendConfetti.
            _carnivalConfetti = Object.Instantiate(AssetBundleManager.abl().apbh("Scene/32/CarnivalObjects/CarnivalConfetti")) as GameObject;
            ShurikenParticleManager.zl(_carnivalConfetti.transform, 3100);
            _carnivalConfetti.transform.position = new Vector3(655.0f, 500.0f, 320.0f); //彩带下落的位置

            // Only the end smoke gets this aoqt call with 40.
            TransformExtension.aoqt(_carnivalSmokeEnd.transform, 40f);

            _carnivalLaser = Object.Instantiate(AssetBundleManager.abl().apbh("Scene/32/CarnivalObjects/CarnivalLaser")) as GameObject;
            // The laser starts 50 units above half of GetScreenHeight(), at the same depth of 4000 used by
            // TrySendRings.
            _carnivalLaser.transform.position = new Vector3(0.0f, GlobalVars.GetScreenHeight() / 2 + 50.0f, 4000.0f);
            // Queue 1000 is far below the 3097 to 3100 queues used elsewhere, so the laser trail
            // draws before all of them.
            _carnivalLaser.GetComponent<Trail>().TrailData.TrailMaterial.renderQueue = 1000;

            //logo移动和颜色闪过
            _carnivalCenterModel = vpp.Find("Back1/CarnivalLogo").gameObject;
            // Reading .material here gives this renderer its own copy, so scrolling and tinting
            // the logo leaves other sprites sharing the source material unchanged.
            _carnivalLogoModelMater = _carnivalCenterModel.transform.GetComponent<SpriteRenderer>().material;//获取模型上面的材材质
            _carnivalLogoModelMater.renderQueue = 3097;//设置当前材质层级
            // The slider drives _TintColor starting from its current value.
            // UpdateCarnivalLogoMeter steps it and sends it to each flash color.
            _carnivalLogoColor = new ColorSliderTo(_carnivalLogoModelMater, "_TintColor",  //设置对应的模型的派色属性
                                                  _carnivalLogoModelMater.GetColor("_TintColor"), 0f);//设置更改color后的默认颜色

            // Front waves and rings start hidden. A turnWaves event or a call to
            // Scene32SetEnvironmentActive shows them.
            SetFrontBackWaveActive(false);
            Scene32SetEnvironmentActive(false);
           
        }

        /// <summary>
        /// Instantiates both sound objects with looping off, so each Play call gives one pass of
        /// the clip. The order of Add fixes the indexes used by GetGodsTVAudio.
        /// </summary>
        private void Scene32GetAudioLsit()
        {
            _carnivalAudioSources = new List<AudioSource>();

            AudioSource audio1 = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Level/CarnivalTvDown")) as GameObject).GetComponent<AudioSource>();
            audio1.loop = false;
            _carnivalAudioSources.Add(audio1);

            AudioSource audio2 = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Level/CarnivalTVShow")) as GameObject).GetComponent<AudioSource>();
            audio2.loop = false;
            _carnivalAudioSources.Add(audio2);
        }

        /// <summary>
        /// Plays the source at index only if it is in range and sound is not muted; an index of 2
        /// or more does nothing. A muted call never starts the source, so its time stays 0 and the
        /// resume check in Update will not play it later.
        /// </summary>
        public void GetGodsTVAudio(int index)
        {
            if (index < _carnivalAudioSources.Count)
            {
                if (!AudioGeneralLogicV2.IsSoundMute())
                    _carnivalAudioSources[index].Play();
            }
        }

        //根据事件数据开启场景物体的动画
        public void DoUsingLua(JSONNode actionInfo)
        {
            // Switches on CarnivalEventID. An ID not in the switch throws InvalidStateException,
            // while a known ID with an unrecognized State does nothing. Every color is read as a
            // four-element array in r, g, b, a order.
            string EventID = (string)actionInfo["CarnivalEventID"];
            switch (EventID)
            {
                case "moveDownTVRoot":
                    MoveDownGodTV();
                    break;
                case "allTVOpen":
                    OpenAllTV();
                    break;
                case "turnWaves":
                    // On_Off shows or hides the front line roots and their waves together.
                    SetFrontBackWaveActive((bool)actionInfo["On_Off"].AsBool);
                    break;
                case "playSmoke":
                    // Only sets the timer. The smoke starts on the next frame in which arpc() is
                    // false.
                    this.PlaySmokeStartTimer(actionInfo["activeTime"].AsFloat);
                    break;
                case "confetti":
                    this.TrySendConfetti();
                    break;
                case "sceneColor":
                    {
                        // Each State chooses a different call on the scene color model, and the
                        // JSON values are passed through unchanged.
                        string State = (string)actionInfo["State"];
                        if (State == "normal")
                        {
                            _carnivalSceneColorModel.voj(new Color((float)actionInfo["Color"][0].AsFloat, (float)actionInfo["Color"][1].AsFloat, (float)actionInfo["Color"][2].AsFloat,
                                                                        (float)actionInfo["Color"][3].AsFloat), (float)actionInfo["UseTime"].AsFloat, false);
                        }
                        else if (State == "flash")
                        {
                            _carnivalSceneColorModel.voj((float)actionInfo["CD"].AsFloat, (float)actionInfo["FlashTime"].AsFloat,
                                new Color((float)actionInfo["ColorLow"][0].AsFloat, (float)actionInfo["ColorLow"][1].AsFloat, (float)actionInfo["ColorLow"][2].AsFloat,
                                        (float)actionInfo["ColorLow"][3].AsFloat), new Color((float)actionInfo["ColorHigh1"][0].AsFloat,
                                            (float)actionInfo["ColorHigh1"][1].AsFloat, (float)actionInfo["ColorHigh1"][2].AsFloat,
                                           (float)actionInfo["ColorHigh1"][3].AsFloat), new Color((float)actionInfo["ColorHigh2"][0].AsFloat,
                                               (float)actionInfo["ColorHigh2"][1].AsFloat, (float)actionInfo["ColorHigh2"][2].AsFloat,
                                                  (float)actionInfo["ColorHigh2"][3].AsFloat));
                        }
                        else if (State == "hideBack")
                        {
                            _carnivalSceneColorModel.voj((float)actionInfo["UseTime"].AsFloat);
                        }
                        else if (State == "showBack")
                        {
                            _carnivalSceneColorModel.recoveryFromScmo((float)actionInfo["UseTime"].AsFloat);
                        }
                    }
                    break;

                case "TVLight":
                    {
                        string State = (string)actionInfo["State"];
                        // Only followMusic is handled for TVLight; any other State does nothing.
                        if (State == "followMusic")
                        {
                            _carnivalTVLightModel._play();
                        }
                    }
                    break;
                case "lamp":
                    {
                        string State = (string)actionInfo["State"];
                        if (State == "normal1")
                        {
                            // lampID, toAngle and speed are parallel arrays paired by index, and
                            // the count comes from lampID alone. Example: lampID [2, 5], toAngle
                            // [30, -30], speed [1, 1] pairs lamp 2 with 30 and 1, and lamp 5 with
                            // -30 and 1.
                            int lenght = actionInfo["lampID"].Count;
                            int[] lampID = new int[lenght];
                            float[] toAngles = new float[lenght];
                            float[] speeds = new float[lenght];

                            for (int i = 0; i < lenght; i++)
                            {
                                lampID[i] = actionInfo["lampID"][i].AsInt;
                                toAngles[i] = actionInfo["toAngle"][i].AsFloat;
                                speeds[i] = actionInfo["speed"][i].AsFloat;
                            }
                            _carnivalLampsModel.vns(lampID, toAngles, speeds);
                        }
                        else if (State == "swing1")
                        {
                            // Same pairing by index, with the cd array in place of toAngle.
                            int lenght = actionInfo["lampID"].Count;
                            int[] lampID = new int[lenght];
                            float[] cds = new float[lenght];
                            float[] speeds = new float[lenght];

                            for (int i = 0; i < lenght; i++)
                            {
                                lampID[i] = actionInfo["lampID"][i].AsInt;
                                cds[i] = actionInfo["cd"][i].AsFloat;
                                speeds[i] = actionInfo["speed"][i].AsFloat;
                            }

                            _carnivalLampsModel.SetLampSwing(lampID, cds, speeds);
                        }
                        else if (State == "normal2")
                        {
                            // Each lamp ID is paired with the on_off entry at the same index.
                            int lenght = actionInfo["lampID"].Count;
                            int[] lampID = new int[lenght];
                            bool[] on_off = new bool[lenght];

                            for (int i = 0; i < lenght; i++)
                            {
                                lampID[i] = actionInfo["lampID"][i].AsInt;
                                on_off[i] = actionInfo["on_off"][i].AsBool;
                            }
                            _carnivalLampsModel.vns(lampID, on_off);
                        }
                        else if (State == "flash2")
                        {
                            // offTime comes first and onTime second in the call, matching the
                            // order of the JSON keys read.
                            _carnivalLampsModel.vnu((float)actionInfo["offTime"].AsFloat, (float)actionInfo["onTime"].AsFloat);
                        }
                        else if (State == "color")
                        {
                            _carnivalLampsModel.vns(new Color((float)actionInfo["Color"][0].AsFloat, (float)actionInfo["Color"][1].AsFloat,
                                                                       (float)actionInfo["Color"][2].AsFloat, (float)actionInfo["Color"][3].AsFloat),
                                                                       (float)actionInfo["UseTime"].AsFloat);

                        }

                    }

                    break;


                case "hexagon":
                    {
                        string State = (string)actionInfo["State"];
                        // play, stop, emit and datas map to different hexagon model calls. emit
                        // passes Num as an int, and datas passes a color with EmmisionRate.
                        if (State == "play")
                        {
                            _carnivalHexagonModel.ToNormalState();
                        }
                        else if (State == "stop")
                        {
                            _carnivalHexagonModel.vmt();
                        }
                        else if (State == "emit")
                        {
                            _carnivalHexagonModel.vmt((int)actionInfo["Num"].AsInt);

                        }
                        else if (State == "datas")
                        {
                            _carnivalHexagonModel.vmt(new Color((float)actionInfo["Color"][0].AsFloat, (float)actionInfo["Color"][1].AsFloat,
                                                                                (float)actionInfo["Color"][2].AsFloat, (float)actionInfo["Color"][3].AsFloat),
                                                                                                    (int)actionInfo["EmmisionRate"].AsInt);
                        }
                    }
                    break;

                case "line":
                    {
                        string State = (string)actionInfo["State"];
                        if (State == "active")
                        {
                            // SetActive toggles the line object itself. Its color slider keeps
                            // being stepped in Update either way.
                            _carnivalDownLine.SetActive((bool)actionInfo["SetActive"].AsBool);
                        }
                        else if (State == "datas")
                        {
                            // Both values go to the material returned by the line's
                            // MonoCarnivalLine component, as the _XSpeed and _Range shader floats.
                            _carnivalDownLine.transform.GetComponent<MonoCarnivalLine>().
                                          GetMaterial().SetFloat("_XSpeed", (float)actionInfo["XSpeed"].AsFloat);

                            _carnivalDownLine.transform.GetComponent<MonoCarnivalLine>().
                                          GetMaterial().SetFloat("_Range", (float)actionInfo["Range"].AsFloat);
                        }
                        else if (State == "changeColor")
                        {
                            // This key is lowercase useTime, unlike the UseTime read by the other
                            // cases.
                            _carnivalLineColor.ResetParameters(new Color((float)actionInfo["Color"][0].AsFloat, (float)actionInfo["Color"][1].AsFloat,
                                                                   (float)actionInfo["Color"][2].AsFloat, (float)actionInfo["Color"][3].AsFloat),
                                                                   (float)actionInfo["useTime"].AsFloat);
                        }
                       
                    }
                    break;


                case "laser":
                    {
                        string State = (string)actionInfo["State"];
                        if (State == "emit")
                        {
                            // Emit is set on the Trail only. TrySendRings keeps moving the laser
                            // transform whether or not it emits.
                            _carnivalLaser.GetComponent<Trail>().Emit = (bool)actionInfo["SetEmit"].AsBool;
                        }
                        else if (State == "color")
                        {
                            Color startColor = new Color((float)actionInfo["StartColor"][0].AsFloat, (float)actionInfo["StartColor"][1].AsFloat,
                                                        (float)actionInfo["StartColor"][2].AsFloat, (float)actionInfo["StartColor"][3].AsFloat);
                            Color endColor = new Color((float)actionInfo["EndColor"][0].AsFloat, (float)actionInfo["EndColor"][1].AsFloat,
                                                         (float)actionInfo["EndColor"][2].AsFloat, (float)actionInfo["EndColor"][3].AsFloat);

                            // Replaces the gradient's color keys with two keys, start color at 0
                            // and end color at 1. Alpha keys are left as they were.
                            Gradient gradient = _carnivalLaser.GetComponent<Trail>().TrailData.ColorOverLife;
                            gradient.colorKeys = new[] { new GradientColorKey(startColor, 0), new GradientColorKey(endColor, 1) };
                        }
                        else if (State == "datas")
                        {
                            // Besides the trail lifetime, CD and Num change how TrySendRings paces
                            // the laser. A running burst is not cut short; the new values take
                            // effect at the next restart.
                            _carnivalLaser.GetComponent<Trail>().TrailData.Lifetime = (float)actionInfo["LifeTime"].AsFloat;
                            _endRunningsCD = (float)actionInfo["CD"].AsFloat;
                            _endRunningsCount = (int)actionInfo["Num"].AsInt;
                        }
                    }
                    break;

                case "logo":
                    {
                        string State = (string)actionInfo["State"];
                        if (State == "active")
                        {
                            // Hiding the logo also freezes its scroll and flash, because
                            // UpdateCarnivalLogoMeter returns early for an inactive logo.
                            _carnivalCenterModel.SetActive((bool)actionInfo["SetActive"].AsBool);
                        }
                        else if (State == "moveSpeed")
                        {
                            // SpeedXY[0] is the x speed and SpeedXY[1] the y speed, both in offset
                            // units per second.
                            _carnivalLogoMaterMoveSpeedX = (float)actionInfo["SpeedXY"][0].AsFloat;
                            _carnivalLogoMaterMoveSpeedY = (float)actionInfo["SpeedXY"][1].AsFloat;
                        }
                        else if (State == "flash")
                        {
                            // Restarts the cycle at state 0 after FlashTime seconds, with period
                            // CD. ColorLow is stored in HighColor1, ColorHigh1 in HighColor2 and
                            // ColorHigh2 in LowColor. The steps therefore go to ColorHigh1, then
                            // ColorLow, then ColorHigh2, and repeat.
                            _logoModelFlashState = 0;
                            _logoModelFlashCountDown2 = (float)actionInfo["CD"].AsFloat;
                            _logoModelFlashCountDown = (float)actionInfo["FlashTime"].AsFloat;
                            _logoModelFlashHighColor1 = new Color((float)actionInfo["ColorLow"][0].AsFloat, (float)actionInfo["ColorLow"][1].AsFloat, (float)actionInfo["ColorLow"][2].AsFloat,
                                                (float)actionInfo["ColorLow"][3].AsFloat);
                            _logoModelFlashHighColor2 = new Color((float)actionInfo["ColorHigh1"][0].AsFloat, (float)actionInfo["ColorHigh1"][1].AsFloat,
                                                 (float)actionInfo["ColorHigh1"][2].AsFloat, (float)actionInfo["ColorHigh1"][3].AsFloat);
                            _logoModelFlashLowColor = new Color((float)actionInfo["ColorHigh2"][0].AsFloat, (float)actionInfo["ColorHigh2"][1].AsFloat,
                                                (float)actionInfo["ColorHigh2"][2].AsFloat, (float)actionInfo["ColorHigh2"][3].AsFloat);
                        }
                    }
                    break;

                case "centerLight":
                    {
                        string State = (string)actionInfo["State"];
                        if (State == "active")
                        {
                            // active passes one bool to the center light model. color passes the
                            // light color, the ghost color and UseTime.
                            _carnivalCenterLightModel.vmo((bool)actionInfo["SetActive"].AsBool);
                        }
                        else if (State == "color")
                        {
                            _carnivalCenterLightModel.vmo(new Color((float)actionInfo["LightColor"][0].AsFloat,
                                                                                (float)actionInfo["LightColor"][1].AsFloat, (float)actionInfo["LightColor"][2].AsFloat,
                                                                               (float)actionInfo["LightColor"][3].AsFloat), new Color((float)actionInfo["GhostColor"][0].AsFloat,
                                                                                   (float)actionInfo["GhostColor"][1].AsFloat, (float)actionInfo["GhostColor"][2].AsFloat,
                                                                                   (float)actionInfo["GhostColor"][3].AsFloat), (float)actionInfo["UseTime"].AsFloat);
                        }
                    }
                    break;
                default:
                    // Reached for any CarnivalEventID not listed above, including one that reads
                    // as null.
                    throw new MoleExceptions.InvalidStateException("Unknown event type!");
            }
        }

        //------------------开启场景动画-------------------------------------

        //初始化场景物体的显示与否—---------------
        public void Scene32SetEnvironmentActive(bool activeOrNot)
        {
            // Only the three rings; no other object is switched here.
            _carnivalRingR.SetActive(activeOrNot);
            _carnivalRingB.SetActive(activeOrNot);
            _carnivalRingG.SetActive(activeOrNot);
        }

        public void SetFrontBackWaveActive(bool activeOrNot)
        {
            // Roots and waves are set together, so a later true shows the waves even if they had
            // been switched off directly.
            _carnivalFrontLineRoot1.SetActive(activeOrNot);
            _carnivalFrontLineRoot2.SetActive(activeOrNot);

            _carnivalWaveFrontLogoL.SetActive(activeOrNot);
            _carnivalWaveFrontLogoR.SetActive(activeOrNot);
        }


        //动画显示开启部分方法-------------------------
        public void MoveDownGodTV()
        {
            // The Show trigger starts the TV group animation. ajp is called with 4.2 and 3, and
            // the TvDown sound at index 0 is played if not muted.
            _carnivalTVRoot.GetComponent<Animator>().SetTrigger("Show");
            MonoBasicLevel.levelManager.arnh().ajp(4.2f, 3f);
            GetGodsTVAudio(0);
        }

        public void OpenAllTV()
        {
            // Only the SmallL and SmallRD lights get the trigger among the small indicators. The
            // TVShow sound at index 1 plays with it.
            _carnivalIndicatorWordL.GetComponent<Animator>().SetTrigger("Show");
            _carnivalIndicatorWordR.GetComponent<Animator>().SetTrigger("Show");
            _carnivalIndicatorLightS.GetComponent<Animator>().SetTrigger("Show");
            _carnivalIndicatorLightSRD.GetComponent<Animator>().SetTrigger("Show");
            GetGodsTVAudio(1);
        }

        public void PlaySmokeStartTimer(float activeTime)
        {
            // Overwrites rather than adds, so a second call replaces the time left. A value of 0
            // or less stops the smoke on the next frame.
            _runningTime = activeTime;
        }

        public void TrySendConfetti()
        {
            // Each call restarts the confetti system from its fixed spot above the TV group.
            _carnivalConfetti.particleSystem.Play();
        }

        public void UpdateGodsTVTime()
        {
            // Example: activeTime 3 at 60 frames per second gives about 180 frames of smoke before
            // the else branch stops it.
            if (_runningTime > 0)
            {
                _runningTime -= Time.deltaTime;

                // A system that stopped while time remains is played again, so the smoke keeps
                // running for the whole timer.
                if (_carnivalSmoke.particleSystem.isStopped)
                {
                    _carnivalSmoke.particleSystem.Play();
                }
                if (_carnivalSmokeEnd.particleSystem.isStopped)
                {
                    _carnivalSmokeEnd.particleSystem.Play();
                }
                // y is the mean of the two aroh() calls. Each smoke uses y times
                // LevelConstants.agxh as height and y as depth. The start smoke sits 30 units left
                // of aron() and the end smoke 30 units right of arop(), and both are moved every
                // frame to follow those values.
                float y = (MonoBasicLevel.levelManager.aroh() + MonoBasicLevel.levelManager.aroh()) / 2.0f;
                _carnivalSmoke.transform.position = new Vector3(MonoBasicLevel.levelManager.aron() - 30.0f, y * LevelConstants.agxh, y);
                _carnivalSmokeEnd.transform.position = new Vector3(MonoBasicLevel.levelManager.arop() + 30.0f, y * LevelConstants.agxh, y);
            }
            else
            {
                // Stop is sent only to a playing system, so idle frames make no calls.
                if (_carnivalSmoke.particleSystem.isPlaying)
                    _carnivalSmoke.particleSystem.Stop();
                if (_carnivalSmokeEnd.particleSystem.isPlaying)
                    _carnivalSmokeEnd.particleSystem.Stop();
            }
        }

        protected void TrySendRings()
        {
            // Once the countdown drops to zero or below, it refills from _endRunningsCD and the
            // burst count refills, so the laser moves on the next _endRunningsCount frames. A CD
            // of 0 or less refills every frame, so the laser moves on every frame. A Num of 0 or
            // less leaves it still.
            this._endRunningsCountDown -= Time.deltaTime;
            if (_endRunningsCountDown <= 0)
            {
                _endRunningsCountDown = _endRunningsCD;
                _endRunningsCount1 = _endRunningsCount;
            }
            if (_endRunningsCount1 <= 0)
                return;

            _endRunningsCount1--;
            // Half-sizes of the screen. Example: 1280 by 720 gives realW 640 and realH 360.
            float realW = GlobalVars.GetScreenWidth() / 2;
            float realH = GlobalVars.GetScreenHeight() / 2;

            float direction = Random.value > 0.5f ? 1.0f : -1.0f;  //根据随机赋值生成1或-1的倍数变量
            // With that example, scaleX falls in [-690, 690], a band reaching 50 units past each
            // side edge.
            float scaleX = Random.Range(-realW - 50.0f, realW + 50.0f); //根据一定范围生成随机浮点数

            float scaleY;
            // Example: scaleX 300 lies inside the width, so scaleY becomes ±(360 to 410), above or
            // below the screen. Example: scaleX 670 lies past the edge, so scaleY can be anywhere
            // in [-410, 410]. Either way the laser lands within 50 units outside the screen
            // rectangle.
            if (Mathf.Abs(scaleX) < realW)
            {
                scaleY = direction * (realH + Random.Range(0f, 50f));
            }
            else
            {
                scaleY = Random.Range(-realH - 50.0f, realH + 50.0f);
            }
            // Depth 4000 matches the laser's starting position. The trail draws the jump between
            // successive positions.
            _carnivalLaser.transform.position = new Vector3(scaleX, scaleY, 4000.0f);           
        }

        protected void UpdateCarnivalLogoMeter()
        {
            // An inactive logo stops here, which also pauses its color slider and flash countdown.
            if (!_carnivalCenterModel.activeSelf) return;

            // Example: speed 0.3 and deltaTime 0.02 remove 0.006 per frame. An offset of 0.002
            // becomes -0.004 and then wraps to 0.996.
            Vector2 offsets = _carnivalLogoModelMater.GetTextureOffset("_MainTex");

            offsets.x -= this._carnivalLogoMaterMoveSpeedX * Time.deltaTime;
            offsets.y -= this._carnivalLogoMaterMoveSpeedY * Time.deltaTime;
            if (offsets.x < 0.0f) offsets.x = offsets.x + 1.0f;
            if (offsets.y < 0.0f) offsets.y = offsets.y + 1.0f;
            _carnivalLogoModelMater.SetTextureOffset("_MainTex", offsets);

            //闪烁效果
            _logoModelFlashCountDown -= Time.deltaTime;

            // The slider steps toward its current target before any new target is set, so each
            // color gets a full period.
            _carnivalLogoColor.Update();
            if (_logoModelFlashCountDown <= 0)
            {
                // The countdown refills from the period before it is passed to ResetParameters, so
                // each color change gets one CD. Example: CD 0.5 gives a step every 0.5 seconds,
                // each changing over 0.5 seconds.
                _logoModelFlashCountDown = _logoModelFlashCountDown2;
                switch (_logoModelFlashState)
                {
                    case 0:
                        _carnivalLogoColor.ResetParameters(_logoModelFlashHighColor2, _logoModelFlashCountDown);
                        break;
                    case 1:
                        _carnivalLogoColor.ResetParameters(_logoModelFlashHighColor1, _logoModelFlashCountDown);
                        break;
                    case 2:
                        _carnivalLogoColor.ResetParameters(_logoModelFlashLowColor, _logoModelFlashCountDown);
                        break;
                    case 3:
                        _carnivalLogoColor.ResetParameters(_logoModelFlashHighColor1, _logoModelFlashCountDown);
                        break;
                }
                // The state wraps to 0 after 2, so the cycle is HighColor2, HighColor1, LowColor
                // and then repeats.
                _logoModelFlashState++;
                if (_logoModelFlashState >= 3)
                    _logoModelFlashState = 0;
            }
        }
    }
}
