/*
 * Runs a scripted stage whose waves, task-mode rules and hazards come from an LDV3Data script.
 * Construction stores the arguments, lets a task JSON asset override them, seeds LDRandom, loads
 * the script and copies its borders, world, difficulty and drop values into base-class fields. The
 * start override resets curWave and builds a metronome with NpcWaveRepetition as its callback. It
 * then applies task-mode setup and the sixteen level-event flags. Each wave call spawns that
 * wave's entries and advances curWave, and the last one arms a zero-NPCs trigger that opens the
 * boss phase. An override driven by Time.deltaTime advances moving fire lines and the timers of
 * modes 44, 1 and 48.
 */
using QuavaVan;
using QuavaVan.Config;
using QuavaVan.MoleExceptions;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Task modes are plain integers compared in switch blocks throughout, so a new mode needs a
	/// branch in each place that should treat it specially.
	/// </summary>
	public class LevelDesignSuperV3B : BaseLevelDesignExt
	{
		//键值表

		//元数据键
		private const int NPCTYPELIST = -300;
		private const float NpcHp = 100F;
		private const float NpcAtk = 120F;
		private const float NpcDef = 2500F;

		//elite 属性
		private int NPCIndex;
		/// <summary>
		/// Starts as the constructor argument but is replaced by a nonzero taskMode in the task
		/// JSON, and then selects branches in setup, spawning and updates.
		/// </summary>
		private int TaskMode;
		private int TaskUniqueID;

		//剧本
		protected LDV3Data curData;
		/// <summary>
		/// Index of the next wave to spawn: NpcWaveRepetition reads per-wave data with it and then
		/// increments it. RefreshFront also uses it as a progress ratio against the wave count.
		/// </summary>
		private int curWave;
		//extribute
		private bool hasFriend;
		/// <summary>
		/// Paused by Create_a_Partner and resumed by Create_a_Partner181 once no NPCs are left.
		/// </summary>
		private RegularTimeMetronome mCoreTimeMetronome;
		/// <summary>
		/// Handles returned by CreateVirusPool; CheckTaskCreateStaticFire deletes each through agbn
		/// and empties the list.
		/// </summary>
		private List<int> mLaserFireList;
		/// <summary>
		/// Handles returned by CreateCorner; CheckTaskCreateWideFire deletes each through agbo and
		/// empties the list.
		/// </summary>
		private List<int> mWideFireList;
		private List<FireLine> mPowerfieldList;
		/// <summary>
		/// Interval between line fires; CheckTaskCreateMovingFire only spawns while it is positive,
		/// and wave clears and the boss phase set it to -1.
		/// </summary>
		private float mMovingFireTimer;
		private float mFrontTimer;
		protected float mBossTimer;
		protected float mBossTimer201;
		protected float mBossTimer402;
		/// <summary>
		/// Countdown to the next line fire, reloaded from mMovingFireTimer each time one spawns.
		/// </summary>
		private float mYinYangTimer;
		/// <summary>
		/// Set when the final target spawns in task mode 1; from then on CheckActionCoreFront also
		/// spawns thunder orbs.
		/// </summary>
		private bool metronomeFlag;
		/// <summary>
		/// Countdown to the next boss swirl in mode 44, reloaded from mBossTimer201.
		/// </summary>
		private float mNpc023Timer;

		/// <summary>
		/// Task mode 1 replaces these three with script values. MinInterval scales front-thunder
		/// damage, and the other two are the start and end of the front spawn interval.
		/// </summary>
		private float MinInterval = 6F;
		private float ShortenSpeed = 1.5f;
		private float MinInterval1Sec = 0.15f;

		private float TaskCreateMiniYinYang = 0.1f;
		private int NormalNpcTypeFixStart = 1280; //为了防爆表的NPC定死区间
		private Vector3 NpcFixPos = new Vector3(400, 0, 0); //爆表NPC定死位置
		private Vector3 NpcFixPos2 = new Vector3(900, 0, 0); //爆表NPC定死位置
		private float BossCreateMigFreq = 0.032f; //白虎喷exp的频率
		private float BossMissionAwardFreq = 4f; //每4秒生成一颗球
		private float OrbMissionAwardTimer = -99999; //球任务奖励计时器

		#region 构造

		/// <summary>
		/// Every public constructor ends here, and all setup is done by LevelDesign.
		/// </summary>
		public LevelDesignSuperV3B(int levelID, int param, bool IsOnline, int taskMode, int taskUniqueID,
			int taskGlobalID, int mapID)
		//taskGlobalID这个是hard_Level
		{
			LevelDesign(levelID, param, IsOnline, taskMode, taskUniqueID, taskGlobalID, mapID);
		}

		/// <summary>
		/// Does no setup, so curData and the lists stay null; the start override reads curData and
		/// needs LevelDesign to have run first.
		/// </summary>
		protected LevelDesignSuperV3B()
		{
		}

		public LevelDesignSuperV3B(int levelID, int param, bool IsOnline)
			: this(levelID, param, IsOnline, 0, 0, 0, 0)
		{
		}

		public LevelDesignSuperV3B(int levelID, int param)
			: this(levelID, param, false)
		{
		}

		public LevelDesignSuperV3B(int levelID, int param, int taskMode, int taskUniqueID, int taskGlobalID)
			: this(levelID, param, false, taskMode, taskUniqueID, taskGlobalID)
		{
		}

		/// <summary>
		/// Forwards with online set to false and mapID 0.
		/// </summary>
		public LevelDesignSuperV3B(int levelID, int param, bool IsOnline, int taskMode, int taskUniqueID,
			int taskGlobalID)
			: this(levelID, param, false, taskMode, taskUniqueID, taskGlobalID, 0)
		{
		}

		/// <summary>
		/// Any nonzero task mode calls this: it builds the 32-line fire with this mode's threshold
		/// and finishes it 0.1 seconds later through a timed trigger.
		/// </summary>
		private void _CreatBossLineFire()
		{
			// TaskMode is used as an index into LDV3Data.threshold, so it must be within that
			// table.
			Create32Linefrid(LDV3Data.threshold[TaskMode], true);
			var num = AddTriggerAfterTime(0.1f, _Boss302LineFire);
		}

		private void _Boss302LineFire()
		{
			Create32Linefirefinish();
		}

		#endregion

		/// <summary>
		/// Builds the resource path of the stage script; derived types may override it to load from
		/// elsewhere.
		/// </summary>
		protected virtual string GetLDV3DataPath(int levelID, int param)
		{
			// The custom format "10000" writes a literal 1 and then pads the number to four
			// digits, so level 5 gives Data/Levels/Level10005.
			return "Data/Levels/Level" + levelID.ToString("10000");
		}

		//剧本与外部参数的sepnoose.
		protected void LevelDesign(int levelID, int param, bool IsOnline, int taskMode, int taskUniqueID,
			int hardLevel, int mapID)
		{
			// The three lists are created before anything else because the wave and update code
			// adds to them without null checks.
			mLaserFireList = new List<int>();
			mWideFireList = new List<int>();
			SuperDebug.Log(10, "LevelDesignSuperV3A levelID=" + levelID + ";" + "hardLevel(param)=" + param + "; " + "taskUniqueID =" +
			          taskUniqueID + "; " + "taskmode = " + taskMode + "; " + "mapID = " + mapID);
			mPowerfieldList = new List<FireLine>();
			hardLevel_param = param;
			TaskMode = taskMode;
			TaskUniqueID = taskUniqueID;
			NPCIndex = hardLevel;
			// Runs after the arguments are stored, so nonzero JSON values replace them before the
			// script is loaded with them.
			TaskScriptLoad();
			int seedA = LevelGeneralLogicV2.znm();
			LDRandom.SetSeed(seedA);
			SuperDebug.Log(10, "LD_V3B seed = " + seedA);
			//读剧本
			int scriptPath = levelID;
			// Only for hard level 400 does a nonzero mapID pick the script in place of the level
			// ID.
			if (NPCIndex == 400) //400的level和map的关系需要区分开来
			{
				if (mapID != 0)
				{
					scriptPath = mapID;
				}
			}
			// Built from TaskMode, TaskUniqueID and hardLevel_param after TaskScriptLoad may have
			// replaced them.
			curData = new LDV3Data(
				GetLDV3DataPath(scriptPath, param),
				true,
				TaskMode,
				TaskUniqueID,
				hardLevel_param,
				NPCIndex
				);

			// Intervals for mode 44 swirls and mode 48 missiles; ResetMetronomeOnBoss later sets
			// both to -1, which stops those checks.
			mBossTimer201 = curData.abzi();
			mBossTimer402 = curData.abzj();
			//设定默认出生点
			if (TaskMode == 3) //台风任务出生在地图中上下错开挺远的地方
			{
				_take2ndRight(curData.getBorderX2Right());
				_take2ndLeft(curData.getBorderX2Left());
			}
			if (TaskMode == 26)
			{
				_take2ndRight(curData.getKeyPointDropChance());
			}
			// At difficulty 1 the global drop trigger and rate seed agbj and agbk;
			// CreateNpcPositionF overwrites them with any positive per-NPC chance.
			if (LevelGeneralLogicV2.GetCurrentDifficultyLevel() == 1)
			{
				agbj = MapGeneralLogicDataV2.drop_trigger.value;
				agbk = MapGeneralLogicDataV2.drop_rate.value;
			}
			hasFriend = IsOnline || curData.getHasFriend();
			//背景
			agbe = curData.arac();
			WorldID = SceneData.GetSceneWorldID(agbe);
			realWorldID = SceneData.GetSceneRealWorldID(agbe);
			LevelDif_str = curData.getDiffy();
			_tsLoadLevelAttributes();

			// agat and agax both get 1280 from getMetroCameraLSafe, and agba gets 1281.
			agat = agax = getMetroCameraLSafe();
			agba = agat + 1;
			agbb = false;
			__n7cb7c4547cf2653590d7a9ac(NPCTYPELIST, (agbs() + agbt()) / 2);
			// The fixed spawn points sit on the vertical middle; borders 100 and 300 put z at 200.
			NpcFixPos.z = (agbs() + agbt()) / 2f;
			NpcFixPos2.z = (agbs() + agbt()) / 2f;
			SuperDebug.Log(10,
				"LevelDesignSuperV3B init: rightBorderX=" + getMetroCameraLSafe() + "; hardLevel=" +
				curData.aqzq() + "; GetNumWaves=" + curData.arag() + "; GetWaveDistance=" +
				curData.aqzr());
			_LDDConfigGathering(curData.getRedEnvelopeFlag());
			_LDDConfigEffect(curData.getEnableBathLight());
			_LDDConfigDelayLight(curData.getDelayLight());
			_LDDConfigSkybox(curData.getDisableSkybox());
		}

		/// <summary>
		/// curWave must be zeroed before the metronome is built. Mode setup and level events follow
		/// it.
		/// </summary>
		public override void __n36a9e7f1c95b82ffb99743e0()
		{
			base.__n36a9e7f1c95b82ffb99743e0();
			curWave = 0;
			mCoreTimeMetronome = aaza(TaskCreateMiniYinYang, __getNpcHardFixIncSpeedMetronome007(), curData.arag(), getAimPlayerX(), NpcWaveRepetition);
			NpcWaveMaster();
			SetLevelEvents();
		}

		/// <summary>
		/// Reads the fixed task JSON asset; each key applies only when its integer is nonzero.
		/// hardlevelAdd is added after hardlevel, so hardlevel 3 with hardlevelAdd 2 gives 5.
		/// </summary>
		private void TaskScriptLoad()
		{
			string fileName = "Data/Levels/Task/TaskModeData";
			SuperDebug.Log(10, "Loading file :" + fileName);
			TextAsset asset = AssetBundleData.LoadAsset(fileName) as TextAsset;
			JSONNode jsonNode = JSON.Parse(asset.text);
			SuperDebug.Log(10, string.Concat(new string[]
			{
				string.Empty,
				fileName,
				" loaded. "
			}));
			////////////////////////////////关键取名字给剧本赋值语块//////////////////////////////////////
			if (jsonNode["taskMode"].AsInt != 0)
			{
				if (jsonNode["taskMode"] != null)
				{
					TaskMode = jsonNode["taskMode"].AsInt; //对应剧本，是显式
				}
			}
			if (jsonNode["taskUniqueID"].AsInt != 0 && jsonNode["taskUniqueID"] != null)
				TaskUniqueID = jsonNode["taskUniqueID"].AsInt;
			if (jsonNode["hardlevel"].AsInt != 0)
			{
				if (jsonNode["hardlevel"] != null)
				{
					hardLevel_param = jsonNode["hardlevel"].AsInt;
				}
			}
			if (jsonNode["hardlevelAdd"].AsInt != 0 && jsonNode["hardlevelAdd"] != null)
				hardLevel_param += jsonNode["hardlevelAdd"].AsInt;
			/////////////////////////////////task模式赋值语了块///////////////////////////////////////////
			SuperDebug.Log(10, "hardLevel(param)=" + hardLevel_param + "; " + "taskUniqueID =" + TaskUniqueID + "; " + "taskmode = " +
			          TaskMode);
		}

		/// <summary>
		/// Any nonzero mode first builds the boss line fire. Mode 1 loads its front-thunder
		/// intervals, and modes 24 and 26 set the drop destiny rate as dynamic and fixed
		/// respectively.
		/// </summary>
		public void NpcWaveMaster()
		{
			if (TaskMode != 0)
			{
				_CreatBossLineFire();
			}
			switch (TaskMode)
			{
				case 24:
				{
					_SetDropDestinyRateConfigData((float)curData.getDropDestinyRate(), true); //NPc生成固定算法
					break;
				}
				case 3:
				{
					break;
				}
				case 4:
				{
					break;
				}
				case 5:
				{
					break;
				}
				case 1:
				{
					MinInterval = curData.abzn();
					ShortenSpeed = curData.abzo();
					MinInterval1Sec = curData.abzp();
					break;
				}
				case 2:
				{
					break;
				}
				case 26:
				{
					_SetDropDestinyRateConfigData((float)curData.getDropDestinyRate(), false); //NPc生成固定算法
					break;
				}
				case 25:
				{
					break;
				}
			}
		}

		/// <summary>
		/// Copies the script's sixteen event flags into the static base setters.
		/// </summary>
		public void SetLevelEvents()
		{
			//////////////////////////////////////////////////////////////////////Event设置
			BaseLevelDesign._setLevelEvent1(curData.getHasLevelEvent1());
			BaseLevelDesign._setLevelEvent2(curData.getHasLevelEvent2());
			BaseLevelDesign._setLevelEvent3(curData.getHasLevelEvent3());
			BaseLevelDesign._setLevelEvent4(curData.getHasLevelEvent4());
			BaseLevelDesign._setLevelEvent5(curData.getHasLevelEvent5());
			BaseLevelDesign._setLevelEvent6(curData.getHasLevelEvent6());
			BaseLevelDesign._setLevelEvent7(curData.getHasLevelEvent7());
			BaseLevelDesign._setLevelEvent8(curData.getHasLevelEvent8());
			BaseLevelDesign._setLevelEvent9(curData.getHasLevelEvent9());
			BaseLevelDesign._setLevelEvent10(curData.getHasLevelEvent10());
			BaseLevelDesign._setLevelEvent11(curData.getHasLevelEvent11());
			BaseLevelDesign._setLevelEvent12(curData.getHasLevelEvent12());
			BaseLevelDesign._setLevelEvent13(curData.getHasLevelEvent13());
			BaseLevelDesign._setLevelEvent14(curData.getHasLevelEvent14());
			BaseLevelDesign._setLevelEvent15(curData.getHasLevelEvent15());
			BaseLevelDesign._setLevelEvent16(curData.getHasLevelEvent16());
		}

		/// <summary>
		/// Metronome callback for one wave. It spawns, in order, regular NPCs, elites and small
		/// bosses, static fire, pools, corners and thieves. After that come wave-flag actions,
		/// creatures and faction bases, and curWave advances at the end.
		/// </summary>
		public void NpcWaveRepetition()
		{
			SuperDebug.Log(10, "MetronomeCore0wave." + curWave + ": pos=" + GetPlayerPosition().x);
			int i;
			int posGenerateMethod;
			for (i = 0; i < curData.abyx(curWave); ++i)
			{
				// araa returns a fresh entry per NPC, so the skill lists added below belong to
				// that NPC alone.
				NpcCreateInfoV3 NewNpc = curData.araa();
				posGenerateMethod = curData.arbl();
				switch (TaskMode)
				{
					case 25:
					{
						int task25Skill = curData.abyt(curWave);
						if (task25Skill != 0)
						{
							NewNpc.acnt.Add(task25Skill);
							NewNpc.acnu.Add(0);
						}
						break;
					}
					case 35:
					{
						NewNpc.acnt.Add(8);
						NewNpc.acnu.Add(0);
						// The int overload of Random.Range excludes the maximum, so this yields 1
						// to 14. 5 and 8 are mapped to 1, so 8 is never added twice.
						int randomSkill = Random.Range(1, 15);
						if (randomSkill == 5 || randomSkill == 8)
						{
							randomSkill = 1;
						}
						NewNpc.acnt.Add(randomSkill);
						NewNpc.acnu.Add(0);
						break;
					}
				}
				// A non-empty wave skill list replaces both lists, including the mode 25 or 35
				// skills just added. Each skill is paired with a 0 so that the counts match, which
				// CreateNpcPositionF requires.
				List<int> waveEliteSkills = curData.arbr(curWave);
				if (waveEliteSkills != null)
				{
					if (waveEliteSkills.Count > 0)
					{
						NewNpc.acnt = new List<int>();
						NewNpc.acnu = new List<int>();
						for (int k = 0; k < waveEliteSkills.Count; ++k)
						{
							NewNpc.acnt.Add(waveEliteSkills[k]);
							NewNpc.acnu.Add(0);
						}
					}
				}
				CreateNpcPositionF(NewNpc, posGenerateMethod);
			}
			List<NpcCreateInfoV3> eliteList = curData.arbq(curWave);
			if (eliteList != null)
			{
				if (eliteList.Count > 0)
				{
					for (i = 0; i < eliteList.Count; ++i)
					{
						// Without the arar flag elites use method 10: vertical middle, x from a
						// camera spawn point.
						posGenerateMethod = !curData.arar() ? 10 : curData.arbl();
						SuperDebug.Log(10, "Create a EliteNPC !!");
						CreateNpcPositionF(eliteList[i], posGenerateMethod);
					}
				}
			}
			List<NpcCreateInfoV3> smallBossList = curData.arby(curWave);
			if (smallBossList != null)
			{
				if (smallBossList.Count > 0)
				{
					for (i = 0; i < smallBossList.Count; ++i)
					{
						posGenerateMethod = !curData.arau() ? 10 : curData.arbl();
						SuperDebug.Log(10, "Create a small boss NPC !!!");
						CreateNpcPositionF(smallBossList[i], posGenerateMethod);
					}
				}
			}
			CreateStaticFireNPC();
			for (i = 0; i < curData.abyy(curWave); ++i)
			{
				posGenerateMethod = curData.arbm();
				CreateVirusPool(posGenerateMethod);
			}
			for (i = 0; i < curData.abyz(curWave); ++i)
			{
				CreateCorner();
			}
			// Each count clears both fire lists and stops moving fire; after the first pass the
			// lists are already empty.
			for (i = 0; i < curData.abzb(curWave); ++i)
			{
				CheckTaskCreateStaticFire();
				CheckTaskCreateWideFire();
				mMovingFireTimer = -1f;
			}
			for (i = 0; i < curData.abyv(curWave); ++i)
			{
				NpcCreateInfoV3 thiefInfo = curData.aqzt();
				int curThief = 805308160;
				SuperDebug.Log(10, "Create a thief NPC !");
				base.aaza(curThief, GetLeftBornForEliteCompact(), Random.Range(agbs(), agbt()), false, null,
					thiefInfo.acnv, thiefInfo.acnw, thiefInfo.acnx, thiefInfo.acny);
			}
			bool mLevelRoute;
			NpcCreateInfoV3 EliteNPC;
			// Route-chosen elites only spawn for hard level 3 or 400 with a task ID set.
			if (((NPCIndex == 3) || (NPCIndex == 400))
			    && TaskUniqueID != 0)
			{
				for (i = 0; i < curData.abyu(curWave); ++i)
				{
					base.__n90b2d5f2ccd3e9e445f92d77();
					mLevelRoute = LevelGeneralLogicV2.randomLevelRouteLogic();
					EliteNPC = curData.abyr(mLevelRoute);
					posGenerateMethod = curData.arbl();
					CreateNpcPositionF(EliteNPC, posGenerateMethod);
				}
			}
			if (curData.arbp(curWave))
			{
				// The arbp flag clears existing pools and corners before the optional partner
				// pause.
				if (mLaserFireList.Count > 0)
				{
					CheckTaskCreateStaticFire();
				}
				if (mWideFireList.Count > 0)
				{
					SuperDebug.Log(10, "IDCount: " + mWideFireList.Count);
					CheckTaskCreateWideFire();
				}
				if (hasFriend)
				{
					Create_a_Partner();
				}
			}
			if (curData.arcb(curWave))
			{
				base.__n90b2d5f2ccd3e9e445f92d77();
			}
			if (curData.arcc(curWave))
			{
				base.__n7c6348f7ea8a4e831aafe688();
			}
			List<int> CreatureConfig = curData.arbz(curWave);
			if (CreatureConfig != null)
			{
				if (CreatureConfig.Count > 0)
				{
					for (int index = 0; index < CreatureConfig.Count; ++index)
					{
						GenerateCreature(CreatureConfig[index]);
					}
				}
			}
			if (curData.arbu(curWave))
			{
				var TempNPC_A = GenerateFactionBase((FactionID)1);
			}
			if (curData.arca(curWave))
			{
				var TempNPC_B = GenerateFactionBase((FactionID)2);
			}
			// The increment comes first, so with arag() at 5 the fifth call (curWave 4 to 5) arms
			// the zero-NPCs trigger that starts the boss phase.
			curWave++;
			if (curData.arag() == curWave)
			{
				var listener = AddNpcLeftCountTriggerV2(0, NpcLeftZeroBossLocation);
			}
		}

		/// <summary>
		/// Stops new waves until the NPC count reaches zero, and then Create_a_Partner181 resumes
		/// the metronome.
		/// </summary>
		private void Create_a_Partner()
		{
			mCoreTimeMetronome.PauseMetronome();
			var num = AddNpcLeftCountTrigger(0,Create_a_Partner181);
		}

		public void Create_a_Partner181()
		{
			mCoreTimeMetronome.ResumeMetronome();
		}

		/// <summary>
		/// Places one scripted NPC and wires its optional triggers. It returns at once when
		/// levelManager.aros() is true.
		/// </summary>
		protected void CreateNpcPositionF(NpcCreateInfoV3 preset, int posGenerateMethod)
		{
			if (MonoBasicLevel.levelManager.aros())
			{
				return;
			}

			float borderUp = agbs();
			float borderDown = agbt();
			Vector3 realSpawnPosition = default(Vector3);
			bool flag2;

			// Method 10 uses the vertical middle and a camera spawn x. Method 2 uses a full camera
			// spawn point, and any other value uses a random z with one of the fixed x values 400
			// or 900.
			if (posGenerateMethod == 10)
			{
				realSpawnPosition.z = (borderUp + borderDown) / 2;
				realSpawnPosition.x = GetLeftBornForEliteCompact();
				flag2 = false;
			}
			else if (posGenerateMethod == 2)
			{
				realSpawnPosition = GetCameraBornX();
				flag2 = false;
			}
			else
			{
				realSpawnPosition.z = Random.Range(borderUp, borderDown);
				realSpawnPosition.x = GetLeftBornForElite();
				flag2 = false;
			}

			if (TaskMode == 45)
			{
				// The int overload gives x from 200 to 299.
				realSpawnPosition.x = Random.Range(200, 300);
			}
			else if (TaskMode == 48)
			{
				// Clamps x into 300 to 1100, so a camera x of 1130 becomes 1100.
				realSpawnPosition.x = realSpawnPosition.x < 300 ? 300 : realSpawnPosition.x;
				realSpawnPosition.x = realSpawnPosition.x > 1100 ? 1100 : realSpawnPosition.x;
			}

			if (preset.acnt != null)
			{
				if (preset.acnt.Count == preset.acnu.Count)
				{
					// The base receives a single list of skill IDs followed by their values; this
					// appends to the preset's own list. Unequal counts throw
					// InvalidStateException.
					preset.acnt.AddRange(preset.acnu);
				}
				else
				{
					SuperDebug.Log(10, "Elite preset error, missing preset for a elite skill!");
					throw new InvalidStateException();
				}
			}

			int uniNpcID;
			// A nonzero acnz selects the base overload that takes it; otherwise mode 5 drops the
			// skill list.
			if (preset.acnz != 0) uniNpcID = base.aaza(preset.acnr, preset.acnz, (int)realSpawnPosition.x, (int)realSpawnPosition.z, flag2, preset.acnt, preset.acnv, preset.acnw, preset.acnx, preset.acny);
			else
			{
				if (TaskMode == 5)
				{
					uniNpcID = base.aaza(preset.acnr, (int)realSpawnPosition.x, (int)realSpawnPosition.z, flag2, null,
										preset.acnv, preset.acnw, preset.acnx, preset.acny);
				}
				else
				{
					uniNpcID = base.aaza(preset.acnr, (int)realSpawnPosition.x, (int)realSpawnPosition.z, flag2, preset.acnt,
										preset.acnv, preset.acnw, preset.acnx, preset.acny);
				}
			}

			switch (TaskMode)
			{
				case 32:
				{
					TriggerWhenNpcDie(uniNpcID, _task032);
					break;
				}
				case 33:
				{
					TriggerWhenNpcDie(uniNpcID, _task033);
					break;
				}
			}

			// The base fields agbj and agbk are shared, so they hold the chance of the most recent
			// NPC whose preset set one.
			if (preset.hpDropChance > 0)
			{
				agbj = preset.hpDropChance;
				TriggerWhenNpcDie(uniNpcID, HpDropCustom);
			}

			if (preset.hpDamageDropChance > 0)
			{
				agbk = preset.hpDamageDropChance;
				TriggerWhenNpcDie(uniNpcID, HpDamageDropCustom);
			}

			if (preset.acoc > 0f)
			{
				TriggerWhenNpcHpRatioDrop(uniNpcID, preset.acoc, preset.acod, new OnTriggerNPCHpRatioDrop(this.aaza));
			}

			if (preset.npcHasteAfterCreateTime > 0)
			{
				// The haste and shield values also go into shared fields before each trigger is
				// registered.
				_hasteTimer = preset.npcHasteAfterCreateTime;
				TriggerWhenNpcBorn(uniNpcID, _hasteNpcAfterTimer);
			}
			if (preset.npcHasteAfterDieTime > 0)
			{
				_hasteTimer2 = preset.npcHasteAfterDieTime;
				TriggerWhenNpcDie(uniNpcID, _hasteDieAfterTimer);
			}

			if (preset.npcShield > 0)
			{
				_addShield = preset.npcShield;
				TriggerWhenNpcBorn(uniNpcID, _shieldAfterCreate);
			}

			if (preset.removeShieldTime > 0)
			{
				_removeShield = preset.removeShieldTime;
				TriggerWhenNpcDie(uniNpcID, _shieldAfterRemove);
			}
		}

		/// <summary>
		/// Spawns a fire pool at a camera point (method 2) or at a random z with an x from
		/// Get_40location, and records its handle for later clearing.
		/// </summary>
		private void CreateVirusPool(int posGenerateMethod)
		{
			float left = agbs();
			float right = agbt();
			Vector3 realSpawnPosition = default(Vector3);

			if (posGenerateMethod == 2)
			{
				realSpawnPosition = GetCameraBornX();
			}
			else
			{
				realSpawnPosition.z = Random.Range(left, right);
				realSpawnPosition.x = Get_40location();
			}
			// Fire strength is 3 scaled by the difficulty rate; the hard level must be a valid
			// index into hardLevelRate.
			float firePoint = 3f * NPCData.hardLevelRate[__na37473f76d4814e67eb34285()];
			int num = arka((int)realSpawnPosition.x, (int)realSpawnPosition.z, firePoint).__nce43ee4403938454977cd110();
			mLaserFireList.Add(num);
		}

		/// <summary>
		/// Places a wide fire at an x from Get_40location with the same 3-times-rate strength as
		/// pools, and records its handle; z is left at 0.
		/// </summary>
		private void CreateCorner()
		{
			SuperDebug.Log(10, "CreateWideFire");
			Vector3 GetRandomWideFirePosition = default(Vector3);
			GetRandomWideFirePosition.x = Get_40location();
			float num = 1f;
			float num2 = 0f;
			//加入静电
			float PowerfieldPoint = 3f * NPCData.hardLevelRate[__na37473f76d4814e67eb34285()];
			int num3 = agbm((int)GetRandomWideFirePosition.x, PowerfieldPoint, num, num2).__nce43ee4403938454977cd110();
			mWideFireList.Add(num3);
		}

		private void GenerateCreature(int inputId)
		{
			// x ranges from 200 to 999 and z spans the two vertical borders.
			base.__n56b0b5c83946730ecf5ab1ec(inputId, Get_80Location(), Random.Range(agbs(), agbt()), true);
		}

		/// <summary>
		/// Queues a fire line near the player, with x jittered by -100 to 99 and z by -50 to 49. A
		/// non-negative direction produces line direction -1, and a negative one produces 1.
		/// </summary>
		private void CreateLineFire(float fDirection)
		{
			Vector3 aimPosition = GetPlayerPosition();
			int x = (int)aimPosition.x + Random.Range(-100, 100);
			int z = (int)GetPlayerPosition().z + Random.Range(-50, 50);
			int num;
			if (fDirection >= 0)
				num = -1;
			else
				num = 1;
			SuperDebug.Log(10, "fireDirection =" + num);
			var powerfield = new FireLine(x, z, num);
			mPowerfieldList.Add(powerfield);
		}

		/// <summary>
		/// Places abyw(curWave) static objects, each with a new list from aqzu, a random x from 200
		/// to 999 and a random z.
		/// </summary>
		protected virtual void CreateStaticFireNPC()
		{
			int num = 0;
			//加入静电
			while (num < curData.abyw(curWave))
			{
				List<int> firelist = curData.aqzu();
				int GetARandomPointInRigion = ExtCreateStaticObject(Get_80Location(), Random.Range(agbs(), agbt()), firelist, true);
				num++;
			}
		}

		/// <summary>
		/// Registered for the last wave. It stops the three timed hazards before spawning the final
		/// target.
		/// </summary>
		public void NpcLeftZeroBossLocation()
		{
			ResetMetronomeOnBoss();
			Create_Boss_Mission_6_Result();
		}

		/// <summary>
		/// Each timed check only runs while its value is positive, so -1 disables moving fire,
		/// swirls and missiles.
		/// </summary>
		protected void ResetMetronomeOnBoss()
		{
			mMovingFireTimer = -1;
			mBossTimer201 = -1;
			mBossTimer402 = -1;
		}

		/// <summary>
		/// Deletes every tracked pool through agbn and then empties the list, so repeat calls do
		/// nothing.
		/// </summary>
		protected void CheckTaskCreateStaticFire()
		{
			SuperDebug.Log(10, "DeleteAllStaticFire");
			int num = 0;
			while (num < mLaserFireList.Count)
			{
				agbn(mLaserFireList[num]);
				num++;
			}
			mLaserFireList.Clear();
		}

		protected void CheckTaskCreateWideFire()//删除炮台
		{
			for (int i = 0; i < mWideFireList.Count; i++)
			{
				agbo(mWideFireList[i]);
				SuperDebug.Log(10,"DeleteAllWideFire ID:" + mWideFireList[i]);
			}
			mWideFireList.Clear();
		}

		public void Create_Boss_Mission_6_Result()
		{
			SuperDebug.Log(10, "CreateFinalDestination");
			float borderUp = agbs();
			float borderDown = agbt();
			// The cast applies before the division: borders 100.6 and 300 give (int)400.6 = 400,
			// then 200.
			int num = agbm(272695552, GetMonsterPosition(), (int)(borderUp + borderDown) / 2);
			if (TaskMode == 1)
				metronomeFlag = true;
		}

		/// <summary>
		/// Moving fire runs in every mode; modes 44, 1 and 48 add their own hazards.
		/// </summary>
		public override void __nffe679bb831c95b67dc17819()
		{
			base.__nffe679bb831c95b67dc17819();
			CheckTaskCreateMovingFire(); //任务任务管理&火焰管理
			switch (TaskMode)
			{
				case 44:
				{
					CheckTaskCreateMovingBossElecSwirlCore(); //白虎球
					break;
				}
				case 1:
				{
					CheckActionCoreFront();
					break;
				}
				case 48:
				{
					CheckTaskCreateMovingBackMissle(); //导弹发射
					break;
				}
			}
		}

		public override void __n58f7b0780592032e4d8602a3()
		{
			if (TaskMode == 22 || TaskMode == 23 || TaskMode == 41)
			{
				LDV3Data.arbg();
			}
		}

		/// <summary>
		/// Spawns a new line whenever its countdown runs out, then steps every queued line.
		/// </summary>
		private void CheckTaskCreateMovingFire()
		{
			if (mMovingFireTimer > 0)
			{
				mYinYangTimer -= Time.deltaTime; //降低
				if (mYinYangTimer <= 0)
				{
					// This uses the int overload, which returns -1 or 0, so lines head in
					// direction 1 or -1 respectively.
					float direction = Random.Range(-1, 1);
					CreateLineFire(direction);
					mYinYangTimer = mMovingFireTimer;
				}
			}

			int j = 0;
			while (j < mPowerfieldList.Count)
			{
				int num = (int)mPowerfieldList[j].GetX();
				int LineposZ = (int)mPowerfieldList[j].GetY();
				int num2 = 2;
				float num3 = 150f;
				int num4 = mPowerfieldList[j].GetHitCount();
				int powerCoun = mPowerfieldList[j].GetMaxLayerNum();
				mPowerfieldList[j].AddAge(Time.deltaTime);
				// When the line's age check passes, it places a fire ahead of the line and counts
				// a hit. For example, 2 hits with 3 layers puts the fire at x + 900.
				if (mPowerfieldList[j].GetAge() <= 0)
				{
					int num5 = arka((int)(num + num4 * powerCoun * num3), LineposZ, 3f * NPCData.hardLevelRate[__na37473f76d4814e67eb34285()] * num2)
						.__nce43ee4403938454977cd110();
					mPowerfieldList[j].AddCharacter(num5);
					mPowerfieldList[j].AddHit();
					mPowerfieldList[j].SetAge();
					// From the second hit on, the oldest fire is deleted each time. At 10 hits all
					// remaining fires go and the line is dropped.
					if (mPowerfieldList[j].GetHitCount() >= 2)
					{
						agbn(mPowerfieldList[j].GetCharacterIndex(0));
						mPowerfieldList[j].RemoveOldestCharacter();
					}
					if (mPowerfieldList[j].GetHitCount() >= 10)
					{
						for (int k = 0; k < mPowerfieldList[j].GetCharacterCount(); k++)
						{
							agbn(mPowerfieldList[j].GetCharacterIndex(k));
						}
						mPowerfieldList.RemoveAt(j);
					}
				}
				j++;
			}
		}

		/// <summary>
		/// While mBossTimer201 is positive, spawns a swirl every mBossTimer201 seconds at a random
		/// x from -300 to 299 around the player and a random z.
		/// </summary>
		private void CheckTaskCreateMovingBossElecSwirlCore()
		{
			if (mBossTimer201 > 0)
			{
				mNpc023Timer -= Time.deltaTime;
				if (mNpc023Timer <= 0)
				{
					float y = NPC_80_Data.GetSwirlDamage(__na37473f76d4814e67eb34285());
					float z = 100f;
					float w = 160f;
					int x = (int)(GetPlayerPosition().x + Random.Range(-300, 300));
					int npc023Y = Random.Range(agbs(), agbt());
					BossElectSwirl mode =
					MonoBasicLevel.levelManager.GetNpcModelFactory().GetBossElectSwirl(x, npc023Y, -1, y, z, w);
					mNpc023Timer = mBossTimer201;
				}
			}
		}

		/// <summary>
		/// While mBossTimer402 is positive, plays the radio sound and launches a back missile each
		/// time mBossTimer runs out.
		/// </summary>
		private void CheckTaskCreateMovingBackMissle()
		{
			if (mBossTimer402 > 0)
			{
				mBossTimer -= Time.deltaTime;
				if (mBossTimer <= 0)
				{
					MonoBasicLevel.levelManager.GetSoundManager().PlaySound(
						"Audio/Sound/NPC/NPC400/NPC400RadioSound", false, false);
					BackMissle missle = MonoBasicLevel.levelManager.GetNpcModelFactory().agvv(true, NPC_400_Data.GetMissileDamage(__na37473f76d4814e67eb34285()));
					// The int overload adds -1 or 0 to this wait alone; the interval stays as the
					// stage data set it.
					mBossTimer = mBossTimer402 + Random.Range(-1, 1);
				}
			}
		}

		/// <summary>
		/// Creates fresh gathered data with the script's hard level and NPCIndex.
		/// </summary>
		private void _tsLoadLevelAttributes()
		{
			aaxi = new LevelDesignGatheredData();
			aaxi.abbq = 0;
			aaxi.abbr = curData.aqzq();
			aaxi.abbs = NPCIndex;
		}

		public int Get_80Location()
		{
			return Random.Range(200, 1000);
		}

		public int Get_320_Location()
		{
			// Random.Range(0, 2) is 0 or 1, so the sign is -1 or 1; results lie in -219 to 280 or
			// 1080 to 1579.
			int num = Random.Range(0, 2) * 2 - 1;
			return 680 + num * Random.Range(400, 900);
		}

		public int Get_40location()
		{
			// Results lie in 81 to 180 or 1180 to 1279, one on each side of 680.
			int num = Random.Range(0, 2) * 2 - 1;
			return 680 + num * Random.Range(500, 600);
		}

		public int GetLeftBornForEliteCompact()
		{
			return (int)GetCameraBornX().x;
		}

		public int GetLeftBornForElite()
		{
			// When the base aaza check on the first fixed point returns true, the second one (x
			// 900) is used.
			return !aaza(NpcFixPos) ? (int)(NpcFixPos.x) : (int)(NpcFixPos2.x);
		}

		/// <summary>
		/// Tries up to three random points with x from 230 to 1130 and z between the borders, and
		/// stops at the first one the base aaza check rejects. If none qualifies, the last
		/// candidate is still returned.
		/// </summary>
		public Vector3 GetCameraBornX()
		{
			int num = 3;
			float value = 230f;
			float value2 = 1130f;
			float leftx = agbs();
			float rightx = agbt();
			Vector3 gcv = Vector3.zero;
			for (int i = 0; i < num; i++)
			{
				gcv.x = Random.Range(value, value2);
				gcv.z = Random.Range(leftx, rightx);
				if (!aaza(gcv))
				{
					break;
				}
			}
			return gcv;
		}

		public override int[] __n43f49fdc2a29a7892a8ecf82()
		{
			// Returns a copy, so callers cannot change the script's list.
			List<int> list = curData.arab();
			int[] aRRAY = new int[(list.Count)];
			list.CopyTo(aRRAY);
			SuperDebug.Log(10, "GetNPCTypeList:" + LDUtils.IntArrayToString(aRRAY));
			return aRRAY;
		}

		public override int __na37473f76d4814e67eb34285()
		{
			return curData.aqzx();
		}

		public override int __n19e3cd7e6f87199d50a61a6f()
		{
			return curWave;
		}

		public override int __nbeead77994cf573341ec17b5()
		{
			return 0;
		}

		public override int __n9d1e0e2d9459d06523ad13e2()
		{
			// Negative script values are reported as 0.
			return (curData.arbj() >= 0) ? curData.arbj() : 0;
		}

		public override float __n7fac881506fcb40e1779538a()
		{
			// Returns 0 when aram is false and arbj is positive; otherwise it returns the current
			// base drop trigger agbj.
			if (!curData.aram())
			{
				if (curData.arbj() > 0)
				{
					return 0;
				}
			}
			return agbj;
		}

		public override int __n83891d7fe85c33e52c8b4e58()
		{
			return 1;
		}

		public override int __n77adfc95029e73b173f60e55()
		{
			return 1;
		}

		protected int getAimPlayerX()
		{
			return 40;
		}

		protected virtual float __getNpcHardFixIncSpeedMetronome007()
		{
			return 2.4f; //后续qp的位置
		}

		public int GetMonsterPosition()
		{
			return 680;
		}

		/// <summary>
		/// Also the starting value of agat, agax and agba in LevelDesign.
		/// </summary>
		private int getMetroCameraLSafe()
		{
			return NormalNpcTypeFixStart;
		}

		private void RefreshBossPosition()
		{
			// Picks a random point anywhere inside the camera bounds.
			float BossPosRandX =
				Random.Range(MonoBasicLevel.levelManager.getCameraXMin(), MonoBasicLevel.levelManager.getCameraXMax());
			float BossPosRandZ =
				Random.Range(MonoBasicLevel.levelManager.getCameraZMin(), MonoBasicLevel.levelManager.getCameraZMax());

			MonoBasicLevel.levelManager.GetNpcModelFactory().CreateBossElectThunder((int)BossPosRandX, (int)BossPosRandZ, 2500f, 100f, 120f);
		}

		/// <summary>
		/// The timer has to be set to BossMissionAwardFreq first, as CheckActionCoreFront does;
		/// afterwards one thunder appears every 4 seconds.
		/// </summary>
		private void BossMonstersCreate()
		{
			OrbMissionAwardTimer -= Time.deltaTime;
			if (OrbMissionAwardTimer < 0)
			{

				RefreshBossPosition();
				OrbMissionAwardTimer = BossMissionAwardFreq;
			}

		}

		private void RefreshFront()
		{
			// The interval moves from ShortenSpeed to MinInterval1Sec as waves progress. With the
			// defaults at wave 5 of 10 it is 1.5 + (0.15 - 1.5) × 0.5 = 0.825 seconds.
			float creationShortenInterval = Mathf.Lerp(ShortenSpeed, MinInterval1Sec, Mathf.Min(1f * curWave / curData.arag(), 1));
			mFrontTimer -= Time.deltaTime;
			if (mFrontTimer < 0)
			{
				CreateRandomFrontPosition();
				mFrontTimer = creationShortenInterval;
			}
		}

		private void CreateRandomFrontPosition()
		{
			float angle;
			float radius;
			float spawnX;
			float spawnZ;
			BasicPlayer maincharacter = MonoBasicLevel.levelManager.GetMainCharacter();

			// Samples a point 10 to 500 units from the player at a random angle and retries until
			// z is inside the camera range; x is not checked.
			while (true)
			{

				// 在圆圈距离自身10-500范围内产生随机输出
				angle = 2 * Random.value * Mathf.PI;
				radius = 10 + Random.value * (500 - 10);
				Vector3 writepos = maincharacter.GetPosition();
				spawnX = writepos.x + Mathf.Cos(angle) * radius;
				spawnZ = maincharacter.GetPosition().z + Mathf.Sin(angle) * radius;

				if (spawnZ > MonoBasicLevel.levelManager.getCameraZMax())
				{
					continue;
				}

				if (spawnZ < MonoBasicLevel.levelManager.getCameraZMin())
				{
					continue;
				}

				break;
			}

			// Damage is MinInterval times the difficulty rate, so the mode 1 script value sets its
			// strength.
			MonoBasicLevel.levelManager.GetNpcModelFactory().CreateBossElectThunder((int)spawnX, (int)spawnZ, MinInterval * NPCData.hardLevelRate[__na37473f76d4814e67eb34285()], 100f, 120f);
		}


		/// <summary>
		/// Mode 1 update: front thunder is spawned from the start, and orbs follow once the final
		/// target has set metronomeFlag.
		/// </summary>
		private void CheckActionCoreFront()
		{
			RefreshFront();
			if (metronomeFlag)
			{
				// The sentinel -99999 means the timer has not started; the first orb, and each
				// one after it, waits BossMissionAwardFreq (4 seconds).
				if (OrbMissionAwardTimer < -99998)
					OrbMissionAwardTimer = BossMissionAwardFreq;
				BossMonstersCreate();
			}
		}

	}
}
