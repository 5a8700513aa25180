/*
 * Scripts a stage through callback triggers that are checked each frame, counters of the NPCs,
 * thieves and static objects it spawned, timers, and a small text command machine. The spawn
 * helpers create entities through the level manager, record their runtime ids and register die
 * triggers. BaseUpdate later spots each death, lowers the matching counter and fires the count
 * triggers waiting on it. BaseUpdate also advances the level clock that time triggers compare
 * against, and ticks the kill-all and level-end countdowns. StartStateMachine feeds short commands
 * to ExecNextCommand, whose wait commands register triggers that call it again, so the script
 * advances step by step.
 */
using System;
using System.Collections.Generic;
using MoleExceptions;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Concrete stage designs derive from this type; the protected constructor means it is only
	/// created through them. Trigger entries are one-shot and removed right after their callback
	/// runs, except player-die triggers, which stay until their NPC is no longer alive.
	/// </summary>
	public class BaseLevelDesignExt : BaseLevelDesign
	{
		/// <summary>
		/// Creates each trigger list and the spawn container list; the other collections come from
		/// field initializers. The counters and level clock start at their defaults and are zeroed
		/// again in BaseStartPreShow.
		/// </summary>
		protected BaseLevelDesignExt()
		{
			this._timeTriggerList = new List<TimeTrigger>();
			this._thiefDieTriggerList = new List<ThiefDieTrigger>();
			this._thiefLeftCountTriggerList = new List<ThiefLeftCountTrigger>();
			this._staticObjectDieTriggerList = new List<StaticObjectDieTrigger>();
			this._staticObjectLeftCountTriggerList = new List<StaticObjectLeftCountTrigger>();
			this._npcBornTriggerList = new List<NpcBornTrigger>();
			this._npcBornTriggerList2 = new List<NpcBornTrigger>();
			this._npcDieTriggerList = new List<NpcDieTrigger>();
			this._npcDieTriggerList2 = new List<NpcDieTrigger>();
			this._npcHpRatioTriggerList = new List<NpcHpRatioTrigger>();
			this._npcDieCountTriggerList = new List<NpcDieCountTrigger>();
			this._npcLeftCountTriggerList = new List<NpcLeftCountTrigger>();
			this._npcLeftCountTriggerListV2 = new List<NpcLeftCountTriggerV2>();
			this._playerDieTriggerList = new List<PlayerDieTrigger>();
			this._playerAmmoOutTriggerList = new List<PlayerAmmoOutTrigger>();
			this._spawnContainerList = new List<int>();
		}

		/// <summary>
		/// distance is an absolute x handed straight to AddDistanceTrigger, unlike
		/// AddTriggerAfterDistance, which measures from the player.
		/// </summary>
		public void AddTriggerAtDistance(float distance, Action OnReach)
		{
			this.AddDistanceTrigger(distance, OnReach);
		}

		/// <summary>
		/// Turns a relative distance into an absolute x: with the player at x 400 and dDistance
		/// 150, the callback waits for x 550.
		/// </summary>
		public void AddTriggerAfterDistance(float dDistance, Action OnReach)
		{
			this.AddDistanceTrigger(this.GetPlayerPosition().x + dDistance, OnReach);
		}

		/// <summary>
		/// The target is fixed when the trigger is registered. At level time 12.3 with timeToAdd 2,
		/// the trigger fires on the first unpaused BaseUpdate whose clock exceeds 14.3. Keep the
		/// returned trigger to cancel it with DeleteTimeTriggerAt.
		/// </summary>
		public TimeTrigger AddTriggerAfterTime(float timeToAdd, Action OnReach)
		{
			TimeTrigger timeTrigger = new TimeTrigger(this._levelTime + timeToAdd, OnReach);
			this._timeTriggerList.Add(timeTrigger);
			return timeTrigger;
		}

		/// <summary>
		/// Removing a trigger that already fired or was never added leaves the list unchanged.
		/// </summary>
		public void DeleteTimeTriggerAt(TimeTrigger trigger)
		{
			bool flag = this._timeTriggerList.Remove(trigger);
		}

		/// <summary>
		/// BaseUpdate polls this. The callback runs once, on the first unpaused frame where
		/// IsStaticObjectAlive is false for the id, and that includes ids that never existed.
		/// </summary>
		public void TriggerWhenStaticObjectDie(int uniqueId, Action TriggerEvent)
		{
			StaticObjectDieTrigger staticObjectDieTrigger = new StaticObjectDieTrigger(uniqueId, TriggerEvent);
			this._staticObjectDieTriggerList.Add(staticObjectDieTrigger);
		}

		/// <summary>
		/// If the alive static object count is already at or below countLeft, the callback runs at
		/// once and null is returned, so callers must handle a null trigger. Otherwise
		/// OnAliveStaticObjectDie fires it when the count reaches countLeft; with 5 alive and
		/// countLeft 2, it fires on the third death.
		/// </summary>
		public StaticObjectLeftCountTrigger AddStaticObjectLeftCountTrigger(int countLeft, Action TriggerEvent)
		{
			if (this._staticObjectCount <= countLeft)
			{
				TriggerEvent();
				return null;
			}
			StaticObjectLeftCountTrigger staticObjectLeftCountTrigger = new StaticObjectLeftCountTrigger(countLeft, TriggerEvent);
			this._staticObjectLeftCountTriggerList.Add(staticObjectLeftCountTrigger);
			return staticObjectLeftCountTrigger;
		}

		/// <summary>
		/// A null trigger, as returned when the event fired at once, is simply not found and
		/// nothing changes.
		/// </summary>
		public void DeleteStaticObjectLeftCountTrigger(StaticObjectLeftCountTrigger trigger)
		{
			this._staticObjectLeftCountTriggerList.Remove(trigger);
		}

		/// <summary>
		/// Checked through IsNpcAlive, so an id this design queued but has not yet seen standing
		/// still counts as alive.
		/// </summary>
		public void TriggerWhenThiefDie(int uniqueId, Action TriggerEvent)
		{
			ThiefDieTrigger thiefDieTrigger = new ThiefDieTrigger(uniqueId, TriggerEvent);
			this._thiefDieTriggerList.Add(thiefDieTrigger);
		}

		/// <summary>
		/// Counts against _thiefCount, which only ExtCreateThiefNPC raises. The callback runs at
		/// once and null is returned when that count is already at or below countLeft; otherwise
		/// OnAliveThiefDie fires it.
		/// </summary>
		public ThiefLeftCountTrigger AddThiefLeftCountTrigger(int countLeft, Action TriggerEvent)
		{
			if (this._thiefCount <= countLeft)
			{
				TriggerEvent();
				return null;
			}
			ThiefLeftCountTrigger thiefLeftCountTrigger = new ThiefLeftCountTrigger(countLeft, TriggerEvent);
			this._thiefLeftCountTriggerList.Add(thiefLeftCountTrigger);
			return thiefLeftCountTrigger;
		}

		public void DeleteThiefLeftCountTrigger(ThiefLeftCountTrigger trigger)
		{
			bool flag = this._thiefLeftCountTriggerList.Remove(trigger);
		}

		/// <summary>
		/// The callback gets the id once the NPC has finished its birth, or once it is no longer
		/// alive. The entry is then removed, so the callback runs once whether or not the NPC ever
		/// stood.
		/// </summary>
		public void TriggerWhenNpcBorn(int uniqueId, OnNpcBorn TriggerEvent)
		{
			NpcBornTrigger npcBornTrigger = new NpcBornTrigger(uniqueId, TriggerEvent);
			this._npcBornTriggerList.Add(npcBornTrigger);
		}

		/// <summary>
		/// Kept in a second list that BaseUpdate polls right after the first. Both kinds can fire
		/// in the same frame, but callbacks from the first list run first.
		/// </summary>
		public void TriggerWhenNpcBorn2(int operatorUniqueId, OnNpcBorn TriggerEvent2)
		{
			NpcBornTrigger npcBornTrigger = new NpcBornTrigger(operatorUniqueId, TriggerEvent2);
			this._npcBornTriggerList2.Add(npcBornTrigger);
		}

		/// <summary>
		/// The callback receives the id when IsNpcAlive turns false. OnSpawnNpcAddToAlive relies on
		/// this to drive the alive NPC counter.
		/// </summary>
		public void TriggerWhenNpcDie(int uniqueId, OnNpcDie TriggerEvent)
		{
			NpcDieTrigger npcDieTrigger = new NpcDieTrigger(uniqueId, TriggerEvent);
			this._npcDieTriggerList.Add(npcDieTrigger);
		}

		/// <summary>
		/// Same as TriggerWhenNpcDie but in the second list, which BaseUpdate polls after the
		/// first.
		/// </summary>
		public void TriggerWhenNpcDie2(int operatorUniqueId, OnNpcDie TriggerEvent2)
		{
			NpcDieTrigger npcDieTrigger = new NpcDieTrigger(operatorUniqueId, TriggerEvent2);
			this._npcDieTriggerList2.Add(npcDieTrigger);
		}

		/// <summary>
		/// Picks one destination near the operator NPC and moves each listed NPC there at once
		/// through MoveNpcTo. The operator must be a living NPC, because a null from
		/// GetNpcByUniqueId makes the first pass of the loop fail.
		/// </summary>
		public void MoveOtherNpcAround(int operatorUniqueId, List<int> monsterIds)
		{
			BaseNPC baseNPC = this.GetNpcByUniqueId(operatorUniqueId);
			for (int i = 0; i < monsterIds.Count; i++)
			{
				// In this vector, x is world x and y stands for world z.
				Vector2 zero = Vector2.zero;
				if (baseNPC.IsBoss())
				{
					// Boss: the point halfway between the boss and the player, moved 100 further
					// in z when it lies below 200. With the boss at z 80 and the player at 60, the
					// midpoint 70 becomes 170; a midpoint of 250 stays. Every listed NPC gets the
					// same point.
					zero.x = (baseNPC.GetPosition().x + MonoBasicLevel.levelManager.GetPlayerManager().GetPlayerPosition2D().x) / 2f;
					zero.y = (baseNPC.GetPosition().z + MonoBasicLevel.levelManager.GetPlayerManager().GetPlayerPosition2D().y) / 2f;
					zero.y = ((zero.y >= 200f) ? zero.y : (zero.y + 100f));
				}
				else
				{
					// Non-boss: a random offset of 0 to 100 on each axis, drawn anew for each
					// listed NPC.
					zero.x = baseNPC.GetPosition().x + 100f * UnityEngine.Random.value;
					zero.y = baseNPC.GetPosition().z + 100f * UnityEngine.Random.value;
				}
				// Coordinates are truncated to ints. Ids that are not living NPCs are passed over
				// inside MoveNpcTo.
				this.MoveNpcTo(monsterIds[i], (int)zero.x, (int)zero.y);
			}
		}

		/// <summary>
		/// BaseUpdate fires this each time the NPC's hp falls past another dropPercent step of its
		/// first-seen hp, and drops the trigger once the NPC is gone. newNpcIds is handed to the
		/// callback unchanged.
		/// </summary>
		public void TriggerWhenNpcHpRatioDrop(int uniqueId, float dropPercent, List<int> newNpcIds, OnTriggerNPCHpRatioDrop TriggerEvent)
		{
			NpcHpRatioTrigger npcHpRatioTrigger = new NpcHpRatioTrigger(uniqueId, dropPercent, newNpcIds, TriggerEvent);
			this._npcHpRatioTriggerList.Add(npcHpRatioTrigger);
		}

		/// <summary>
		/// BaseUpdate calls back with the id on every unpaused frame in which the operator is dead
		/// and this NPC is alive. The trigger is removed only once the NPC is no longer alive.
		/// </summary>
		public void TriggerWhenPlayerDie(int uniqueId, OnTriggerPlayerDie TriggerEvent)
		{
			PlayerDieTrigger playerDieTrigger = new PlayerDieTrigger(uniqueId, TriggerEvent);
			this._playerDieTriggerList.Add(playerDieTrigger);
		}

		/// <summary>
		/// Fires with false and is then removed, on the first unpaused frame in which IsInWaveCD
		/// reports that none of the design's own NPCs stand.
		/// </summary>
		public void TriggerWhenPlayerAmmoOut(OnContinueFunc TriggerEvent)
		{
			PlayerAmmoOutTrigger playerAmmoOutTrigger = new PlayerAmmoOutTrigger(TriggerEvent);
			this._playerAmmoOutTriggerList.Add(playerAmmoOutTrigger);
		}

		/// <summary>
		/// Counts deaths from now on, not survivors: with countLeft 3, the callback runs on the
		/// third NPC death that OnAliveNpcDie handles. A count below 1 runs the callback at once.
		/// </summary>
		public void TriggerAfterKilledNPC(int countLeft, Action TriggerEvent)
		{
			if (countLeft < 1)
			{
				TriggerEvent();
				return;
			}
			NpcDieCountTrigger npcDieCountTrigger = new NpcDieCountTrigger(countLeft, TriggerEvent);
			this._npcDieCountTriggerList.Add(npcDieCountTrigger);
		}

		/// <summary>
		/// Compares against _npcCount, the NPCs made by the Ext create helpers that have not died.
		/// When that count is already at or below countLeft, the callback runs at once and null is
		/// returned.
		/// </summary>
		public NpcLeftCountTrigger AddNpcLeftCountTrigger(int countLeft, Action TriggerEvent)
		{
			if (this._npcCount <= countLeft)
			{
				TriggerEvent();
				return null;
			}
			NpcLeftCountTrigger npcLeftCountTrigger = new NpcLeftCountTrigger(countLeft, TriggerEvent);
			this._npcLeftCountTriggerList.Add(npcLeftCountTrigger);
			return npcLeftCountTrigger;
		}

		public void DeleteNpcLeftCountTrigger(NpcLeftCountTrigger trigger)
		{
			bool flag = this._npcLeftCountTriggerList.Remove(trigger);
		}

		/// <summary>
		/// Counts with the NPC manager's GetAliveNPCNetCount, so NPCs not spawned by this design
		/// count as well. BaseUpdate polls it every frame rather than only on deaths.
		/// </summary>
		public NpcLeftCountTriggerV2 AddNpcLeftCountTriggerV2(int args_countLeft, Action TriggerEvent)
		{
			if (MonoBasicLevel.levelManager.GetNpcManager().GetAliveNPCNetCount() <= args_countLeft)
			{
				TriggerEvent();
				return null;
			}
			NpcLeftCountTriggerV2 npcLeftCountTriggerV = new NpcLeftCountTriggerV2(args_countLeft, TriggerEvent);
			this._npcLeftCountTriggerListV2.Add(npcLeftCountTriggerV);
			return npcLeftCountTriggerV;
		}

		/// <summary>
		/// 0 is the id of a failed spawn and is ignored. Each counted NPC gets its own die trigger,
		/// so OnAliveNpcDie lowers the count when BaseUpdate sees that NPC gone.
		/// </summary>
		protected virtual void OnSpawnNpcAddToAlive(int runtimeId)
		{
			if (runtimeId == 0)
			{
				return;
			}
			this._npcCount++;
			this.TriggerWhenNpcDie(runtimeId, new OnNpcDie(this.OnAliveNpcDie));
		}

		/// <summary>
		/// Thieves are NPCs, so they use the NPC die list, but with OnAliveThiefDie as the handler.
		/// They lower _thiefCount, not _npcCount.
		/// </summary>
		protected virtual void OnSpawnThiefAddToAlive(int runtimeId)
		{
			if (runtimeId == 0)
			{
				return;
			}
			this._thiefCount++;
			this.TriggerWhenNpcDie(runtimeId, new OnNpcDie(this.OnAliveThiefDie));
		}

		/// <summary>
		/// Static objects use their own die list, polled through IsStaticObjectAlive; a 0 id is
		/// ignored as for NPCs.
		/// </summary>
		protected virtual void OnSpawnStaticObjectAddToAlive(int runtimeId)
		{
			if (runtimeId == 0)
			{
				return;
			}
			this._staticObjectCount++;
			this.TriggerWhenStaticObjectDie(runtimeId, new Action(this.OnAliveStaticObjectDie));
		}

		/// <summary>
		/// Runs from the die trigger armed at spawn. A count below zero is reset to 0 before the
		/// exception, so the counter stays usable if a caller catches it.
		/// </summary>
		protected virtual void OnAliveStaticObjectDie()
		{
			this._staticObjectCount--;
			if (this._staticObjectCount < 0)
			{
				this._staticObjectCount = 0;
				throw new InvalidStateException("staticobject count error !");
			}
			// Every trigger whose threshold is now reached fires in the same call. The i-- after
			// RemoveAt makes the loop check the entry that slid into slot i.
			for (int i = 0; i < this._staticObjectLeftCountTriggerList.Count; i++)
			{
				StaticObjectLeftCountTrigger staticObjectLeftCountTrigger = this._staticObjectLeftCountTriggerList[i];
				bool flag = this._staticObjectCount <= staticObjectLeftCountTrigger.GetCountLeft();
				if (flag)
				{
					staticObjectLeftCountTrigger.GetTriggerEvent()();
					this._staticObjectLeftCountTriggerList.RemoveAt(i);
					i--;
				}
			}
		}

		/// <summary>
		/// Same flow as the static object handler, except that a negative count is only logged.
		/// </summary>
		protected virtual void OnAliveThiefDie(int os_id)
		{
			this._thiefCount--;
			if (this._thiefCount < 0)
			{
				this._thiefCount = 0;
				SuperDebug.Log(10, "_thiefCount count error !");
			}
			// The i-- after a removal cancels the following i++, so the same index is checked
			// again.
			int i = 0;
			while (i < this._thiefLeftCountTriggerList.Count)
			{
				ThiefLeftCountTrigger thiefLeftCountTrigger = this._thiefLeftCountTriggerList[i];
				bool flag = this._thiefCount <= thiefLeftCountTrigger.GetCountLeft();
				if (flag)
				{
					thiefLeftCountTrigger.GetTriggerEvent()();
					this._thiefLeftCountTriggerList.RemoveAt(i);
					i--;
				}
				i++;
			}
		}

		/// <summary>
		/// The log prints the count after this death, computed before the decrement.
		/// </summary>
		protected virtual void OnAliveNpcDie(int os_id)
		{
			this._npcKilledCount++;
			SuperDebug.Log(10, this._npcKilledCount + " npc killed." + (this._npcCount - 1) + " npc left");
			this._npcCount--;
			if (this._npcCount < 0)
			{
				this._npcCount = 0;
				throw new InvalidStateException("NPC count error !");
			}
			// Die-count triggers are decremented before left-count triggers are checked, so a
			// script waiting on either kind sees this death within the same call.
			int i = 0;
			while (i < this._npcDieCountTriggerList.Count)
			{
				NpcDieCountTrigger npcDieCountTrigger = this._npcDieCountTriggerList[i];
				npcDieCountTrigger.DecreaseCount();
				bool flag = npcDieCountTrigger.IsReached();
				if (flag)
				{
					npcDieCountTrigger.GetTriggerEvent()();
					this._npcDieCountTriggerList.RemoveAt(i);
					i--;
				}
				i++;
			}
			i = 0;
			while (i < this._npcLeftCountTriggerList.Count)
			{
				NpcLeftCountTrigger npcLeftCountTrigger = this._npcLeftCountTriggerList[i];
				bool flag2 = this._npcCount <= npcLeftCountTrigger.GetCountLeft();
				if (flag2)
				{
					npcLeftCountTrigger.GetTriggerEvent()();
					this._npcLeftCountTriggerList.RemoveAt(i);
					i--;
				}
				i++;
			}
		}

		protected int GetAliveStaticObjectCount()
		{
			return this._staticObjectCount;
		}

		/// <summary>
		/// Only NPCs from the Ext create helpers count here; thieves and static objects have their
		/// own counters.
		/// </summary>
		protected int GetAliveMonsterCount()
		{
			return this._npcCount;
		}

		protected int GetAliveThiefCount()
		{
			return this._thiefCount;
		}

		public void AddMetronome(BaseMetronome argsMetronome)
		{
			this._metronomeList.Add(argsMetronome);
		}

		public void RemoveMetronome(BaseMetronome argsMetronome)
		{
			bool flag = this._metronomeList.Remove(argsMetronome);
		}

		/// <summary>
		/// Each factory passes this design as the metronome's owner and starts it before returning
		/// it.
		/// </summary>
		protected RegularDistanceMetronome CreateRegularDistanceMetronome(float argsFirstLay, float argsFrequency, int argsMaxTimes, Action argsCallback)
		{
			RegularDistanceMetronome regularDistanceMetronome = new RegularDistanceMetronome(this, argsCallback, argsFirstLay, argsFrequency, argsMaxTimes);
			regularDistanceMetronome.Start();
			return regularDistanceMetronome;
		}

		protected RegularTimeMetronome CreateRegularTimeMetronome(float argsFirstLay, float argsFrequency, int argsFrequencyRandom, int argsMaxTimes, Action argsCallback)
		{
			RegularTimeMetronome regularTimeMetronome = new RegularTimeMetronome(this, argsCallback, argsFirstLay, argsFrequency, argsFrequencyRandom, argsMaxTimes);
			regularTimeMetronome.Start();
			return regularTimeMetronome;
		}

		protected DiscreteTimeMetronome CreateDiscreteTimeMetronome(List<float> argsTimeList, int argsFrequencyRandom, Action argsCallback)
		{
			DiscreteTimeMetronome discreteTimeMetronome = new DiscreteTimeMetronome(this, argsCallback, argsTimeList, argsFrequencyRandom);
			discreteTimeMetronome.Start();
			return discreteTimeMetronome;
		}

		/// <summary>
		/// m_CountDownBaseTime is added to every kill-all countdown opened later and to each
		/// free-fight round's pause.
		/// </summary>
		public void SetCountDownParameter(float defaultTime)
		{
			this.m_CountDownBaseTime = defaultTime;
		}

		public void AddKillAllSouvenir(KillAllCountDown argsSouvenir)
		{
			this.m_KASouvenirList.Add(argsSouvenir);
		}

		public void RemoveKillAllSouvenir(KillAllCountDown argsSouvenir)
		{
			this.m_KASouvenirList.Remove(argsSouvenir);
		}

		/// <summary>
		/// With SetCountDownParameter(5) and argsBaseCD 60, the countdown runs 65 seconds. The new
		/// countdown is not stored in this method.
		/// </summary>
		public void OpenKillAllCountDown(float argsBaseCD, OnContinueFunc argsPreShowEvent)
		{
			argsBaseCD += this.m_CountDownBaseTime;
			KillAllCountDown killAllCountDown = new KillAllCountDown(this, argsBaseCD, argsPreShowEvent);
			killAllCountDown.StartCountDown();
		}

		/// <summary>
		/// Same as OpenKillAllCountDown, with 2 passed as the extra constructor argument.
		/// </summary>
		public void OpenKillAllCountDownFromPreShow(float argsBaseCD, OnContinueFunc argsPreShowEvent)
		{
			argsBaseCD += this.m_CountDownBaseTime;
			KillAllCountDown killAllCountDown = new KillAllCountDown(this, argsBaseCD, argsPreShowEvent, 2);
			killAllCountDown.StartCountDown();
		}

		/// <summary>
		/// Enters free fight and pauses for the delay. The level-end countdown is ticked in
		/// BaseUpdate only while the operator lives, and a second call replaces the first
		/// countdown.
		/// </summary>
		protected void FinishLevel(float argsDelay, bool argsIsSuccess)
		{
			this.SetFreeFightState(true);
			this.SetPauseLTime(argsDelay);
			this.m_LevelEndCountDown = new LevelEndCountDown(this, argsDelay, argsIsSuccess);
			this.m_LevelEndCountDown.Start();
		}

		/// <summary>
		/// Ends the pre-show, then reports failure two seconds of level time later through a time
		/// trigger.
		/// </summary>
		public void TriggerWhenGuideTriggerDie()
		{
			base.EndLevelDesignPreShow();
			TimeTrigger timeTrigger = this.AddTriggerAfterTime(2f, new Action(this.guidetrigger_dietrigger_fail));
		}

		public void guidetrigger_dietrigger_fail()
		{
			base.SetLevelResult(false);
		}

		/// <summary>
		/// The success counterpart: ends the pre-show and reports success two seconds later.
		/// </summary>
		public void AfterGuideFinish()
		{
			base.EndLevelDesignPreShow();
			TimeTrigger timeTrigger = this.AddTriggerAfterTime(2f, new Action(this.guidetrigger_dietrigger_success));
		}

		public void guidetrigger_dietrigger_success()
		{
			base.SetLevelResult(true);
		}

		/// <summary>
		/// Every ExtCreateNPC overload ends in the nine-argument one. Forms without skipBorn pass
		/// true, and the WithBorn forms pass false.
		/// </summary>
		protected int ExtCreateNPC(int triggerId, int x, int z)
		{
			return this.ExtCreateNPC(triggerId, x, z, true, null, null, null, null, null);
		}

		protected int ExtCreateNPCWithBorn(int triggerId, int x, int z)
		{
			return this.ExtCreateNPC(triggerId, x, z, false, null, null, null, null, null);
		}

		protected int ExtCreateNPC(int triggerId, int x, int z, List<int> eliteTypeList, List<int> dropList)
		{
			return this.ExtCreateNPC(triggerId, x, z, true, eliteTypeList, dropList, null, null, null);
		}

		protected int ExtCreateNPCWithBorn(int triggerId, int x, int z, List<int> eliteTypeList, List<int> dropList)
		{
			return this.ExtCreateNPC(triggerId, x, z, false, eliteTypeList, dropList, null, null, null);
		}

		protected int ExtCreateNPC(int triggerId, int x, int z, bool skipBorn, List<int> eliteTypeList, List<int> dropList)
		{
			return this.ExtCreateNPC(triggerId, x, z, skipBorn, eliteTypeList, dropList, null, null, null);
		}

		/// <summary>
		/// Logs the request and turns each empty list into null, so later code sees either null or
		/// a non-empty list. It then spawns through CreateNpc and, on success, counts the NPC alive
		/// and arms its die trigger. Returns the runtime id, or 0 on failure.
		/// </summary>
		protected int ExtCreateNPC(int npcTypeID, int x, int z, bool skipBorn, List<int> eliteTypeList, List<int> dropList, List<int> equipmentTypeList, List<int> equipmentIDList, List<int> equipmentLevelList)
		{
			SuperDebug.Log(10, string.Concat(new object[]
			{
				"ExtCreateNPC npcTypeID=",
				npcTypeID,
				"; x=",
				x,
				"; z=",
				z,
				"skipBorn=",
				skipBorn,
				"eliteTypeList=",
				LDUtils.ListToString(eliteTypeList),
				"; dropList=",
				LDUtils.ListToString(dropList),
				"equipmentTypeList=",
				LDUtils.ListToString(equipmentTypeList),
				"; equipmentIDList=",
				LDUtils.ListToString(equipmentIDList),
				"; equipmentLevelList",
				LDUtils.ListToString(equipmentLevelList)
			}));
			bool flag = eliteTypeList != null;
			if (flag)
			{
				bool flag2 = eliteTypeList.Count == 0;
				if (flag2)
				{
					eliteTypeList = null;
				}
			}
			bool flag3 = dropList != null;
			if (flag3)
			{
				bool flag4 = dropList.Count == 0;
				if (flag4)
				{
					dropList = null;
				}
			}
			bool flag5 = equipmentTypeList != null;
			if (flag5)
			{
				bool flag6 = equipmentTypeList.Count == 0;
				if (flag6)
				{
					equipmentTypeList = null;
				}
			}
			bool flag7 = equipmentIDList != null;
			if (flag7)
			{
				bool flag8 = equipmentIDList.Count == 0;
				if (flag8)
				{
					equipmentIDList = null;
				}
			}
			bool flag9 = equipmentLevelList != null && equipmentLevelList.Count == 0;
			if (flag9)
			{
				equipmentLevelList = null;
			}
			// The unique id passed here is 0; ExtCreateUniqueNPC passes its own instead.
			int num = this.CreateNpc(npcTypeID, x, z, skipBorn, eliteTypeList, dropList, equipmentTypeList, equipmentIDList, equipmentLevelList, 0);
			bool flag10 = num != 0;
			if (flag10)
			{
				this.OnSpawnNpcAddToAlive(num);
			}
			else
			{
				SuperDebug.Log(10, "Warning: ExtCreateNPC Failed!");
			}
			return num;
		}

		/// <summary>
		/// Same flow as ExtCreateNPC, with the given uniqueID handed to CreateNpc.
		/// </summary>
		protected int ExtCreateUniqueNPC(int npcTypeID, int uniqueID, int x, int z, bool skipBorn, List<int> eliteTypeList, List<int> dropList, List<int> equipmentTypeList, List<int> equipmentIDList, List<int> equipmentLevelList)
		{
			SuperDebug.Log(10, string.Concat(new object[]
			{
				"ExtCreateUniqueNPC uniqueID=",
				uniqueID,
				";npcTypeID=",
				npcTypeID,
				"; x=",
				x,
				"; z=",
				z,
				";skipBorn=",
				skipBorn,
				"eliteTypeList=",
				LDUtils.ListToString(eliteTypeList),
				"; dropList=",
				LDUtils.ListToString(dropList),
				"equipmentTypeList=",
				LDUtils.ListToString(equipmentTypeList),
				"; equipmentIDList=",
				LDUtils.ListToString(equipmentIDList),
				"; equipmentLevelList",
				LDUtils.ListToString(equipmentLevelList)
			}));
			bool flag = eliteTypeList != null;
			if (flag)
			{
				bool flag2 = eliteTypeList.Count == 0;
				if (flag2)
				{
					eliteTypeList = null;
				}
			}
			bool flag3 = dropList != null;
			if (flag3)
			{
				bool flag4 = dropList.Count == 0;
				if (flag4)
				{
					dropList = null;
				}
			}
			bool flag5 = equipmentTypeList != null && equipmentTypeList.Count == 0;
			if (flag5)
			{
				equipmentTypeList = null;
			}
			bool flag6 = equipmentIDList != null;
			if (flag6)
			{
				bool flag7 = equipmentIDList.Count == 0;
				if (flag7)
				{
					equipmentIDList = null;
				}
			}
			bool flag8 = equipmentLevelList != null;
			if (flag8)
			{
				bool flag9 = equipmentLevelList.Count == 0;
				if (flag9)
				{
					equipmentLevelList = null;
				}
			}
			int num = this.CreateNpc(npcTypeID, x, z, skipBorn, eliteTypeList, dropList, equipmentTypeList, equipmentIDList, equipmentLevelList, uniqueID);
			bool flag10 = num != 0;
			if (flag10)
			{
				this.OnSpawnNpcAddToAlive(num);
			}
			else
			{
				SuperDebug.Log(10, "Warning: ExtCreateUniqueNPC Failed!");
			}
			return num;
		}

		/// <summary>
		/// A thief is a fixed NPC type, created with its birth shown and no elite types. Success
		/// raises _thiefCount instead of _npcCount.
		/// </summary>
		protected int ExtCreateThiefNPC(int x, int z, List<int> dropList, List<int> equipmentTypeList, List<int> equipmentIDList, List<int> equipmentLevelList)
		{
			int num = this.CreateNpc(805308160, x, z, false, null, dropList, equipmentTypeList, equipmentIDList, equipmentLevelList, 0);
			bool flag = num != 0;
			if (flag)
			{
				this.OnSpawnThiefAddToAlive(num);
			}
			else
			{
				SuperDebug.Log(10, "Warning: ExtCreateThiefNPC Failed!");
			}
			return num;
		}

		protected int ExtCreateThiefNPC(int x, int z, List<int> dropList)
		{
			return this.ExtCreateThiefNPC(x, z, dropList, null, null, null);
		}

		/// <summary>
		/// There is no 0 check here because OnSpawnStaticObjectAddToAlive ignores a failed id
		/// itself. The list is forwarded as the drop list of CreateStaticObject.
		/// </summary>
		protected int ExtCreateStaticObject(int x, int z, List<int> eliteTypeList, bool isActive)
		{
			int num = this.CreateStaticObject(x, z, eliteTypeList, isActive);
			this.OnSpawnStaticObjectAddToAlive(num);
			return num;
		}

		/// <summary>
		/// Uses a fixed static object id instead of a random container kind.
		/// </summary>
		protected int ExtCreateStaticObjectWithBronIgnored(int x, int z, List<int> eliteTypeList, bool isActive)
		{
			int num = this.CreateStaticObject(269485312, x, z, eliteTypeList, isActive);
			this.OnSpawnStaticObjectAddToAlive(num);
			return num;
		}

		/// <summary>
		/// Places count containers at x = xMin, spread evenly in z over the valid range. With a
		/// range of 100 to 300 and count 3, the step is 100 and z is 100, 200 and 300. With count 1
		/// the single container sits at 200. Zero or less makes none. Ids go to _spawnContainerList
		/// for ExtDespawnSpawnContainers.
		/// </summary>
		protected void ExtCreateSpawnContainers(int count, int xMin)
		{
			float num;
			float num2;
			if (count < 2)
			{
				num = (float)(base.GetValidRangeMin() + base.GetValidRangeMax()) / 2f;
				num2 = 0f;
			}
			else
			{
				num = (float)base.GetValidRangeMin();
				num2 = (float)(base.GetValidRangeMax() - base.GetValidRangeMin()) / (float)(count - 1);
			}
			for (int i = 0; i < count; i++)
			{
				int num3 = this.CreateSpawnContainer(271581440, xMin, (int)(num + (float)i * num2));
				this._spawnContainerList.Add(num3);
			}
		}

		/// <summary>
		/// The paired i-- and i++ leave i at 0, so the loop always takes the first entry until the
		/// list is empty. Each stored id must still resolve to a BaseBarrier, because the cast
		/// result is used without a null check.
		/// </summary>
		protected void ExtDespawnSpawnContainers()
		{
			int i = 0;
			while (i < this._spawnContainerList.Count)
			{
				BaseBarrier baseBarrier = this.GetEntityByRuntimeId(this._spawnContainerList[i]) as BaseBarrier;
				baseBarrier.DespawnNow();
				this._spawnContainerList.RemoveAt(i);
				i--;
				i++;
			}
		}

		/// <summary>
		/// cells[0] is the column count, and the rest is a row-major grid with one row per z line;
		/// a 1 spawns an NPC of a fixed type with its birth shown. For {2, 1,0, 0,1} there are 2
		/// columns and 2 rows: row 0 spawns at column 0 and row 1 at column 1. An empty array fails
		/// on cells[0].
		/// </summary>
		protected void ExtCreateCallingBarriers(int[] cells, int xMin)
		{
			int num = cells[0];
			// Integer division drops a partial last row: 5 data cells with 2 columns give 2 rows.
			// A zero column count, or fewer cells than one row, makes nothing.
			int num2 = (num == 0) ? 0 : ((cells.Length - 1) / num);
			bool flag = num == 0 || num2 == 0;
			if (!flag)
			{
				float num3;
				float num4;
				// Row z positions use the same spacing rule as ExtCreateSpawnContainers.
				if (num2 < 2)
				{
					num3 = (float)(base.GetValidRangeMin() + base.GetValidRangeMax()) / 2f;
					num4 = 0f;
				}
				else
				{
					num3 = (float)base.GetValidRangeMin();
					num4 = (float)(base.GetValidRangeMax() - base.GetValidRangeMin()) / (float)(num2 - 1);
				}
				// Columns step in x by half the row spacing, starting at xMin. With a single row
				// the spacing is 0, so every column lands on xMin.
				float num5 = num4 / 2f;
				for (int i = 0; i < num2; i++)
				{
					for (int j = 0; j < num; j++)
					{
						int num6 = cells[i * num + j + 1];
						if (num6 == 1)
						{
							int num8 = this.ExtCreateNPCWithBorn(805306624, (int)((float)xMin + (float)j * num5), (int)(num3 + (float)i * num4));
						}
					}
				}
			}
		}

		/// <summary>
		/// Handlers for the 's' commands of the script. Each throws InvalidStateException unless a
		/// design overrides it, so a script that reaches one without an override stops with that
		/// exception.
		/// </summary>
		protected virtual void OnSpawnNpcDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("npc not spawned !");
		}

		protected virtual void OnSpawnedThiefDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("npc not spawned !");
		}

		protected virtual void OnSpawnContainerDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("npc not spawned !");
		}

		protected virtual void OnSpawnGlassBoxDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("npc not spawned !");
		}

		protected virtual void OnSpawnGlassBoxFragmentDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("npc not spawned !");
		}

		protected virtual void OnSpawnStaticObjectDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("npc not spawned !");
		}

		protected virtual void OnSpawnTimedStaticObjectDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("npc not spawned !");
		}

		protected virtual void OnSpawnBulletDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("npc not spawned !");
		}

		protected virtual void OnSpawnSpawnContainerDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("SpawnContainer not spawned !");
		}

		protected virtual void OnSpawnSpawnBarrierDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("SpawnBarrier not spawned !");
		}

		protected virtual void OnSpawnSpawnDestinationDidNotSpawned(int loc_key)
		{
			throw new InvalidStateException("SpawnDestination not spawned !");
		}

		/// <summary>
		/// Reached by the 'cba' command, and it throws in the same way unless overridden.
		/// </summary>
		protected virtual void OnClearBarriersAll()
		{
			throw new InvalidStateException("ClearBarriersAll not cleared !");
		}

		/// <summary>
		/// Empty hook, called when the command list runs out and when a tutorial succeeds.
		/// </summary>
		protected void ExtExecTutorial()
		{
		}

		/// <summary>
		/// Replaces any running command list and executes its first command straight away.
		/// </summary>
		protected void StartStateMachine(List<string> arg_command_list)
		{
			this.m_MachineState = new MachineState(arg_command_list);
			this.ExecNextCommand();
		}

		/// <summary>
		/// The string holds the bounds of two ranges. Characters from 'a' to 'z' or from 'A' to 'Z'
		/// count; digits and all other characters do not.
		/// </summary>
		protected bool IsLetter(char argsChar)
		{
			string text = "azAZ";
			bool flag;
			if ((argsChar >= text[0] && argsChar <= text[1]) || (argsChar >= text[2] && argsChar <= text[3]))
			{
				flag = true;
			}
			else
			{
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Passes the time to the base pause, then sets the near-to-born flag when the time is
		/// under 3 seconds: 2.5 gives true, 60 gives false. OnIsNearToBornChanged runs only when
		/// the flag actually flips, so repeated calls on the same side raise no event.
		/// </summary>
		public void SetPauseLTime(float timeToAdd)
		{
			base.SetPauseTime(timeToAdd);
			bool flag = false;
			bool flag2 = timeToAdd < 3.0;
			if (flag2)
			{
				flag = true;
			}
			bool flag3 = this.m_IsNearToBorn != flag;
			if (flag3)
			{
				this.m_IsNearToBorn = flag;
				base.OnIsNearToBornChanged(this.m_IsNearToBorn);
			}
		}

		/// <summary>
		/// Enters free fight with round 1's wave time as the pause. m_CurrentRound is left
		/// unchanged.
		/// </summary>
		protected void ExtSetupPlayerAndEnterFreeFight()
		{
			this.SetFreeFightState(true);
			this.m_CTPerWave = (float)this.GetCountDownTimePerWave(1);
			this.SetPauseLTime(this.m_CTPerWave);
		}

		protected void SetMaxRounds(int argsMax)
		{
			this.m_MaxRound = argsMax;
		}

		/// <summary>
		/// 2 selects destroy and 1 selects survive; any other value keeps the current module.
		/// </summary>
		protected void SetChallengeModule(int argsModule)
		{
			if (argsModule == 2)
			{
				this.SetChallengeModule_Destroy();
			}
			else
			{
				bool flag = argsModule == 1;
				if (flag)
				{
					this.SetChallengeModule_Survive();
				}
			}
		}

		/// <summary>
		/// The value holds only until the next ExtStartFreeFightRound, which replaces m_CTPerWave
		/// with GetCountDownTimePerWave.
		/// </summary>
		protected void SetCTPerWave(int argsTime)
		{
			this.m_CTPerWave = (float)argsTime;
		}

		/// <summary>
		/// Advances the round, then reports a module change on round 1 and a round change on later
		/// rounds. The pause is the base countdown time plus the round's wave time: with the
		/// defaults, 0 plus 60 seconds.
		/// </summary>
		protected void ExtStartFreeFightRound()
		{
			this.m_CurrentRound++;
			this.m_CTPerWave = (float)this.GetCountDownTimePerWave(this.m_CurrentRound);
			bool flag = this.m_CurrentRound > 1;
			if (flag)
			{
				this.OnRoundChange(this.m_CurrentRound, this.m_MaxRound, this.m_CTPerWave);
			}
			else
			{
				this.OnModuleChange(this.m_CurrentRound, this.m_MaxRound);
			}
			this.SetPauseLTime(this.m_CountDownBaseTime + this.m_CTPerWave);
		}

		/// <summary>
		/// Gives 60 seconds for every round unless a design overrides it per round.
		/// </summary>
		protected virtual int GetCountDownTimePerWave(int argsCount)
		{
			return 60;
		}

		/// <summary>
		/// Leaves free fight and reports failure two seconds of level time later.
		/// </summary>
		protected void RunTest()
		{
			this.SetFreeFightState(false);
			this.AddTriggerAfterTime(2f, new Action(this.TestStart));
		}

		protected void TestStart()
		{
			base.SetLevelResult(false);
		}

		/// <summary>
		/// With false, the script moves on to the next command 0.1 seconds later. With true it
		/// ends: the tutorial hook runs and RunTest schedules a failure result.
		/// </summary>
		protected void StopExecTutorial(bool result)
		{
			if (!result)
			{
				this.AddTriggerAfterTime(0.1f, new Action(this.ExecNextCommand));
				return;
			}
			this.ExtExecTutorial();
			this.RunTest();
		}

		/// <summary>
		/// Uses the first weapon and the first costume of the test data lists, so both lists must
		/// hold at least one entry.
		/// </summary>
		protected void ExtSetupTestWeapon()
		{
			int targetWeaponID = MonoBasicLevel.levelManager.GetTestDataManager().GetWeaponItemIdList()[0];
			int targetCostumeID = MonoBasicLevel.levelManager.GetTestDataManager().GetAvatarClothesIdList()[0];
			SuperDebug.Log(10, "Test Weapon ID: " + targetWeaponID);
			SuperDebug.Log(10, "Test Costume ID: " + targetCostumeID);
			this.m_testWeapon = new TestWeapon(targetWeaponID, targetCostumeID);
		}

		/// <summary>
		/// Needs ExtSetupTestWeapon ('aa') to have run first, because m_testWeapon is only set
		/// there; the same holds for the next method.
		/// </summary>
		protected void ExtSetupTestWeapon_SetCustomAmmo()
		{
			this.m_testWeapon.SetCustomAmmo();
		}

		protected void ExtSetupTestWeapon_GiveAmmoToEveryClip()
		{
			this.m_testWeapon.GiveAmmoToEveryClip();
		}

		/// <summary>
		/// On false, the test weapon is unloaded with the hp lost by living NPCs, bosses and static
		/// objects. The hp records and the countdown base time are then cleared, and the newest
		/// kill-all countdown is ended and removed, so m_KASouvenirList must hold at least one
		/// entry. In both cases the script moves on 0.1 seconds later.
		/// </summary>
		protected void FinishTest(bool result)
		{
			if (!result)
			{
				this.m_testWeapon.Unload(this.GetAliveNpcLostHp(), this.GetAliveBossLostHp(), this.GetStaticObjectLostHp());
				SuperDebug.Log(10, "AliveNPCLOSSHP: " + this.GetAliveNpcLostHp());
				this.ResetTestState();
				this.RecoverPlayer(1f);
				this.SetCountDownParameter(0f);
				KillAllCountDown killAllCountDown = this.m_KASouvenirList[this.m_KASouvenirList.Count - 1];
				killAllCountDown.EndCountDown();
				this.RemoveKillAllSouvenir(killAllCountDown);
				this.m_CountDownBaseTime = 0f;
			}
			TimeTrigger timeTrigger = this.AddTriggerAfterTime(0.1f, new Action(this.ExecNextCommand));
		}

		protected void ExtSetPlayerInvincibility(bool result)
		{
			this.RecoverPlayer(1f);
		}

		/// <summary>
		/// While the countdown is paused, BaseUpdate recovers the player on each frame in which
		/// none of the design's NPCs stand.
		/// </summary>
		protected void PauseCountDown()
		{
			this.m_IsCountDownPaused = true;
		}

		protected void ResumeCountDown()
		{
			this.m_IsCountDownPaused = false;
		}

		protected void ExecNextCommand()
		{
			// A null or empty command ends the chain: the tutorial hook runs and nothing schedules
			// another step.
			string text = this.m_MachineState.GetCurrentCommand();
			bool flag = text == null || text.Length <= 0;
			if (flag)
			{
				this.ExtExecTutorial();
			}
			else
			{
				bool flag2 = false;
				// Delegates shared by the branches below. Wait commands pass
				// TriggerExecNextCommand so that their trigger resumes the script.
				Action TriggerExecNextCommand = new Action(this.ExecNextCommand);
				OnContinueFunc OnAllCondFinished = new OnContinueFunc(this.StopExecTutorial);
				OnContinueFunc OnBackToWaitCondMet = new OnContinueFunc(this.FinishTest);
				// Every non-empty command needs at least two characters, because text[1] is always
				// read.
				char c = text[0];
				char c2 = text[1];
				char c3 = '\0';
				int num = 0;
				SuperDebug.Log(10, "Command: " + text);
				// After the two letters, an optional third letter may follow, and any remaining
				// characters must be a decimal integer for int.Parse. "wt5" gives c3 '\0' and num
				// 5, "wnl3" gives c3 'l' and num 3, and "tp" gives num 0.
				bool flag3 = text.Length > 2;
				if (flag3)
				{
					bool flag4 = this.IsLetter(text[2]);
					if (flag4)
					{
						c3 = text[2];
						bool flag5 = text.Length > 3;
						if (flag5)
						{
							num = int.Parse(text.Substring(3, text.Length - 3));
						}
					}
					else
					{
						num = int.Parse(text.Substring(2, text.Length - 2));
					}
				}
				// c selects the group: 'c' clears barriers, 's' reports spawn failures, 'w' waits,
				// 't' sets rounds and countdowns, and 'a' handles the test weapon and the
				// countdown pause. An unknown group does nothing, and the script moves on after
				// 0.1 seconds.
				switch (c)
				{
				case 'c':
					if (c2 == 'b' && c3 == 'a')
					{
						this.OnClearBarriersAll();
					}
					break;
				case 's':
					switch (c2)
					{
					// 'sn' picks the spawn kind by its third letter; any other letter, or none,
					// goes to the NPC handler.
					case 'n':
						switch (c3)
						{
						case 'a':
							this.OnSpawnedThiefDidNotSpawned(num);
							break;
						case 'b':
							this.OnSpawnContainerDidNotSpawned(num);
							break;
						case 'c':
							this.OnSpawnGlassBoxDidNotSpawned(num);
							break;
						case 'd':
							this.OnSpawnGlassBoxFragmentDidNotSpawned(num);
							break;
						case 'e':
							this.OnSpawnStaticObjectDidNotSpawned(num);
							break;
						case 'f':
							this.OnSpawnTimedStaticObjectDidNotSpawned(num);
							break;
						case 'g':
							this.OnSpawnBulletDidNotSpawned(num);
							break;
						default:
							this.OnSpawnNpcDidNotSpawned(num);
							break;
						}
						break;
					case 'c':
						this.OnSpawnSpawnContainerDidNotSpawned(num);
						break;
					case 'b':
						this.OnSpawnSpawnBarrierDidNotSpawned(num);
						break;
					case 'd':
						this.OnSpawnSpawnDestinationDidNotSpawned(num);
						break;
					}
					break;
				// Wait commands: 'wsl' waits for static objects left, 'wt' for seconds, 'wx' for
				// an absolute x, 'wnl' for NPCs left by manager count, other 'wn' forms for NPC
				// kills, and 'wd' for a distance ahead of the player. A condition that already
				// holds calls ExecNextCommand at once, from inside this call.
				case 'w':
					switch (c2)
					{
					case 's':
						if (c3 == 'l')
						{
							this.AddStaticObjectLeftCountTrigger(num, TriggerExecNextCommand);
						}
						break;
					case 't':
						this.AddTriggerAfterTime((float)num, TriggerExecNextCommand);
						break;
					case 'x':
						this.AddTriggerAtDistance((float)num, TriggerExecNextCommand);
						break;
					case 'n':
						if (c3 == 'l')
						{
							this.AddNpcLeftCountTriggerV2(num, TriggerExecNextCommand);
						}
						else
						{
							this.TriggerAfterKilledNPC(num, TriggerExecNextCommand);
						}
						break;
					case 'd':
						this.AddTriggerAfterDistance((float)num, TriggerExecNextCommand);
						break;
					}
					// flag2 blocks the automatic 0.1-second step for every 'w' command, including
					// forms such as 'ws' without 'l' that register nothing.
					flag2 = true;
					break;
				// 'tm' sets the maximum rounds, 'tt' the seconds per wave, 'tp' starts the next
				// round, 'tu' sets the challenge module, and 'ti' enters free fight.
				case 't':
					switch (c2)
					{
					case 'm':
						this.SetMaxRounds(num);
						break;
					case 't':
						this.SetCTPerWave(num);
						break;
					case 'p':
						this.ExtStartFreeFightRound();
						break;
					case 'u':
						this.SetChallengeModule(num);
						break;
					case 'i':
						this.ExtSetupPlayerAndEnterFreeFight();
						break;
					// Opens a kill-all countdown of m_CTPerWave seconds. 'tws' (from the pre-show)
					// and 'twn' report to StopExecTutorial, and 'twt' reports to FinishTest. The
					// script then waits for that callback; any other third letter still blocks the
					// automatic step.
					case 'w':
						if (c3 == 's')
						{
							this.OpenKillAllCountDownFromPreShow(this.m_CTPerWave, OnAllCondFinished);
						}
						else if (c3 == 't')
						{
							this.OpenKillAllCountDown(this.m_CTPerWave, OnBackToWaitCondMet);
						}
						else if (c3 == 'n')
						{
							this.OpenKillAllCountDown(this.m_CTPerWave, OnAllCondFinished);
						}
						flag2 = true;
						break;
					}
					break;
				// 'aa' sets up the test weapon, 'ae' sets custom ammo, 'an' fills every clip, 'ao'
				// resumes the countdown and waits for ammo-out, and 'ar' pauses the countdown.
				// 'ao' does not set flag2, so the next command also runs 0.1 seconds later while
				// the ammo-out trigger waits to call FinishTest.
				case 'a':
					switch (c2)
					{
					case 'a':
						this.ExtSetupTestWeapon();
						break;
					case 'e':
						this.ExtSetupTestWeapon_SetCustomAmmo();
						break;
					case 'n':
						this.ExtSetupTestWeapon_GiveAmmoToEveryClip();
						break;
					case 'o':
						this.ResumeCountDown();
						this.TriggerWhenPlayerAmmoOut(new OnContinueFunc(this.FinishTest));
						break;
					case 'r':
						this.PauseCountDown();
						break;
					}
					break;
				}
				// Commands that are not waits run 0.1 seconds of level time apart.
				bool flag6 = !flag2;
				if (flag6)
				{
					this.AddTriggerAfterTime(0.1f, TriggerExecNextCommand);
				}
			}
		}

		/// <summary>
		/// Clamps wave_count plus 50 to the valid range maximum, and validRangeWave takes times
		/// directly. The callers pass a time cost as wave_count, so a cost of 8 with a range
		/// maximum of 300 gives validRangeMax 58.
		/// </summary>
		protected virtual void ExtUpdateValidRange(int times, int wave_count)
		{
			int num = wave_count + 50;
			int num2 = wave_count - 50;
			num = Mathf.Min(base.GetValidRangeMax(), num);
			num2 = Mathf.Max(base.GetValidRangeMin(), num2);
			this.validRangeWave = times;
			this.validRangeMax = num;
		}

		protected Vector3 GetPlayerPosition()
		{
			return base.GetOperatorPosition();
		}

		/// <summary>
		/// Uses planar distance in x and z from the operator, ignoring height, and inside means
		/// strictly under 108. An offset of (60, 80) is 100 away and counts as inside.
		/// </summary>
		protected bool IsBornInside(Vector3 position)
		{
			float num = 108f;
			Vector3 playerPosition = base.GetOperatorPosition();
			float num2 = Mathf.Sqrt((position.x - playerPosition.x) * (position.x - playerPosition.x) + (position.z - playerPosition.z) * (position.z - playerPosition.z));
			bool result;
			if (num2 < num)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		protected override Vector3 GetOperatorPosition()
		{
			return base.GetOperatorPosition();
		}

		public override bool IsOperatorDead()
		{
			return base.IsOperatorDead();
		}

		/// <summary>
		/// True when none of the NPCs this design spawned is alive, with queued ones counted as
		/// alive. It is also true before anything has been spawned.
		/// </summary>
		public bool IsInWaveCD()
		{
			return this.GetAliveFriendlyMonsterCount() == 0;
		}

		/// <summary>
		/// Resets the clock and counters, then fills _timeMarkDict with the seconds 0 to 89, all
		/// unmarked, using Add.
		/// </summary>
		public override void BaseStartPreShow()
		{
			this._levelTime = 0f;
			this._npcCount = 0;
			this._staticObjectCount = 0;
			this._thiefCount = 0;
			for (int i = 0; i < 90; i++)
			{
				this._timeMarkDict.Add(i, false);
			}
		}

		/// <summary>
		/// Each frame this advances the clock and marks seconds, and stops there while the level is
		/// paused. Otherwise it polls the triggers in a fixed order: static object and thief
		/// deaths, births, NPC deaths, hp ratios, NPCs left, time, player death, then ammo-out.
		/// Last come the countdown recovery and the countdown ticks.
		/// </summary>
		public override void BaseUpdate()
		{
			// The clock advances every frame, paused or not, so time triggers that fall due during
			// a pause all fire on the first unpaused frame.
			float deltaTime = Time.deltaTime;
			this._levelTime += deltaTime;
			// Marks a whole second as crossed when it lies between the previous and the new clock
			// value. With the clock going from 4.98 to 5.01, second 5 is marked. Only the seconds
			// from 0 to 89 are tracked.
			for (int second = 0; second < this._timeMarkDict.Count; second++)
			{
				bool crossed = (this._levelTime < (float)second && this._levelTime + deltaTime > (float)second) || (this._levelTime > (float)second && this._levelTime - deltaTime < (float)second);
				if (crossed && !this._timeMarkDict[second])
				{
					this._timeMarkDict[second] = true;
				}
			}
			// While the level manager reports a pause, no trigger is checked and no countdown
			// ticks.
			if (MonoBasicLevel.levelManager.IsLevelPaused())
			{
				return;
			}
			// Each list is scanned with i-- after RemoveAt so no entry is passed over. Because
			// Count is reread, entries that callbacks append to the list being scanned are checked
			// in the same pass.
			for (int i = 0; i < this._staticObjectDieTriggerList.Count; i++)
			{
				StaticObjectDieTrigger staticObjectDieTrigger = this._staticObjectDieTriggerList[i];
				if (!this.IsStaticObjectAlive(staticObjectDieTrigger.GetUniqueId()))
				{
					staticObjectDieTrigger.GetTriggerEvent()();
					this._staticObjectDieTriggerList.RemoveAt(i);
					i--;
				}
			}
			for (int i = 0; i < this._thiefDieTriggerList.Count; i++)
			{
				ThiefDieTrigger thiefDieTrigger = this._thiefDieTriggerList[i];
				if (!this.IsNpcAlive(thiefDieTrigger.GetUniqueId()))
				{
					thiefDieTrigger.GetTriggerEvent()();
					this._thiefDieTriggerList.RemoveAt(i);
					i--;
				}
			}
			// A born trigger also fires when the NPC is not alive, for example when it died during
			// its birth or never existed, so the callback is never left waiting.
			for (int i = 0; i < this._npcBornTriggerList.Count; i++)
			{
				NpcBornTrigger npcBornTrigger = this._npcBornTriggerList[i];
				if (this.IsNpcBorn(npcBornTrigger.GetUniqueId()) || !this.IsNpcAlive(npcBornTrigger.GetUniqueId()))
				{
					npcBornTrigger.GetTriggerEvent()(npcBornTrigger.GetUniqueId());
					this._npcBornTriggerList.RemoveAt(i);
					i--;
				}
			}
			for (int i = 0; i < this._npcBornTriggerList2.Count; i++)
			{
				NpcBornTrigger npcBornTrigger2 = this._npcBornTriggerList2[i];
				if (this.IsNpcBorn(npcBornTrigger2.GetUniqueId()) || !this.IsNpcAlive(npcBornTrigger2.GetUniqueId()))
				{
					npcBornTrigger2.GetTriggerEvent()(npcBornTrigger2.GetUniqueId());
					this._npcBornTriggerList2.RemoveAt(i);
					i--;
				}
			}
			// This list holds the die triggers armed by the Ext spawn helpers, so the alive
			// counters and their count triggers update from here.
			for (int i = 0; i < this._npcDieTriggerList.Count; i++)
			{
				NpcDieTrigger npcDieTrigger = this._npcDieTriggerList[i];
				if (!this.IsNpcAlive(npcDieTrigger.GetUniqueId()))
				{
					npcDieTrigger.GetTriggerEvent()(npcDieTrigger.GetUniqueId());
					this._npcDieTriggerList.RemoveAt(i);
					i--;
				}
			}
			for (int i = 0; i < this._npcDieTriggerList2.Count; i++)
			{
				NpcDieTrigger npcDieTrigger2 = this._npcDieTriggerList2[i];
				if (!this.IsNpcAlive(npcDieTrigger2.GetUniqueId()))
				{
					npcDieTrigger2.GetTriggerEvent()(npcDieTrigger2.GetUniqueId());
					this._npcDieTriggerList2.RemoveAt(i);
					i--;
				}
			}
			// Triggers of dead NPCs are dropped without a callback. When a step is crossed the
			// callback runs once, and then the triggered-times count rises past every step already
			// crossed. With drop 0.25, a count of 0 and hp at 40 of 100, the count rises to 2, so
			// the next callback needs hp at or below 25.
			for (int i = 0; i < this._npcHpRatioTriggerList.Count; i++)
			{
				NpcHpRatioTrigger npcHpRatioTrigger = this._npcHpRatioTriggerList[i];
				if (!this.IsNpcAlive(npcHpRatioTrigger.GetUniqueId()))
				{
					this._npcHpRatioTriggerList.RemoveAt(i);
					i--;
				}
				else if (this.IsNpcHpRatioDropped(npcHpRatioTrigger.GetUniqueId(), npcHpRatioTrigger.GetDropPercent(), npcHpRatioTrigger.GetTriggeredTimes()))
				{
					npcHpRatioTrigger.GetTriggerEvent()(npcHpRatioTrigger.GetUniqueId(), npcHpRatioTrigger.GetNewNpcIds());
					while (this.IsNpcHpRatioDropped(npcHpRatioTrigger.GetUniqueId(), npcHpRatioTrigger.GetDropPercent(), npcHpRatioTrigger.GetTriggeredTimes()))
					{
						npcHpRatioTrigger.IncreaseTriggeredTimes();
					}
				}
			}
			// Rechecked every frame against the manager's live count, so NPCs from any source can
			// satisfy it.
			for (int i = 0; i < this._npcLeftCountTriggerListV2.Count; i++)
			{
				NpcLeftCountTriggerV2 npcLeftCountTriggerV = this._npcLeftCountTriggerListV2[i];
				if (MonoBasicLevel.levelManager.GetNpcManager().GetAliveNPCNetCount() <= npcLeftCountTriggerV.GetCountLeft())
				{
					npcLeftCountTriggerV.GetTriggerEvent()();
					this._npcLeftCountTriggerListV2.RemoveAt(i);
					i--;
				}
			}
			// The comparison is strict: a trigger set for 14.3 fires once the clock is past 14.3.
			for (int i = 0; i < this._timeTriggerList.Count; i++)
			{
				TimeTrigger timeTrigger = this._timeTriggerList[i];
				if (timeTrigger.GetTime() < this._levelTime)
				{
					timeTrigger.GetTriggerEvent()();
					this._timeTriggerList.RemoveAt(i);
					i--;
				}
			}
			// The trigger stays after calling back and is removed only when its NPC is no longer
			// alive.
			for (int i = 0; i < this._playerDieTriggerList.Count; i++)
			{
				PlayerDieTrigger playerDieTrigger = this._playerDieTriggerList[i];
				if (!this.IsNpcAlive(playerDieTrigger.GetUniqueId()))
				{
					this._playerDieTriggerList.RemoveAt(i);
					i--;
				}
				else if (this.IsOperatorDead())
				{
					playerDieTrigger.GetTriggerEvent()(playerDieTrigger.GetUniqueId());
				}
			}
			// Every waiting ammo-out trigger fires with false on the same frame once no design NPC
			// stands.
			for (int i = 0; i < this._playerAmmoOutTriggerList.Count; i++)
			{
				PlayerAmmoOutTrigger playerAmmoOutTrigger = this._playerAmmoOutTriggerList[i];
				if (this.IsInWaveCD())
				{
					playerAmmoOutTrigger.GetTriggerEvent()(false);
					this._playerAmmoOutTriggerList.RemoveAt(i);
					i--;
				}
			}
			// While the countdown is paused, the player is recovered on every frame in which no
			// design NPC stands.
			if (this.m_IsCountDownPaused && this.IsInWaveCD())
			{
				this.RecoverPlayer(1f);
			}
			// Countdowns advance only while the operator lives, so a dead player freezes both the
			// kill-all and level-end timers.
			if (!this.IsOperatorDead())
			{
				for (int i = 0; i < this.m_KASouvenirList.Count; i++)
				{
					this.m_KASouvenirList[i].OnTick(deltaTime);
				}
				if (this.m_LevelEndCountDown != null)
				{
					this.m_LevelEndCountDown.Tick(deltaTime);
				}
			}
		}

		/// <summary>
		/// Creates the gathered data on first use and stores the play time as whole seconds of the
		/// level clock, truncated: 95.7 becomes 95.
		/// </summary>
		public override void BaseSaveDataBeforeEndPreShow()
		{
			if (this._gatheredData == null)
			{
				this._gatheredData = new LevelDesignGatheredData();
			}
			this._gatheredData.playTime = (int)this.GetLevelTime();
			SuperDebug.Log(10, "_gatheredData = " + this._gatheredData.ToString());
		}

		public override LevelDesignGatheredData BaseGetLevelDesignGatheredData()
		{
			return this._gatheredData;
		}

		public float GetLevelTime()
		{
			return this._levelTime;
		}

		/// <summary>
		/// Both totals default to 0 here; a design overrides them to report real totals.
		/// </summary>
		public override int BaseGetMonsterBossTotalCount()
		{
			return 0;
		}

		public override int BaseGetMonsterTotalCount()
		{
			return 0;
		}

		public override int GetTowerLevelItemHealingID()
		{
			return 1;
		}

		public override int GetTowerLevelItemAmmoID()
		{
			return 1;
		}

		/// <summary>
		/// Copies the killed-wave goal into m_GoalWave and applies it 0.1 seconds later.
		/// </summary>
		public void TriggerAfterKilledWave(int argsAimWave)
		{
			this.m_GoalWave = this.m_KilledWaveGoal;
			TimeTrigger t_RunApproach = this.AddTriggerAfterTime(0.1f, new Action(this.ApproachGoalWave));
		}

		/// <summary>
		/// Uses the boss-appear goal after 0.5 seconds. ApproachGoalWave gives a time cost only
		/// when m_GoalWave equals m_KilledWaveGoal.
		/// </summary>
		public void TriggerAfterBossAppear(int argsAimWave)
		{
			this.m_GoalWave = this.m_BossAppearGoal;
			TimeTrigger t_RunApproach = this.AddTriggerAfterTime(0.5f, new Action(this.ApproachGoalWave));
		}

		public void TriggerAfterKilledBoss(int argsAimWave)
		{
			this.m_GoalBossWave = this.m_KilledBossGoal;
			TimeTrigger t_RunApproach = this.AddTriggerAfterTime(0.1f, new Action(this.ApproachGoalWave_killBoss));
		}

		public void TriggerAfterKilledBossWave(int argsAimWave)
		{
			this.m_GoalBossWave = this.m_KilledBossWaveGoal;
			this.AddTriggerAfterTime(0.5f, new Action(this.ApproachGoalWave_killBoss));
		}

		public void TriggerAfterKilledBreakable(int argsAimBreakable)
		{
			this.m_GoalBreakable = this.m_KilledBreakableGoal;
			TimeTrigger t_RunApproach = this.AddTriggerAfterTime(0.1f, new Action(this.ApproachGoalBreakable));
		}

		public void TriggerAfterKilledBreakableWave(int argsAimBreakable)
		{
			this.m_GoalBreakable = this.m_KilledBreakableWaveGoal;
			TimeTrigger t_RunApproach = this.AddTriggerAfterTime(0.5f, new Action(this.ApproachGoalBreakable));
		}

		/// <summary>
		/// A time cost is chosen only for the killed-wave goal and only for four level ids; every
		/// other case passes 0. Both values reach ExtUpdateValidRange through
		/// ExtUpdateValidRange_Wave.
		/// </summary>
		protected void ApproachGoalWave()
		{
			int argsTimeCost = 0;
			bool flag = this.m_GoalWave == this.m_KilledWaveGoal;
			if (flag)
			{
				if (MonoBasicLevel.levelManager.GetCurrentLevelId() == 49)
				{
					argsTimeCost = 8;
				}
				else if (MonoBasicLevel.levelManager.GetCurrentLevelId() == 88)
				{
					argsTimeCost = 10;
				}
				else if (MonoBasicLevel.levelManager.GetCurrentLevelId() == 152)
				{
					argsTimeCost = 9;
				}
				else if (MonoBasicLevel.levelManager.GetCurrentLevelId() == 188)
				{
					argsTimeCost = 15;
				}
			}
			this.ExtUpdateValidRange_Wave(this.m_GoalWave, argsTimeCost);
		}

		protected void ApproachGoalWave_killBoss()
		{
			int argsTimeCost = 0;
			this.ExtUpdateValidRange_Boss(this.m_GoalBossWave, argsTimeCost);
		}

		protected void ApproachGoalBreakable()
		{
			int argsTimeCost = 0;
			this.ExtUpdateValidRange_Breakable(this.m_GoalBreakable, argsTimeCost);
		}

		/// <summary>
		/// Drops a message at the NPC's ground position, spread by 3 times the level scale for the
		/// design's NPC level type. Nothing happens when the NPC is gone.
		/// </summary>
		protected void DropMessageAtHead(int argsNpcID)
		{
			BaseNPC baseNPC = this.GetNpcByUniqueId(argsNpcID);
			bool flag = baseNPC != null;
			if (flag)
			{
				Vector3 vector = baseNPC.GetPosition();
				float argsRandomRange = 3f * NPCData.LevelScales[(int)base.NPCLevelType];
				base.DropMessage((int)vector.x, (int)vector.z, argsRandomRange, 5f);
			}
		}

		/// <summary>
		/// Creates a frozen area at the NPC's position that starts after 0.4 seconds, lasts 3
		/// seconds and covers a range of 300. Nothing happens when the NPC is gone.
		/// </summary>
		protected void DropFrozenEffectAtHead(int argsNpcID)
		{
			BaseNPC baseNPC = this.GetNpcByUniqueId(argsNpcID);
			bool flag = baseNPC != null;
			if (flag)
			{
				Vector3 vector = baseNPC.GetPosition();
				FrozenArea frozenArea = this.CreateFrozenArea((int)vector.x, (int)vector.z, 0.4f, 3f, 300f);
			}
		}

		/// <summary>
		/// A linear search that returns the first trigger with the id, and null when there is none
		/// or the list is null.
		/// </summary>
		public NpcHpRatioTrigger FindNpcHpRatioTrigger(int uniqueId)
		{
			bool flag = this._npcHpRatioTriggerList == null;
			NpcHpRatioTrigger result;
			if (flag)
			{
				result = null;
			}
			else
			{
				using (List<NpcHpRatioTrigger>.Enumerator enumerator = this._npcHpRatioTriggerList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						NpcHpRatioTrigger npcHpRatioTrigger = enumerator.Current;
						bool flag2 = npcHpRatioTrigger.GetUniqueId() == uniqueId;
						if (flag2)
						{
							return npcHpRatioTrigger;
						}
					}
				}
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Two ratios of 1 by default; __nf299791cddd3d6664f667084 returns the same array.
		/// </summary>
		public virtual float[] GetDifficultyRatios()
		{
			return new float[]
			{
				1f,
				1f
			};
		}

		/// <summary>
		/// Created lazily in BaseSaveDataBeforeEndPreShow and null until then.
		/// </summary>
		protected LevelDesignGatheredData _gatheredData;

		public int extraParam;

		private List<ThiefDieTrigger> _thiefDieTriggerList;

		private List<ThiefLeftCountTrigger> _thiefLeftCountTriggerList;

		private List<StaticObjectDieTrigger> _staticObjectDieTriggerList;

		private List<StaticObjectLeftCountTrigger> _staticObjectLeftCountTriggerList;

		private List<NpcBornTrigger> _npcBornTriggerList;

		private List<NpcBornTrigger> _npcBornTriggerList2;

		private List<NpcDieTrigger> _npcDieTriggerList;

		private List<NpcDieTrigger> _npcDieTriggerList2;

		private List<NpcHpRatioTrigger> _npcHpRatioTriggerList;

		private List<NpcDieCountTrigger> _npcDieCountTriggerList;

		private List<NpcLeftCountTrigger> _npcLeftCountTriggerList;

		private List<NpcLeftCountTriggerV2> _npcLeftCountTriggerListV2;

		private List<TimeTrigger> _timeTriggerList;

		private List<PlayerDieTrigger> _playerDieTriggerList;

		private List<PlayerAmmoOutTrigger> _playerAmmoOutTriggerList;

		/// <summary>
		/// Seconds summed from Time.deltaTime since BaseStartPreShow, including paused frames.
		/// </summary>
		private float _levelTime;

		/// <summary>
		/// NPCs made by the Ext helpers minus those seen dead. _npcKilledCount only rises and is
		/// read only by the log.
		/// </summary>
		private int _npcCount;

		private int _staticObjectCount;

		private int _thiefCount;

		private int _npcKilledCount;

		/// <summary>
		/// Second index to whether the clock has crossed that second, for the seconds 0 to 89.
		/// </summary>
		private Dictionary<int, bool> _timeMarkDict = new Dictionary<int, bool>();

		private List<BaseMetronome> _metronomeList = new List<BaseMetronome>();

		/// <summary>
		/// Runtime ids of the containers from ExtCreateSpawnContainers, emptied by
		/// ExtDespawnSpawnContainers.
		/// </summary>
		private List<int> _spawnContainerList;

		protected int m_GoalWave;

		protected int m_KilledWaveGoal;

		protected int m_BossAppearGoal;

		protected int m_GoalBossWave;

		protected int m_KilledBossGoal;

		protected int m_KilledBossWaveGoal;

		protected int m_GoalBreakable;

		protected int m_KilledBreakableGoal;

		protected int m_KilledBreakableWaveGoal;

		private TestWeapon m_testWeapon;

		private float m_CountDownBaseTime;

		/// <summary>
		/// Kill-all countdowns ticked each frame while the operator lives; FinishTest ends and
		/// removes the newest one.
		/// </summary>
		private List<KillAllCountDown> m_KASouvenirList = new List<KillAllCountDown>();

		private LevelEndCountDown m_LevelEndCountDown;

		protected MachineState m_MachineState;

		/// <summary>
		/// The last value passed to OnIsNearToBornChanged, kept so that only real changes are
		/// reported.
		/// </summary>
		private bool m_IsNearToBorn;

		private int m_MaxRound;

		/// <summary>
		/// Starts at 0, and the first ExtStartFreeFightRound makes it 1; nothing in this type
		/// lowers it.
		/// </summary>
		private int m_CurrentRound;

		private float m_CTPerWave;

		private bool m_IsCountDownPaused;

		#region What the design asks of the level

		/// <summary>
		/// Written by ExtUpdateValidRange: the goal value and the clamped maximum.
		/// </summary>
		protected int validRangeWave;

		protected int validRangeMax;

		// The runtime ids of the NPCs that this design made, and those already seen standing;
		// an NPC queued for creation counts as alive before it stands.
		private HashSet<int> _spawnedNpcIds = new HashSet<int>();

		private HashSet<int> _seenNpcIds = new HashSet<int>();

		// The hp each NPC was first seen with, its full hp for the hp-ratio triggers.
		private Dictionary<int, float> _npcFullHp = new Dictionary<int, float>();

		/// <summary>
		/// Written only by SetFreeFightState in this type.
		/// </summary>
		private bool _isFreeFight;

		private int _challengeModule;

		private float _countDownShown;

		/// <summary>
		/// Calls back once the lead player's x has passed the distance.
		/// </summary>
		protected void AddDistanceTrigger(float distance, Action OnReach)
		{
			// The absolute x and the callback go straight to the level manager's ahak.
			MonoBasicLevel.levelManager.ahak(distance, OnReach);
		}

		/// <summary>
		/// Makes an NPC that faces the player, and hands back its runtime id.
		/// </summary>
		protected int CreateNpc(int npcTypeID, int x, int z, bool skipBorn, List<int> eliteTypeList, List<int> dropList, List<int> equipmentTypeList, List<int> equipmentIDList, List<int> equipmentLevelList, int uniqueID)
		{
			// The NPC faces left when it spawns to the right of the player's x; at equal x it
			// faces right.
			bool isFacingLeft = x > this.GetPlayerPosition().x;
			int runtimeId = MonoBasicLevel.levelManager.arnm().ahex(npcTypeID, x, z, isFacingLeft, eliteTypeList, dropList, null, null, null, skipBorn, 0);
			if (runtimeId != 0)
			{
				// Recorded so that IsNpcAlive treats the NPC as alive until it is first seen, and
				// so that GetAliveFriendlyMonsterCount counts it. Ids are never removed from this
				// set.
				this._spawnedNpcIds.Add(runtimeId);
			}
			return runtimeId;
		}

		/// <summary>
		/// A public entry point that spawns through the unique-NPC path, so the NPC is counted and
		/// gets a die trigger.
		/// </summary>
		public int SpawnMonsterAt(int npcTypeID, int x, int z, bool skipBorn, List<int> eliteTypeList, List<int> dropList, List<int> equipmentTypeList, List<int> equipmentIDList, List<int> equipmentLevelList, int uniqueID)
		{
			return this.ExtCreateUniqueNPC(npcTypeID, uniqueID, x, z, skipBorn, eliteTypeList, dropList, equipmentTypeList, equipmentIDList, equipmentLevelList);
		}

		protected BaseNPC GetNpcByUniqueId(int runtimeId)
		{
			return MonoBasicLevel.levelManager.arnm().GetLivingNPCById(runtimeId);
		}

		/// <summary>
		/// There are three outcomes. A found NPC is alive unless IsDead, and its current hp is
		/// stored as its full hp on first sight. An NPC that is not found but was spawned here and
		/// never seen is still queued and counts as alive. Anything else, whether gone after being
		/// seen or unknown, is not alive.
		/// </summary>
		protected bool IsNpcAlive(int runtimeId)
		{
			BaseNPC npc = this.GetNpcByUniqueId(runtimeId);
			if (npc != null)
			{
				this._seenNpcIds.Add(runtimeId);
				if (!this._npcFullHp.ContainsKey(runtimeId))
				{
					this._npcFullHp[runtimeId] = npc.GetHp();
				}
				return !npc.IsDead();
			}
			return this._spawnedNpcIds.Contains(runtimeId) && !this._seenNpcIds.Contains(runtimeId);
		}

		/// <summary>
		/// Born means the NPC is found and is no longer in its birth; a missing NPC is not born.
		/// </summary>
		protected bool IsNpcBorn(int runtimeId)
		{
			BaseNPC npc = this.GetNpcByUniqueId(runtimeId);
			return npc != null && !npc._IsBorning();
		}

		/// <summary>
		/// Whether the NPC's hp has fallen by another step of the drop percent since the last
		/// step that was counted: at or below 1 - drop * (times + 1) of its full hp.
		/// </summary>
		protected bool IsNpcHpRatioDropped(int runtimeId, float dropPercent, int triggeredTimes)
		{
			// With drop 0.25 and one step counted, the threshold is 0.5, so hp of 45 out of 100
			// qualifies. A threshold at or below 0, reached after 1/drop steps, never qualifies,
			// which ends the stepping. Without a recorded full hp the result is always false.
			BaseNPC npc = this.GetNpcByUniqueId(runtimeId);
			float fullHp;
			if (npc == null || !this._npcFullHp.TryGetValue(runtimeId, out fullHp) || fullHp <= 0f)
			{
				return false;
			}
			float threshold = 1f - dropPercent * (triggeredTimes + 1);
			return threshold > 0f && npc.GetHp() / fullHp <= threshold;
		}

		/// <summary>
		/// Sums full hp minus current hp over living non-boss NPCs that have a recorded full hp. An
		/// NPC healed above its first-seen hp lowers the sum. After ResetTestState the records
		/// refill from the next sightings.
		/// </summary>
		protected float GetAliveNpcLostHp()
		{
			float lostHp = 0f;
			foreach (KeyValuePair<int, float> entry in this._npcFullHp)
			{
				BaseNPC npc = this.GetNpcByUniqueId(entry.Key);
				if (npc != null && !npc.IsDead() && !npc.IsBoss())
				{
					lostHp += entry.Value - npc.GetHp();
				}
			}
			return lostHp;
		}

		protected float GetAliveBossLostHp()
		{
			float lostHp = 0f;
			foreach (KeyValuePair<int, float> entry in this._npcFullHp)
			{
				BaseNPC npc = this.GetNpcByUniqueId(entry.Key);
				if (npc != null && !npc.IsDead() && npc.IsBoss())
				{
					lostHp += entry.Value - npc.GetHp();
				}
			}
			return lostHp;
		}

		protected float GetStaticObjectLostHp()
		{
			return 0f;
		}

		/// <summary>
		/// The design's own NPCs that still stand.
		/// </summary>
		protected int GetAliveFriendlyMonsterCount()
		{
			// Decides alive through IsNpcAlive, so it also records sightings and full hp as a side
			// effect.
			int count = 0;
			foreach (int runtimeId in this._spawnedNpcIds)
			{
				if (this.IsNpcAlive(runtimeId))
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// The height is z times LevelConstants.agxh. Nothing happens if the NPC or its transform
		/// is missing.
		/// </summary>
		protected void MoveNpcTo(int runtimeId, int x, int z)
		{
			BaseNPC npc = this.GetNpcByUniqueId(runtimeId);
			Transform npcTransform = (npc == null) ? null : npc.GetTransform();
			if (npcTransform != null)
			{
				npcTransform.position = new Vector3((float)x, z * LevelConstants.agxh, (float)z);
			}
		}

		protected bool IsStaticObjectAlive(int runtimeId)
		{
			// An id whose entity type reads 0 counts as not alive without a lookup.
			if (StaticObjectManager.GetObjEntityType(runtimeId) == 0)
			{
				return false;
			}
			BaseStaticObject staticObject = MonoBasicLevel.levelManager.arnq().GetObjectByID(runtimeId);
			return staticObject != null && !staticObject.IsDestoryed();
		}

		protected BaseStaticObject GetEntityByRuntimeId(int runtimeId)
		{
			return MonoBasicLevel.levelManager.arnq().GetObjectByID(runtimeId);
		}

		/// <summary>
		/// A container of a random kind at x, z holding the drops; an inactive one stays hidden.
		/// </summary>
		protected int CreateStaticObject(int x, int z, List<int> dropList, bool isActive)
		{
			// The kind comes from GetRandomContainer, and isActive is negated before it is passed
			// on.
			StaticObjectManager manager = MonoBasicLevel.levelManager.arnq();
			return manager.CreateStaticContainer(manager.GetRandomContainer(), x, z, dropList, !isActive);
		}

		protected int CreateStaticObject(int staticObjectId, int x, int z, List<int> dropList, bool isActive)
		{
			return MonoBasicLevel.levelManager.arnq().CreateStaticContainer(staticObjectId, x, z, dropList, !isActive);
		}

		/// <summary>
		/// ExtCreateSpawnContainers uses this; the manager's CreateBarrier makes the entity.
		/// </summary>
		protected int CreateSpawnContainer(int staticObjectId, int x, int z)
		{
			return MonoBasicLevel.levelManager.arnq().CreateBarrier(staticObjectId, x, z);
		}

		protected FrozenArea CreateFrozenArea(int x, int z, float startBurstTime, float freezeDuration, float range)
		{
			return MonoBasicLevel.levelManager.arnr().agvv(x, z, startBurstTime, freezeDuration, range);
		}

		/// <summary>
		/// Plays the level effect of the given id on the ground at x, z; the effect's id, or 0 when
		/// its pool has none free.
		/// </summary>
		protected int SpawnEffectFromLevel(int effectId, int x, int z)
		{
			// The effect is placed at ground height 0.
			BaseShurikenParticle effect = MonoBasicLevel.levelManager.arnt().zk(effectId, new Vector3(x, 0f, z));
			return (effect == null) ? 0 : effect.GetPoolID();
		}

		protected void SetFreeFightState(bool isFreeFight)
		{
			this._isFreeFight = isFreeFight;
		}

		protected void SetChallengeModule_Destroy()
		{
			this._challengeModule = 2;
		}

		protected void SetChallengeModule_Survive()
		{
			this._challengeModule = 1;
		}

		protected virtual void OnRoundChange(int round, int maxRound, float secondsPerWave)
		{
			SuperDebug.Log(10, "Round " + round + "/" + maxRound + ", " + secondsPerWave + "s");
		}

		protected virtual void OnModuleChange(int round, int maxRound)
		{
			SuperDebug.Log(10, "Module " + this._challengeModule + ", round " + round + "/" + maxRound);
		}

		/// <summary>
		/// Asks for the lead player to be healed to the given share of its hp.
		/// </summary>
		protected void RecoverPlayer(float ratio)
		{
			// In this type it only logs the ratio; no hp is changed here.
			SuperDebug.Log(10, "RecoverPlayer " + ratio);
		}

		/// <summary>
		/// Clears the full-hp records, so later lost-hp sums and hp-ratio checks measure from the
		/// hp each NPC has when it is next seen.
		/// </summary>
		protected void ResetTestState()
		{
			this._npcFullHp.Clear();
		}

		/// <summary>
		/// All three forward unchanged to the virtual ExtUpdateValidRange, so an override there
		/// covers waves, bosses and breakables.
		/// </summary>
		protected void ExtUpdateValidRange_Wave(int wave, int timeCost)
		{
			this.ExtUpdateValidRange(wave, timeCost);
		}

		protected void ExtUpdateValidRange_Boss(int wave, int timeCost)
		{
			this.ExtUpdateValidRange(wave, timeCost);
		}

		protected void ExtUpdateValidRange_Breakable(int wave, int timeCost)
		{
			this.ExtUpdateValidRange(wave, timeCost);
		}

		/// <summary>
		/// The seconds that the kill-all countdown shows.
		/// </summary>
		public virtual void OnCountDownTimeChange(float seconds)
		{
			this._countDownShown = seconds;
		}

		public virtual void DisplayCountDownPanel(float seconds)
		{
			this._countDownShown = seconds;
		}

		/// <summary>
		/// Beats between min and max times, chosen once at the start.
		/// </summary>
		protected RegularTimeMetronome MetronomeMinMax(float firstLay, float frequency, int minTimes, int maxTimes, Action callback)
		{
			// The maximum is passed with one added, and frequencyRandom is always 0.
			return this.CreateRegularTimeMetronome(firstLay, frequency, 0, LDRandom.RangeInt(minTimes, maxTimes + 1), callback);
		}

		/// <summary>
		/// The world of the stage's scene, the real world it stands in, and the stage's difficulty
		/// as text, as the stage data gives them.
		/// </summary>
		protected int WorldID;

		protected int realWorldID;

		protected string LevelDif_str;

		/// <summary>
		/// The stage's drop destiny rate, and whether it is dynamic; 0 means the stage sets none.
		/// </summary>
		protected float dropDestinyRate;

		protected bool isDynamicDropDestinyRate;

		protected void _SetDropDestinyRateConfigData(float rate, bool isDynamic)
		{
			this.dropDestinyRate = rate;
			this.isDynamicDropDestinyRate = isDynamic;
		}

		#endregion

		#region Short forms

		// The wave designs call the design's helpers under these names.
		protected LevelDesignGatheredData aaxi { get { return this._gatheredData; } set { this._gatheredData = value; } }

		protected int aaza(int npcTypeID, int x, int z, bool skipBorn, List<int> eliteTypeList, List<int> dropList, List<int> equipmentTypeList, List<int> equipmentIDList, List<int> equipmentLevelList) { return this.ExtCreateNPC(npcTypeID, x, z, skipBorn, eliteTypeList, dropList, equipmentTypeList, equipmentIDList, equipmentLevelList); }

		protected int aaza(int npcTypeID, int uniqueID, int x, int z, bool skipBorn, List<int> eliteTypeList, List<int> dropList, List<int> equipmentTypeList, List<int> equipmentIDList, List<int> equipmentLevelList) { return this.ExtCreateUniqueNPC(npcTypeID, uniqueID, x, z, skipBorn, eliteTypeList, dropList, equipmentTypeList, equipmentIDList, equipmentLevelList); }

		protected int aaza(int x, int z, List<int> dropList) { return this.ExtCreateThiefNPC(x, z, dropList); }

		protected int aazd(int npcTypeID, int x, int z, List<int> eliteTypeList, List<int> dropList) { return this.ExtCreateNPC(npcTypeID, x, z, eliteTypeList, dropList); }

		public void aaza(int runtimeId, OnNpcBorn TriggerEvent) { this.TriggerWhenNpcBorn(runtimeId, TriggerEvent); }

		public void aaza(int runtimeId, OnNpcDie TriggerEvent) { this.TriggerWhenNpcDie(runtimeId, TriggerEvent); }

		public void aaza(int runtimeId, float dropPercent, List<int> newNpcIds, OnTriggerNPCHpRatioDrop TriggerEvent) { this.TriggerWhenNpcHpRatioDrop(runtimeId, dropPercent, newNpcIds, TriggerEvent); }

		protected RegularTimeMetronome aaza(float firstLay, float frequency, int maxTimes, int frequencyRandom, Action callback) { return this.CreateRegularTimeMetronome(firstLay, frequency, frequencyRandom, maxTimes, callback); }

		protected bool aaza(Vector3 position) { return this.IsBornInside(position); }

		protected void aaza(List<string> commandList) { this.StartStateMachine(commandList); }

		protected void __n56b0b5c83946730ecf5ab1ec(int staticObjectId, int x, int z, bool isActive)
		{
			this.OnSpawnStaticObjectAddToAlive(this.CreateStaticObject(staticObjectId, x, z, null, isActive));
		}

		// The stage's hazards.
		protected EnvGas agbm(int x, int z, float duration) { return MonoBasicLevel.levelManager.arnr().agvv(x, z, duration); }

		/// <summary>
		/// These forward to the level manager's arnr() object; its agvv overloads for gas, wide
		/// fire and frozen areas differ by their parameters.
		/// </summary>
		protected WideFireArea agbm(int x, float duration, float startBurstTime, float characterSafeTime) { return MonoBasicLevel.levelManager.arnr().agvv(x, duration, startBurstTime, characterSafeTime); }

		protected NPCFireArea arka(int x, int z, float duration) { return MonoBasicLevel.levelManager.arnr().armb(x, z, duration); }

		/// <summary>
		/// All three removers use the same Remove call with the id they are given.
		/// </summary>
		protected void agbn(int fireId) { MonoBasicLevel.levelManager.arnr().Remove(fireId); }

		protected void agbo(int wideFireId) { MonoBasicLevel.levelManager.arnr().Remove(wideFireId); }

		protected void arjy(int gasId) { MonoBasicLevel.levelManager.arnr().Remove(gasId); }

		/// <summary>
		/// Places a static object of the given id, such as the final destination, and hands back
		/// its runtime id.
		/// </summary>
		protected int agbm(int staticObjectId, int x, int z) { return MonoBasicLevel.levelManager.arnq().CreateStaticArea(staticObjectId, x, z); }

		protected int agbm(int sceneItemId, string rootName, float startDistance, float endDistance) { return MonoBasicLevel.levelManager.arnq().CreateScenePlot(sceneItemId, rootName, startDistance, endDistance); }

		/// <summary>
		/// A sanity pack at x on a random depth of the lane; its energy is a fifth of full sanity.
		/// </summary>
		protected int arkd(int x, float energy) { return MonoBasicLevel.levelManager.arnq().CreateGood(EntityClassifier.snz_healthpack, x, UnityEngine.Random.Range(this.agbs(), this.agbt())); }

		// The born and die actions of the last NPC that carried them, and the handlers that the
		// wave designs register for them.
		protected int aayg;

		protected int aayh;

		/// <summary>
		/// By default both handlers only log the id with the stored action number.
		/// </summary>
		protected virtual void aazd(int runtimeId)
		{
			SuperDebug.Log(10, "NPC " + runtimeId + " born, action " + this.aayg);
		}

		protected virtual void aaze(int runtimeId)
		{
			SuperDebug.Log(10, "NPC " + runtimeId + " died, action " + this.aayh);
		}

		// The born and die animations of the last NPC that carried them, and their handlers.
		protected int _nOnBornAnimActionId;

		protected int _nOnDeadAnimActionId;

		protected virtual void NpcBornAnimAction(int runtimeId)
		{
			SuperDebug.Log(10, "NPC " + runtimeId + " born, animation " + this._nOnBornAnimActionId);
		}

		protected virtual void NpcDeadAnimAction(int runtimeId)
		{
			SuperDebug.Log(10, "NPC " + runtimeId + " died, animation " + this._nOnDeadAnimActionId);
		}

		/// <summary>
		/// An NPC that calls an action died: the action is called once none of the design's NPCs
		/// stands.
		/// </summary>
		protected virtual void CallActionOnNpcIfAllDead(int runtimeId)
		{
			// Counts the design's own NPCs, where a queued NPC counts as standing.
			if (this.GetAliveFriendlyMonsterCount() == 0)
			{
				SuperDebug.Log(10, "NPC " + runtimeId + " died last, action called");
			}
		}

		/// <summary>
		/// The player died while an NPC that calls an action stood: the action is called.
		/// </summary>
		protected virtual void CallActionOnNpcIfPlayerDie(int runtimeId)
		{
			SuperDebug.Log(10, "Player died before NPC " + runtimeId + ", action called");
		}

		/// <summary>
		/// An NPC's hp fell past a step: the NPC types listed for it come out beside it.
		/// </summary>
		protected virtual void aaza(int runtimeId, List<int> newNpcTypes)
		{
			BaseNPC npc = this.GetNpcByUniqueId(runtimeId);
			if (npc == null || newNpcTypes == null)
			{
				return;
			}
			Vector3 position = npc.GetPosition();
			for (int i = 0; i < newNpcTypes.Count; i++)
			{
				// Alternates sides and widens the gap: i 0 goes to +60, i 1 to -90, i 2 to +120
				// and i 3 to -150 in x, all at the source NPC's z. Each goes through ExtCreateNPC
				// with its birth skipped, so it is counted and armed.
				int offset = (i % 2 == 0) ? (60 + 30 * i) : (-60 - 30 * i);
				this.ExtCreateNPC(newNpcTypes[i], (int)position.x + offset, (int)position.z);
			}
		}

		/// <summary>
		/// The NPC types that the stage will make, to be loaded ahead.
		/// </summary>
		public virtual int[] __n43f49fdc2a29a7892a8ecf82()
		{
			return new int[0];
		}

		/// <summary>
		/// Forwards to the overridable list, which is empty by default.
		/// </summary>
		public int[] GetNPCId() { return this.__n43f49fdc2a29a7892a8ecf82(); }

		public virtual int __n83891d7fe85c33e52c8b4e58()
		{
			return 1;
		}

		public virtual int __n77adfc95029e73b173f60e55()
		{
			return 1;
		}

		public virtual float[] __nf299791cddd3d6664f667084()
		{
			return this.GetDifficultyRatios();
		}

		#endregion

		#region Generation settings

		// The thresholds of the design's cut-scene, elite and combat generation, and whether extra
		// spawn positions are picked by priority (with its threshold and range). A design sets them
		// in its constructor.
		protected int _createCutSceneThreshold;
		protected int _createEliteThreshold;
		protected int _createCombatThreshold;
		protected bool _usePriorityForAddExtraPos;
		protected int _priorityETThreshold;
		protected int _priorityExtraPosRange;

		/// <summary>
		/// The scene's spawn point offsets and its spawn points' scene transfers, from SceneData.
		/// </summary>
		protected Dictionary<int, Vector3> _deltaDict = new Dictionary<int, Vector3>();
		protected Dictionary<int, int> _sceneTransferInfo = new Dictionary<int, int>();

		// The rate of each block target (target index to rate), for the A and B tables.
		private Dictionary<int, int> _blockTargetRateA = new Dictionary<int, int>();
		private Dictionary<int, int> _blockTargetRateB = new Dictionary<int, int>();

		/// <summary>
		/// Keeps the dictionary passed in rather than a copy, so later changes by the caller show
		/// through; the B setter works the same way.
		/// </summary>
		protected void SetBlockTargetRate_A(Dictionary<int, int> rates)
		{
			this._blockTargetRateA = rates;
		}

		protected void SetBlockTargetRate_B(Dictionary<int, int> rates)
		{
			this._blockTargetRateB = rates;
		}

		#endregion

		#region The super wave design's hazards and NPC hooks

		/// <summary>
		/// The hard level that the stage data is loaded with: the design's parameter, or the task
		/// file's.
		/// </summary>
		protected int hardLevel_param;

		// The boss line fire: a row of fires along the lane's middle across the screen.
		private List<int> _bossLineFireIds = new List<int>();

		/// <summary>
		/// Lights count fires in a row along the middle of the lane, evenly across the screen; with
		/// clearOld the row still burning is put out first.
		/// </summary>
		protected void Create32Linefrid(int count, bool clearOld)
		{
			// With clearOld, the earlier row is put out first. Without it, the new fire ids are
			// added to the same list, so the next finish call puts out both rows.
			if (clearOld)
			{
				this.Create32Linefirefinish();
			}
			// The row spans one screen width ending at the x that arop() returns, and z is the
			// midpoint of agbs() and agbt().
			int right = MonoBasicLevel.levelManager.arop();
			int left = right - GlobalVars.GetScreenWidth();
			int z = (this.agbs() + this.agbt()) / 2;
			// Each fire lasts 3 times the NPCData.bxk entry chosen by
			// __na37473f76d4814e67eb34285().
			float duration = 3f * NPCData.bxk[this.__na37473f76d4814e67eb34285()];
			for (int i = 0; i < count; i++)
			{
				// Integer math puts each fire at the centre of an equal slot: count 4 over 0 to
				// 800 gives 100, 300, 500 and 700. A count of 0 lights none.
				int x = left + (right - left) * (2 * i + 1) / (2 * count);
				this._bossLineFireIds.Add(this.arka(x, z, duration).__nce43ee4403938454977cd110());
			}
		}

		/// <summary>
		/// Puts out the boss line fire.
		/// </summary>
		protected void Create32Linefirefinish()
		{
			// Removes each fire through agbn and then clears the list, so a second call does
			// nothing.
			for (int i = 0; i < this._bossLineFireIds.Count; i++)
			{
				this.agbn(this._bossLineFireIds[i]);
			}
			this._bossLineFireIds.Clear();
		}

		// The kills of the one-kill tasks 32 and 33.
		protected int _task032KillCount;
		protected int _task033KillCount;

		/// <summary>
		/// Each call adds one, whatever the id.
		/// </summary>
		protected void _task032(int runtimeId)
		{
			this._task032KillCount++;
		}

		protected void _task033(int runtimeId)
		{
			this._task033KillCount++;
		}

		/// <summary>
		/// A dead NPC that carried an hp drop leaves a health pack where it fell, at the design's
		/// drop chance (agbj) or, for an hp damage drop, its drop rate (agbk).
		/// </summary>
		protected virtual void HpDropCustom(int runtimeId)
		{
			// Random.value lies between 0 and 1, so a chance of 0 never drops a pack. Both
			// handlers pass an energy of 0 to arkd.
			if (UnityEngine.Random.value < this.agbj)
			{
				this.arkd(this.GetDropX(runtimeId), 0f);
			}
		}

		protected virtual void HpDamageDropCustom(int runtimeId)
		{
			if (UnityEngine.Random.value < this.agbk)
			{
				this.arkd(this.GetDropX(runtimeId), 0f);
			}
		}

		/// <summary>
		/// Falls back to the player's x when the NPC is already gone.
		/// </summary>
		private int GetDropX(int runtimeId)
		{
			BaseNPC npc = this.GetNpcByUniqueId(runtimeId);
			return (int)((npc != null) ? npc.GetPosition().x : this.GetPlayerPosition().x);
		}

		// The haste and shield of the last NPC that carried them (seconds after its birth or death,
		// and the shield's strength), and their handlers.
		protected float _hasteTimer;
		protected float _hasteTimer2;
		protected float _addShield;
		protected float _removeShield;

		protected virtual void _hasteNpcAfterTimer(int runtimeId)
		{
			SuperDebug.Log(10, "NPC " + runtimeId + " born, haste after " + this._hasteTimer + "s");
		}

		protected virtual void _hasteDieAfterTimer(int runtimeId)
		{
			SuperDebug.Log(10, "NPC " + runtimeId + " died, haste after " + this._hasteTimer2 + "s");
		}

		protected virtual void _shieldAfterCreate(int runtimeId)
		{
			// Turns on the shield effect only while the NPC can still be found, and logs in either
			// case.
			BaseNPC npc = this.GetNpcByUniqueId(runtimeId);
			if (npc != null)
			{
				npc.enableShieldEffect();
			}
			SuperDebug.Log(10, "NPC " + runtimeId + " born, shield " + this._addShield);
		}

		protected virtual void _shieldAfterRemove(int runtimeId)
		{
			SuperDebug.Log(10, "NPC " + runtimeId + " died, shield removed after " + this._removeShield + "s");
		}

		// The stage's look, as its data sets it: the red envelope gathering, the bath light
		// effect, the light's delay and whether the skybox is off.
		protected bool m_RedEnvelopeGathering;
		protected bool m_BathLightEffect;
		protected float m_DelayLight;
		protected bool m_SkyboxDisabled;

		/// <summary>
		/// These four setters only store the stage data values; nothing in this type reads them
		/// back.
		/// </summary>
		protected void _LDDConfigGathering(bool redEnvelope)
		{
			this.m_RedEnvelopeGathering = redEnvelope;
		}

		protected void _LDDConfigEffect(bool bathLight)
		{
			this.m_BathLightEffect = bathLight;
		}

		protected void _LDDConfigDelayLight(float delay)
		{
			this.m_DelayLight = delay;
		}

		protected void _LDDConfigSkybox(bool disabled)
		{
			this.m_SkyboxDisabled = disabled;
		}

		#endregion
	}
}
