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
	/// Runs a scripted level from an LDV3Data script: one wave per metronome tick,
	/// task-mode-specific hazards in LDUpdate, and a boss stage once the last wave's NPCs are gone.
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
		private int TaskMode;
		private int TaskUniqueID;

		//剧本
		protected LDV3Data curData;
		private int curWave;
		//extribute
		private bool hasFriend;
		private RegularTimeMetronome mCoreTimeMetronome;
		private List<int> mLaserFireList;
		private List<int> mWideFireList;
		private List<FireLine> mPowerfieldList;
		private float mMovingFireTimer;
		private float mFrontTimer;
		protected float mBossTimer;
		protected float mBossTimer201;
		protected float mBossTimer402;
		private float mYinYangTimer;
		private bool metronomeFlag;
		private float mNpc023Timer;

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
		/// Constructor arguments map as follows: taskGlobalID arrives as hardLevel in LevelDesign
		/// and is stored as NPCIndex, while param becomes hardLevel_param.
		/// </summary>
		public LevelDesignSuperV3B(int levelID, int param, bool IsOnline, int taskMode, int taskUniqueID,
			int taskGlobalID, int mapID)
		//taskGlobalID这个是hard_Level
		{
			LevelDesign(levelID, param, IsOnline, taskMode, taskUniqueID, taskGlobalID, mapID);
		}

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
		/// IsOnline is ignored here and false is always forwarded, so callers using this overload
		/// never get a friend partner through IsOnline.
		/// </summary>
		public LevelDesignSuperV3B(int levelID, int param, bool IsOnline, int taskMode, int taskUniqueID,
			int taskGlobalID)
			: this(levelID, param, false, taskMode, taskUniqueID, taskGlobalID, 0)
		{
		}

		private void _CreatBossLineFire()
		{
			// The first argument indexes LDV3Data.threshold with TaskMode, so TaskMode must be a
			// valid index into that table.
			Create32Linefrid(LDV3Data.threshold[TaskMode], true);
			// The line-fire finish runs 0.1 seconds after the grid is created.
			var num = TimeTriggerNormal(0.1f, _Boss302LineFire);
		}

		private void _Boss302LineFire()
		{
			Create32Linefirefinish();
		}

		#endregion

		protected virtual string GetLDV3DataPath(int levelID, int param)
		{
			// For example, levelID 7 with format "10000" gives "Data/Levels/Level10007"; param
			// does not affect the path in this base version.
			return "Data/Levels/Level" + levelID.ToString("10000");
		}

		//剧本与外部参数的sepnoose.
		protected void LevelDesign(int levelID, int param, bool IsOnline, int taskMode, int taskUniqueID,
			int hardLevel, int mapID)
		{
			mLaserFireList = new List<int>();
			mWideFireList = new List<int>();
			SuperDebug.Log(10, "LevelDesignSuperV3A levelID=" + levelID + ";" + "hardLevel(param)=" + param + "; " + "taskUniqueID =" +
			          taskUniqueID + "; " + "taskmode = " + taskMode + "; " + "mapID = " + mapID);
			mPowerfieldList = new List<FireLine>();
			hardLevel_param = param;
			TaskMode = taskMode;
			TaskUniqueID = taskUniqueID;
			NPCIndex = hardLevel;
			// This must run before the script is built, because it can overwrite TaskMode,
			// TaskUniqueID and hardLevel_param from the task file, and LDV3Data takes those
			// values.
			TaskScriptLoad();
			int seedA = LevelGeneralLogicV2.getSeedForIndependentSystem();
			// The level random source is seeded before the script is loaded, so script-side draws
			// come from this seed.
			LDRandom.SetSeed(seedA);
			SuperDebug.Log(10, "LD_V3B seed = " + seedA);
			//读剧本
			int scriptPath = levelID;
			// Only when NPCIndex is 400 and mapID is nonzero is the script chosen by map instead
			// of by level.
			if (NPCIndex == 400) //400的level和map的关系需要区分开来
			{
				if (mapID != 0)
				{
					scriptPath = mapID;
				}
			}
			curData = new LDV3Data(
				GetLDV3DataPath(scriptPath, param),
				true,
				TaskMode,
				TaskUniqueID,
				hardLevel_param,
				NPCIndex
				);

			// These intervals also act as on/off switches: values of zero or below disable the
			// swirl and missile spawners in LDUpdate.
			mBossTimer201 = curData.getBoss201Interval();
			mBossTimer402 = curData.getBoss402Interval();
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
			if (LevelGeneralLogicV2.patchLogic() == 1)
			{
				extraDropTrigger = MapGeneralLogicDataV2.drop_trigger.value;
				extraDropRate = MapGeneralLogicDataV2.drop_rate.value;
			}
			hasFriend = IsOnline || curData.getHasFriend();
			//背景
			SceneID = curData.get_BackGround();
			WorldID = SceneData.GetSceneWorldID(SceneID);
			realWorldID = SceneData.GetSceneRealWorldID(SceneID);
			LevelDif_str = curData.getDiffy();
			_tsLoadLevelAttributes();

			// The borders start collapsed at the fixed start X (1280); the right refresh border
			// sits one unit past it, and _BorderSyncCore syncs them on the vertical midline.
			rightBorderX = leftBorderX = getMetroCameraLSafe();
			rightRefreshBorderX = rightBorderX + 1;
			mBorderInited = false;
			_BorderSyncCore(NPCTYPELIST, (GetUpBorderY() + GetDownBorderY()) / 2);
			// Both fallback elite spawn points are placed on the vertical midline between the up
			// and down borders.
			NpcFixPos.z = (GetUpBorderY() + GetDownBorderY()) / 2f;
			NpcFixPos2.z = (GetUpBorderY() + GetDownBorderY()) / 2f;
			SuperDebug.Log(10,
				"LevelDesignSuperV3B init: rightBorderX=" + getMetroCameraLSafe() + "; hardLevel=" +
				curData.getHardLevel() + "; GetNumWaves=" + curData.getNumWaves() + "; GetWaveDistance=" +
				curData.getWaveDistance());
			_LDDConfigGathering(curData.getRedEnvelopeFlag());
			_LDDConfigEffect(curData.getEnableBathLight());
			_LDDConfigDelayLight(curData.getDelayLight());
			_LDDConfigSkybox(curData.getDisableSkybox());
		}

		public override void LDInit()
		{
			base.LDInit();
			curWave = 0;
			// The metronome fires NpcWaveRepetition once per wave, up to getNumWaves() times;
			// curData must already be loaded.
			mCoreTimeMetronome = CreateTimeMetronome(TaskCreateMiniYinYang, __getNpcHardFixIncSpeedMetronome007(), curData.getNumWaves(), getAimPlayerX(), NpcWaveRepetition);
			NpcWaveMaster();
			SetLevelEvents();
		}

		private void TaskScriptLoad()
		{
			string fileName = "Data/Levels/Task/TaskModeData";
			SuperDebug.Log(10, "Loading file :" + fileName);
			TextAsset asset = AssetBundleData.LoadAssetFromBundle(fileName) as TextAsset;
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
			// hardlevelAdd is applied after hardlevel, so it offsets either the file value or the
			// constructor value.
			if (jsonNode["hardlevelAdd"].AsInt != 0 && jsonNode["hardlevelAdd"] != null)
				hardLevel_param += jsonNode["hardlevelAdd"].AsInt;
			/////////////////////////////////task模式赋值语了块///////////////////////////////////////////
			SuperDebug.Log(10, "hardLevel(param)=" + hardLevel_param + "; " + "taskUniqueID =" + TaskUniqueID + "; " + "taskmode = " +
			          TaskMode);
		}

		public void NpcWaveMaster()
		{
			// Every nonzero task mode gets the boss line fire at wave start.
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
					// Task 1 reuses these three fields: MinInterval becomes the thunder damage
					// base, and ShortenSpeed and MinInterval1Sec become the start and end spawn
					// intervals in RefreshFront.
					MinInterval = curData.getPlayerDepth();
					ShortenSpeed = curData.getBossCreateInterval();
					MinInterval1Sec = curData.getBossCreateMin();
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
		/// Spawns one wave, then advances curWave. The script getters are indexed with curWave
		/// before it is incremented.
		/// </summary>
		public void NpcWaveRepetition()
		{
			SuperDebug.Log(10, "MetronomeCore0wave." + curWave + ": pos=" + GetAimPlantPosition().x);
			int i;
			int posGenerateMethod;
			for (i = 0; i < curData.getNormalNpcSpecs(curWave); ++i)
			{
				NpcCreateInfoV3 NewNpc = curData.getNormalNpcInfo();
				posGenerateMethod = curData.getNpcPosGenerateMethod();
				switch (TaskMode)
				{
					case 25:
					{
						int task25Skill = curData.getTask25EliteSkill(curWave);
						if (task25Skill != 0)
						{
							NewNpc.presetEliteSkill.Add(task25Skill);
							NewNpc.presetEliteSkillLevel.Add(0);
						}
						break;
					}
					case 35:
					{
						NewNpc.presetEliteSkill.Add(8);
						NewNpc.presetEliteSkillLevel.Add(0);
						// Random.Range with int arguments excludes the upper bound, so this draws
						// 1 to 14. Values 5 and 8 are remapped to 1, which keeps 8 (already added)
						// from appearing twice.
						int randomSkill = Random.Range(1, 15);
						if (randomSkill == 5 || randomSkill == 8)
						{
							randomSkill = 1;
						}
						NewNpc.presetEliteSkill.Add(randomSkill);
						NewNpc.presetEliteSkillLevel.Add(0);
						break;
					}
				}
				// A non-empty per-wave skill list replaces any task 25 or task 35 skills added
				// above.
				List<int> waveEliteSkills = curData.getWaveEliteSkills(curWave);
				if (waveEliteSkills != null)
				{
					if (waveEliteSkills.Count > 0)
					{
						NewNpc.presetEliteSkill = new List<int>();
						NewNpc.presetEliteSkillLevel = new List<int>();
						for (int k = 0; k < waveEliteSkills.Count; ++k)
						{
							NewNpc.presetEliteSkill.Add(waveEliteSkills[k]);
							NewNpc.presetEliteSkillLevel.Add(0);
						}
					}
				}
				CreateNpcPositionF(NewNpc, posGenerateMethod);
			}
			List<NpcCreateInfoV3> eliteList = curData.getEliteNpcList(curWave);
			if (eliteList != null)
			{
				if (eliteList.Count > 0)
				{
					for (i = 0; i < eliteList.Count; ++i)
					{
						// Method 10 places elites on the midline at the camera-born X; otherwise
						// the script's method is used.
						posGenerateMethod = !curData.getEliteRandomPos() ? 10 : curData.getNpcPosGenerateMethod();
						SuperDebug.Log(10, "Create a EliteNPC !!");
						CreateNpcPositionF(eliteList[i], posGenerateMethod);
					}
				}
			}
			List<NpcCreateInfoV3> smallBossList = curData.getSmallBossList(curWave);
			if (smallBossList != null)
			{
				if (smallBossList.Count > 0)
				{
					for (i = 0; i < smallBossList.Count; ++i)
					{
						posGenerateMethod = !curData.getSmallBossRandomPos() ? 10 : curData.getNpcPosGenerateMethod();
						SuperDebug.Log(10, "Create a small boss NPC !!!");
						CreateNpcPositionF(smallBossList[i], posGenerateMethod);
					}
				}
			}
			CreateStaticFireNPC();
			for (i = 0; i < curData.getVirusPoolSpecs(curWave); ++i)
			{
				posGenerateMethod = curData.getFirePosGenerateMethod();
				CreateVirusPool(posGenerateMethod);
			}
			for (i = 0; i < curData.getWideFireSpecs(curWave); ++i)
			{
				CreateCorner();
			}
			for (i = 0; i < curData.getClearFireSpecs(curWave); ++i)
			{
				CheckTaskCreateStaticFire();
				CheckTaskCreateWideFire();
				mMovingFireTimer = -1f;
			}
			for (i = 0; i < curData.getThiefCreateSpecs(curWave); ++i)
			{
				NpcCreateInfoV3 thiefInfo = curData.getThiefCreateInfo();
				// For thieves the NPC type comes from this constant, not from thiefInfo; only
				// stats are read from the script.
				int curThief = 805308160;
				SuperDebug.Log(10, "Create a thief NPC !");
				CreateNpc(curThief, GetLeftBornForEliteCompact(), Random.Range(GetUpBorderY(), GetDownBorderY()), false, null,
					thiefInfo.presetHP, thiefInfo.presetAtk, thiefInfo.presetDef, thiefInfo.presetSpeed);
			}
			bool mLevelRoute;
			NpcCreateInfoV3 EliteNPC;
			// Outbreak waves apply only to NPCIndex 3 or 400, and only when a task ID is set.
			if (((NPCIndex == 3) || (NPCIndex == 400))
			    && TaskUniqueID != 0)
			{
				for (i = 0; i < curData.getDoOutbreakSpecs(curWave); ++i)
				{
					base.DoOutbreak();
					mLevelRoute = LevelGeneralLogicV2.randomLevelRouteLogic();
					EliteNPC = curData.getEliteNpcInfo(mLevelRoute);
					posGenerateMethod = curData.getNpcPosGenerateMethod();
					CreateNpcPositionF(EliteNPC, posGenerateMethod);
				}
			}
			if (curData.getCreateNormalNpcRegularly(curWave))
			{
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
			if (curData.getHasNormalNpcRange(curWave))
			{
				base.DoOutbreak();
			}
			if (curData.getHasNormalNpcWave(curWave))
			{
				base.NormalNpcWave();
			}
			List<int> CreatureConfig = curData.getCreatureConfig(curWave);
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
			if (curData.getElementEvent(curWave))
			{
				var TempNPC_A = NormalSafeNpcRequest((FactionID)1);
			}
			if (curData.getErmuEvent(curWave))
			{
				var TempNPC_B = NormalSafeNpcRequest((FactionID)2);
			}
			curWave++;
			// After the final wave, the boss stage starts when the NPC count reaches zero.
			if (curData.getNumWaves() == curWave)
			{
				var listener = NpcLeftCountTriggerV2(0, NpcLeftZeroBossLocation);
			}
		}

		private void Create_a_Partner()
		{
			// The wave metronome pauses until every NPC, the partner included, is gone, and then
			// resumes.
			mCoreTimeMetronome.PauseMetronome();
			var num = NpcLeftCountTrigger(0,Create_a_Partner181);
		}

		public void Create_a_Partner181()
		{
			mCoreTimeMetronome.ResumeMetronome();
		}

		protected void CreateNpcPositionF(NpcCreateInfoV3 preset, int posGenerateMethod)
		{
			// While enemies are invisible, nothing is spawned and no death or born hooks are
			// registered.
			if (MonoBasicLevel.levelManager.IsEnemyInvisible())
			{
				return;
			}

			float borderUp = GetUpBorderY();
			float borderDown = GetDownBorderY();
			Vector3 realSpawnPosition = default(Vector3);
			bool flag2;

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
				realSpawnPosition.x = Random.Range(200, 300);
			}
			else if (TaskMode == 48)
			{
				realSpawnPosition.x = realSpawnPosition.x < 300 ? 300 : realSpawnPosition.x;
				realSpawnPosition.x = realSpawnPosition.x > 1100 ? 1100 : realSpawnPosition.x;
			}

			// The skill list is flattened as all skill IDs followed by all levels. For example,
			// [8,3] with levels [0,0] becomes [8,3,0,0]. This mutates the preset, so reusing the
			// same preset appends the levels again.
			if (preset.presetEliteSkill != null)
			{
				if (preset.presetEliteSkill.Count == preset.presetEliteSkillLevel.Count)
				{
					preset.presetEliteSkill.AddRange(preset.presetEliteSkillLevel);
				}
				else
				{
					SuperDebug.Log(10, "Elite preset error, missing preset for a elite skill!");
					throw new InvalidStateException();
				}
			}

			int uniNpcID;
			// Task 5 with pos 0 drops elite skills.
			if (preset.pos != 0) uniNpcID = CreateNpc(preset.npctype, preset.pos, (int)realSpawnPosition.x, (int)realSpawnPosition.z, flag2, preset.presetEliteSkill, preset.presetHP, preset.presetAtk, preset.presetDef, preset.presetSpeed);
			else
			{
				if (TaskMode == 5)
				{
					uniNpcID = CreateNpc(preset.npctype, (int)realSpawnPosition.x, (int)realSpawnPosition.z, flag2, null,
										preset.presetHP, preset.presetAtk, preset.presetDef, preset.presetSpeed);
				}
				else
				{
					uniNpcID = CreateNpc(preset.npctype, (int)realSpawnPosition.x, (int)realSpawnPosition.z, flag2, preset.presetEliteSkill,
										preset.presetHP, preset.presetAtk, preset.presetDef, preset.presetSpeed);
				}
			}

			switch (TaskMode)
			{
				case 32:
				{
					OnNpcDieOneKill(uniNpcID, _task032);
					break;
				}
				case 33:
				{
					OnNpcDieOneKill(uniNpcID, _task033);
					break;
				}
			}

			// These hooks store per-NPC values in shared fields, so the last NPC created in a wave
			// sets the value every registered hook reads.
			if (preset.hpDropChance > 0)
			{
				extraDropTrigger = preset.hpDropChance;
				OnNpcDie(uniNpcID, HpDropCustom);
			}

			if (preset.hpDamageDropChance > 0)
			{
				extraDropRate = preset.hpDamageDropChance;
				OnNpcDie(uniNpcID, HpDamageDropCustom);
			}

			if (preset.skillChance > 0f)
			{
				TriggerSkillOnHpRatioDrop(uniNpcID, preset.skillChance, preset.skillID, SpawnSkillByChance);
			}

			if (preset.npcHasteAfterCreateTime > 0)
			{
				_hasteTimer = preset.npcHasteAfterCreateTime;
				OnNpcBorn(uniNpcID, _hasteNpcAfterTimer);
			}
			if (preset.npcHasteAfterDieTime > 0)
			{
				_hasteTimer2 = preset.npcHasteAfterDieTime;
				OnNpcDie(uniNpcID, _hasteDieAfterTimer);
			}

			if (preset.npcShield > 0)
			{
				_addShield = preset.npcShield;
				OnNpcBorn(uniNpcID, _shieldAfterCreate);
			}

			if (preset.removeShieldTime > 0)
			{
				_removeShield = preset.removeShieldTime;
				OnNpcDie(uniNpcID, _shieldAfterRemove);
			}
		}

		private void CreateVirusPool(int posGenerateMethod)
		{
			float left = GetUpBorderY();
			float right = GetDownBorderY();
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
			// Fire strength is 3 scaled by the difficulty rate; __get_hardLevel() must be a valid
			// index into hardLevelRate.
			float firePoint = 3f * NPCData.hardLevelRate[__get_hardLevel()];
			int num = CreateSpecialFire((int)realSpawnPosition.x, (int)realSpawnPosition.z, firePoint).GetNpcID();
			mLaserFireList.Add(num);
		}

		private void CreateCorner()
		{
			SuperDebug.Log(10, "CreateWideFire");
			Vector3 GetRandomWideFirePosition = default(Vector3);
			GetRandomWideFirePosition.x = Get_40location();
			float num = 1f;
			float num2 = 0f;
			//加入静电
			float PowerfieldPoint = 3f * NPCData.hardLevelRate[__get_hardLevel()];
			int num3 = CreateWideFire((int)GetRandomWideFirePosition.x, PowerfieldPoint, num, num2).GetNpcID();
			mWideFireList.Add(num3);
		}

		private void GenerateCreature(int inputId)
		{
			base.CreateNpcAt(inputId, Get_80Location(), Random.Range(GetUpBorderY(), GetDownBorderY()), true);
		}

		private void CreateLineFire(float fDirection)
		{
			Vector3 aimPosition = GetAimPlantPosition();
			int x = (int)aimPosition.x + Random.Range(-100, 100);
			int z = (int)GetAimPlantPosition().z + Random.Range(-50, 50);
			int num;
			// A direction of zero or above gives -1, and a negative direction gives 1.
			if (fDirection >= 0)
				num = -1;
			else
				num = 1;
			SuperDebug.Log(10, "fireDirection =" + num);
			var powerfield = new FireLine(x, z, num);
			mPowerfieldList.Add(powerfield);
		}

		protected virtual void CreateStaticFireNPC()
		{
			int num = 0;
			//加入静电
			while (num < curData.getCreateFireSpecs(curWave))
			{
				List<int> firelist = curData.get_FireList_120hard();
				int GetARandomPointInRigion = CreateWideFireAndFoundation(Get_80Location(), Random.Range(GetUpBorderY(), GetDownBorderY()), firelist, true);
				num++;
			}
		}

		public void NpcLeftZeroBossLocation()
		{
			ResetMetronomeOnBoss();
			Create_Boss_Mission_6_Result();
		}

		protected void ResetMetronomeOnBoss()
		{
			mMovingFireTimer = -1;
			mBossTimer201 = -1;
			mBossTimer402 = -1;
		}

		protected void CheckTaskCreateStaticFire()
		{
			SuperDebug.Log(10, "DeleteAllStaticFire");
			int num = 0;
			while (num < mLaserFireList.Count)
			{
				DeleteNpcID(mLaserFireList[num]);
				num++;
			}
			mLaserFireList.Clear();
		}

		protected void CheckTaskCreateWideFire()//删除炮台
		{
			for (int i = 0; i < mWideFireList.Count; i++)
			{
				DeleteWideFire(mWideFireList[i]);
				SuperDebug.Log(10,"DeleteAllWideFire ID:" + mWideFireList[i]);
			}
			mWideFireList.Clear();
		}

		public void Create_Boss_Mission_6_Result()
		{
			SuperDebug.Log(10, "CreateFinalDestination");
			float borderUp = GetUpBorderY();
			float borderDown = GetDownBorderY();
			// The boss is placed at x 680 on the vertical midline. In task 1 this also turns on
			// the orb and thunder loop in CheckActionCoreFront.
			int num = GetARandomPointInRigion(272695552, GetMonsterPosition(), (int)(borderUp + borderDown) / 2);
			if (TaskMode == 1)
				metronomeFlag = true;
		}

		public override void LDUpdate()
		{
			base.LDUpdate();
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

		public override void OnLevelEnd()
		{
			if (TaskMode == 22 || TaskMode == 23 || TaskMode == 41)
			{
				LDV3Data.setTaskTimeout();
			}
		}

		private void CheckTaskCreateMovingFire()
		{
			// Fields start at zero, so the first line fires on the first frame after the interval
			// becomes positive.
			if (mMovingFireTimer > 0)
			{
				mYinYangTimer -= Time.deltaTime; //降低
				if (mYinYangTimer <= 0)
				{
					// The int overload returns -1 or 0, so the direction is -1 or 0, which
					// CreateLineFire maps to 1 or -1.
					float direction = Random.Range(-1, 1);
					CreateLineFire(direction);
					mYinYangTimer = mMovingFireTimer;
				}
			}

			int j = 0;
			while (j < mPowerfieldList.Count)
			{
				int num = (int)mPowerfieldList[j].GetPowerFieldX();
				int LineposZ = (int)mPowerfieldList[j].GetPowerFieldZ();
				int num2 = 2;
				float num3 = 150f;
				int num4 = mPowerfieldList[j].GetPowerFieldCount();
				int powerCoun = mPowerfieldList[j].GetUnSetFlag();
				mPowerfieldList[j].AddToNpcTimer(Time.deltaTime);
				if (mPowerfieldList[j].GetNpcTimer() <= 0)
				{
					// Each step moves 150 units along the line from its origin, and the damage is
					// doubled relative to static fire.
					int num5 = CreateSpecialFire((int)(num + num4 * powerCoun * num3), LineposZ, 3f * NPCData.hardLevelRate[__get_hardLevel()] * num2)
						.GetNpcID();
					mPowerfieldList[j].SetPowerNpcID(num5);
					mPowerfieldList[j].AddToNpcCount();
					mPowerfieldList[j].CheckPowerArea();
					if (mPowerfieldList[j].GetPowerFieldCount() >= 2)
					{
						DeleteNpcID(mPowerfieldList[j].GetPowerNpcID(0));
						mPowerfieldList[j].AddToPowerListCount();
					}
					if (mPowerfieldList[j].GetPowerFieldCount() >= 10)
					{
						for (int k = 0; k < mPowerfieldList[j].GetTotalNumPowerNpc(); k++)
						{
							DeleteNpcID(mPowerfieldList[j].GetPowerNpcID(k));
						}
						// After RemoveAt, j still increments, so the next line is skipped for this
						// frame.
						mPowerfieldList.RemoveAt(j);
					}
				}
				j++;
			}
		}

		private void CheckTaskCreateMovingBossElecSwirlCore()
		{
			if (mBossTimer201 > 0)
			{
				mNpc023Timer -= Time.deltaTime;
				if (mNpc023Timer <= 0)
				{
					float y = NPC_80_Data.GetSwirlDamage(__get_hardLevel());
					float z = 100f;
					float w = 160f;
					int x = (int)(GetAimPlantPosition().x + Random.Range(-300, 300));
					int npc023Y = Random.Range(GetUpBorderY(), GetDownBorderY());
					BossElectSwirl mode =
					MonoBasicLevel.levelManager.GetNpcModelFactory().CreateBossElectSwirl(x, npc023Y, -1, y, z, w);
					mNpc023Timer = mBossTimer201;
				}
			}
		}

		private void CheckTaskCreateMovingBackMissle()
		{
			if (mBossTimer402 > 0)
			{
				mBossTimer -= Time.deltaTime;
				if (mBossTimer <= 0)
				{
					MonoBasicLevel.levelManager.GetSoundManager().PlaySound(
						"Audio/Sound/NPC/NPC400/NPC400RadioSound", false, false);
					BackMissle missle = MonoBasicLevel.levelManager.GetNpcModelFactory().CreateBackMissle(true, NPC_400_Data.GetMissileDamage(__get_hardLevel()));
					// The int overload adds -1 or 0, so the interval only ever shrinks or stays
					// the same.
					mBossTimer402 += Random.Range(-1, 1);
					mBossTimer = mBossTimer402;
				}
			}
		}

		private void _tsLoadLevelAttributes()
		{
			levelAttrForStageIDForSecondVal = new LevelDesignGatheredData();
			levelAttrForStageIDForSecondVal.playMode = 0;
			levelAttrForStageIDForSecondVal.levelDif = curData.getHardLevel();
			levelAttrForStageIDForSecondVal.NPCIndex = NPCIndex;
		}

		public int Get_80Location()
		{
			return Random.Range(200, 1000);
		}

		public int Get_320_Location()
		{
			// The sign is -1 or +1, so the result is 680 ± [400,900): -220..279 or 1080..1579.
			int num = Random.Range(0, 2) * 2 - 1;
			return 680 + num * Random.Range(400, 900);
		}

		public int Get_40location()
		{
			int num = Random.Range(0, 2) * 2 - 1;
			// The result is 680 ± [500,600): 80..179 or 1180..1279.
			return 680 + num * Random.Range(500, 600);
		}

		public int GetLeftBornForEliteCompact()
		{
			return (int)GetCameraBornX().x;
		}

		public int GetLeftBornForElite()
		{
			return !IsIn_320For350(NpcFixPos) ? (int)(NpcFixPos.x) : (int)(NpcFixPos2.x);
		}

		public Vector3 GetCameraBornX()
		{
			int num = 3;
			float value = 230f;
			float value2 = 1130f;
			float leftx = GetUpBorderY();
			float rightx = GetDownBorderY();
			Vector3 gcv = Vector3.zero;
			// Up to three tries are made to avoid the blocked region; after that the third sample
			// is used anyway.
			for (int i = 0; i < num; i++)
			{
				gcv.x = Random.Range(value, value2);
				gcv.z = Random.Range(leftx, rightx);
				if (!IsIn_320For350(gcv))
				{
					break;
				}
			}
			return gcv;
		}

		public override int[] GetNPCTypeList()
		{
			List<int> list = curData.get_NPCTypeList_40hard();
			int[] aRRAY = new int[(list.Count)];
			list.CopyTo(aRRAY);
			SuperDebug.Log(10, "GetNPCTypeList:" + LDUtils.IntArrayToString(aRRAY));
			return aRRAY;
		}

		public override int __get_hardLevel()
		{
			return curData.getHardLevelValue();
		}

		public override int GetMetronomeCoreCounter()
		{
			return curWave;
		}

		public override int CheckGameMode()
		{
			return 0;
		}

		public override int GetTryTime()
		{
			return (curData.GetRetryTimes() >= 0) ? curData.GetRetryTimes() : 0;
		}

		public override float GetNpcGenFreq()
		{
			// Without a hard NPC setting and with retries allowed, the frequency is zero.
			if (!curData.HasNpcHard())
			{
				if (curData.GetRetryTimes() > 0)
				{
					return 0;
				}
			}
			return extraDropTrigger;
		}

		public override int GetCollideNumLimit()
		{
			return 1;
		}

		public override int GetElixirNumLimit()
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

		private int getMetroCameraLSafe()
		{
			return NormalNpcTypeFixStart;
		}

		private void RefreshBossPosition()
		{
			float BossPosRandX =
				Random.Range(MonoBasicLevel.levelManager.getCameraXMin(), MonoBasicLevel.levelManager.getCameraXMax());
			float BossPosRandZ =
				Random.Range(MonoBasicLevel.levelManager.getCameraZMin(), MonoBasicLevel.levelManager.getCameraZMax());

			MonoBasicLevel.levelManager.GetNpcModelFactory().CreateBossElectThunder((int)BossPosRandX, (int)BossPosRandZ, 2500f, 100f, 120f);
		}

		private void BossMonstersCreate()
		{
			OrbMissionAwardTimer -= Time.deltaTime;
			if (OrbMissionAwardTimer < 0)
			{

				RefreshBossPosition();
				OrbMissionAwardTimer = BossCreateMigFreq;
			}

		}

		private void RefreshFront()
		{
			// The interval moves from ShortenSpeed to MinInterval1Sec as the waves progress. For
			// example, wave 5 of 10 gives the midpoint.
			float creationShortenInterval = Mathf.Lerp(ShortenSpeed, MinInterval1Sec, Mathf.Min(1f * curWave / curData.getNumWaves(), 1));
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

			// Points are resampled until Z falls within the camera band; X is not clamped.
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

			MonoBasicLevel.levelManager.GetNpcModelFactory().CreateBossElectThunder((int)spawnX, (int)spawnZ, MinInterval * NPCData.hardLevelRate[__get_hardLevel()], 100f, 120f);
		}


		private void CheckActionCoreFront()
		{
			RefreshFront();
			if (metronomeFlag)
			{
				// The sentinel -99999 means the timer has not started; the first orb waits
				// BossMissionAwardFreq (4 seconds), then repeats every BossCreateMigFreq (0.032
				// seconds).
				if (OrbMissionAwardTimer < -99998)
					OrbMissionAwardTimer = BossMissionAwardFreq;
				BossMonstersCreate();
			}
		}

	}
}
