/*
 * Owns every static scene object in a level, kept in six typed lists (areas, barriers, containers,
 * goods, pickup items, scene items) plus a pool of run coins. Each model is taken as a child of
 * one of four prefab roots loaded at construction. Creator methods map a class ID to a concrete
 * type, add the object to its list and return an ID from GetID that packs the list kind above bit
 * 16, so GetObjectByID searches only that list. UpdateLogic runs each tick: it removes destroyed
 * or out-of-range objects, ticks the survivors, then narrows the scrolling window set by
 * SetScrollingRange. Destruct empties everything, and short aliases at the end forward to these
 * methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	//游戏物体管理器
	public class StaticObjectManager
	{
		const int BARRIER_HEIGHT = 16;
		/// <summary>
		/// Starting capacity of templist, the buffer GetObjectListMix refills; the list grows past
		/// this when more objects exist.
		/// </summary>
		const int INIT_LIST_COUNT = 100;
		/// <summary>
		/// Starting size handed to the coin pool's constructor.
		/// </summary>
		const int INIT_COIN_COUNT = 20;
		/// <summary>
		/// Running counter behind GetID; each issued ID bumps it, and neither ReInit nor Destruct
		/// resets it, so IDs keep rising for the manager's lifetime.
		/// </summary>
		int index;
		/// <summary>
		/// Shared buffer returned by GetObjectListMix; its contents are replaced on every call.
		/// </summary>
		List<BaseStaticObject> templist;
		//场景物体列表
		List<BaseArea> objectListArea;
		List<BaseBarrier> objectListBarrier;
		List<BaseContainer> objectListContainer;
		List<BaseGood> objectListGood;
		List<BaseItem> objectListItem;
		List<BaseSceneItem> objectListSceneItem;
		//缓存池
		ObjectPool<Run_Coin_01> pooledCoin;
		//场景物件资源预设体
		GameObject prefab;
		GameObject prefab_Barrier;
		GameObject prefab_Item;
		GameObject prefab_Interior;
		//镜头滚动范围
		float x_max;
		/// <summary>
		/// x_min and x_max bound the window that UpdateScrollingLimit narrows and UpdateSceneUI
		/// draws; both stay 0 until SetScrollingRange runs.
		/// </summary>
		float x_min;
		float scrollingSpeed;
		/// <summary>
		/// True only from SetScrollingRange until the tick in which the player leaves the window.
		/// </summary>
		bool scrollingMode;
		//构造函数
		public StaticObjectManager()
		{
			templist = new List<BaseStaticObject>(INIT_LIST_COUNT);
			objectListArea = new List<BaseArea>();
			objectListBarrier = new List<BaseBarrier>();
			objectListContainer = new List<BaseContainer>();
			objectListGood = new List<BaseGood>();
			objectListItem = new List<BaseItem>();
			objectListSceneItem = new List<BaseSceneItem>();
			// Coins live in this pool rather than going through GetID; CreateGood draws from it
			// for run_coin01.
			pooledCoin = new ObjectPool<Run_Coin_01>(INIT_COIN_COUNT);
			// Each root is instantiated once here, and creators find their model under it with
			// StaticObjectData.GetPath(cid). prefab also acts as a flag: Destruct nulls it, after
			// which CreateGood(cid, ex, ey) returns -1.
			prefab = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("StaticObject/Item_01_Step_05")) as GameObject;
			prefab_Barrier = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("StaticObject/Item_02")) as GameObject;
			prefab_Item = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("StaticObject/Run_Item_01")) as GameObject;
			prefab_Interior = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().loadAsset("StaticObject/HH_Item")) as GameObject;
			ReInit();
		}
		/// <summary>
		/// Puts scrolling back to idle, so UpdateScrollingLimit does nothing until
		/// SetScrollingRange is called again, and resets BaseItem's count.
		/// </summary>
		void ReInit()
		{
			x_max = 0;
			x_min = 0;
			scrollingSpeed = 0;
			scrollingMode = false;
			BaseItem.ResetCount();
		}
		/// <summary>
		/// Tears down every object in a fixed order: containers, goods, barriers, areas, items,
		/// scene items, then the pooled coins. The j-- then j++ leaves j at 0, so each loop keeps
		/// destructing element 0 until its list is empty. The pool's linked list is drained from
		/// its last node, then ClearPool runs. Only prefab among the roots is nulled here.
		/// </summary>
		public void Destruct()
		{
			int j = 0;
			j = 0;
			while (j < objectListContainer.Count)//:容器
			{
				objectListContainer[j].Destruct();
				objectListContainer[j] = null;
				objectListContainer.RemoveAt(j);
				j--;
				j++;
			}
			j = 0;
			while (j < objectListGood.Count)//:物品
			{
				objectListGood[j].Destruct();
				objectListGood[j] = null;
				objectListGood.RemoveAt(j);
				j--;
				j++;
			}
			j = 0;
			while (j < objectListBarrier.Count)//:场景物件
			{
				objectListBarrier[j].Destruct();
				objectListBarrier[j] = null;
				objectListBarrier.RemoveAt(j);
				j--;
				j++;
			}
			j = 0;
			while (j < objectListArea.Count)//:虚拟场景物件
			{
				objectListArea[j].Destruct();
				objectListArea[j] = null;
				objectListArea.RemoveAt(j);
				j--;
				j++;
			}
			j = 0;
			while (j < objectListItem.Count)//:捡取物事
			{
				objectListItem[j].Destruct();
				objectListItem[j] = null;
				objectListItem.RemoveAt(j);
				j--;
				j++;
			}
			j = 0;
			while (j < objectListSceneItem.Count)//:剧情物事
			{
				objectListSceneItem[j].Destruct();
				objectListSceneItem[j] = null;
				objectListSceneItem.RemoveAt(j);
				j--;
				j++;
			}
			LinkedList<Run_Coin_01> pool = pooledCoin.GetPool();
			while (pool.Count > 0)
			{
				pool.Last.Value.Destruct();
				pool.RemoveLast();
			}
			pooledCoin.ClearPool();
			prefab = null;
		}
		/// <summary>
		/// Runs once per tick in three phases: remove objects that are destroyed or outside range,
		/// tick every survivor, then update the scrolling window. Because removal comes first, an
		/// object destroyed during its own OnTick stays listed until the next call.
		/// </summary>
		public void UpdateLogic()
		{
			//:刷新上下限
			int i = 0;
			i = 0;
			//:update-destory-container
			float abs_low = MonoBasicLevel.levelManager.GetScrollingX_Low() - 480;
			float abs_hgh = MonoBasicLevel.levelManager.GetScrollingX_Hgh() + 480;
			// Used only for run coins, set 100 below the move area's lower edge; the coin's x is
			// what gets compared against it.
			float dstrct_y = MonoBasicLevel.levelManager.GetMoveArea_Lower() - 100;
			// Set whenever a non-coin object is removed, so one GC.Collect runs after all removal
			// loops.
			bool gc = false;
			//update-destoy-container
			while (i < objectListContainer.Count)
			{
				// A container goes when destroyed or outside the widened range; only destroyed
				// ones add to openedContainerCount.
				if (objectListContainer[i].IsDestoryed() ||
					objectListContainer[i].GetPosition().x < abs_low ||
					objectListContainer[i].GetPosition().x > abs_hgh)
				{
					if (objectListContainer[i].IsDestoryed())
					{
						openedContainerCount++;
					}
					objectListContainer[i].Destruct();
					objectListContainer[i] = null;
					objectListContainer.RemoveAt(i);
					gc = true;
					// After RemoveAt the next element shifts into slot i, so i steps back to test
					// it; each removal loop below does the same.
					i--;
				}
				i++;
			}
			for (i = 0; i < objectListGood.Count; i++)
			{
				//:update-destory-good
				if (EntityClassifier.Is(objectListGood[i].GetEntityClassID(), EntityClassifier.run_coin01))
				{
					// Run coins are removed with Destory instead of Destruct and do not set gc.
					if (objectListGood[i].IsDestoryed() ||
						 objectListGood[i].GetPosition().x < dstrct_y)
					{
						objectListGood[i].Destory();
						objectListGood[i] = null;
						objectListGood.RemoveAt(i);
						i--;
					}
				}
				else
				{
					if (objectListGood[i].IsDestoryed() ||
						objectListGood[i].GetPosition().x < abs_low ||
						objectListGood[i].GetPosition().x > abs_hgh)
					{
						// Boss and equipment goods that are out of range but not destroyed stay
						// listed. Destroyed ones of those kinds, and any other good that is
						// destroyed or out of range, are destructed and removed.
						if (!objectListGood[i].IsDestoryed() &&
							EntityClassifier.Is(objectListGood[i].GetEntityClassID(),
							new int[] { EntityClassifier.Category.BOSS, EntityClassifier.Category.EQUIPMENT }))
						{
						}
						else
						{
							objectListGood[i].Destruct();
							objectListGood[i] = null;
							objectListGood.RemoveAt(i);
							gc = true;
							i--;
						}
					}
				}
			}
			for (i = 0; i < objectListBarrier.Count; i++)
			{
				if (objectListBarrier[i].IsDestoryed() ||
					objectListBarrier[i].GetPosition().x < abs_low ||
					objectListBarrier[i].GetPosition().x > abs_hgh)
				{
					// A blocked barrier past the high bound is skipped and kept; past the low
					// bound, or once destroyed, it is removed like any other barrier.
					if (objectListBarrier[i].GetPosition().x > abs_hgh)
					{
						if (EntityClassifier.Is(objectListBarrier[i].GetEntityClassID(), EntityClassifier.barrier_static_blocked01))
							continue;
					}
					objectListBarrier[i].Destruct();
					objectListBarrier[i] = null;
					objectListBarrier.RemoveAt(i);
					gc = true;
					i--;
				}
			}
			for (i = 0; i < objectListArea.Count; i++)
			{
				// Areas, items and scene items have no range test; they leave only once destroyed.
				if (objectListArea[i].IsDestoryed())
				{
					objectListArea[i].Destruct();
					objectListArea[i] = null;
					objectListArea.RemoveAt(i);
					gc = true;
					i--;
				}
			}
			for (i = 0; i < objectListItem.Count; i++)
			{
				if (objectListItem[i].IsDestoryed())
				{
					objectListItem[i].Destruct();
					objectListItem[i] = null;
					objectListItem.RemoveAt(i);
					gc = true;
					i--;
				}
			}
			//update-destory-sceneitem
			for (i = 0; i < objectListSceneItem.Count; i++)
			{
				if (objectListSceneItem[i].IsDestoryed())
				{
					objectListSceneItem[i].Destruct();
					objectListSceneItem[i] = null;
					objectListSceneItem.RemoveAt(i);
					gc = true;
					i--;
				}
			}
			if (gc)
				GC.Collect();
			// Ticking follows the same list order as removal: containers, goods, barriers, areas,
			// items, scene items.
			for (i = 0; i < objectListContainer.Count; i++)
			{
				objectListContainer[i].OnTick();
			}
			for (i = 0; i < objectListGood.Count; i++)
			{
				objectListGood[i].OnTick();
			}
			for (i = 0; i < objectListBarrier.Count; i++)
			{
				objectListBarrier[i].OnTick();
			}
			for (i = 0; i < objectListArea.Count; i++)
			{
				objectListArea[i].OnTick();
			}
			for (i = 0; i < objectListItem.Count; i++)
			{
				objectListItem[i].OnTick();
			}
			for (i = 0; i < objectListSceneItem.Count; i++)
			{
				objectListSceneItem[i].OnTick();
			}
			// Runs last and can throw if the window has closed.
			UpdateScrollingLimit();
		}
		/// <summary>
		/// Clamps a depth to 5 units inside the move area's z range. Example: with a range of 0 to
		/// 200, 2 becomes 5, 198 becomes 195, 100 is unchanged. Creators pass ey through here and
		/// cast the result back to int.
		/// </summary>
		public float AdjustZPos(float pos_z)
		{
			if (pos_z < MonoBasicLevel.levelManager.GetMoveAreaZ_Low() + 5)
				pos_z = MonoBasicLevel.levelManager.GetMoveAreaZ_Low() + 5;
			else if (pos_z > MonoBasicLevel.levelManager.GetMoveAreaZ_Hgh() - 5)
				pos_z = MonoBasicLevel.levelManager.GetMoveAreaZ_Hgh() - 5;

			return pos_z;
		}
		/// <summary>
		/// Draws both scrolling bounds as blue vertical lines from y 0 to the scene height. Gizmos
		/// calls take effect only inside a gizmo drawing callback, so this must be called from one.
		/// </summary>
		public void UpdateSceneUI()
		{
			Gizmos.color = Color.blue;
			Gizmos.DrawLine(new Vector3(x_max, 0), new Vector3(x_max, GlobalVars.GetDerivedSceneHeight()));
			Gizmos.DrawLine(new Vector3(x_min, 0), new Vector3(x_min, GlobalVars.GetDerivedSceneHeight()));
		}
		/// <summary>
		/// Starts scroll-limit mode. Equal bounds pass this check, but UpdateScrollingLimit then
		/// throws on the next tick because it needs x_min strictly below x_max.
		/// </summary>
		public void SetScrollingRange(float min_x, float max_x, float speed)
		{
			if (min_x > max_x || speed < 0)
			{ throw new MoleExceptions.InvalidStateException(); }
			x_min = min_x;
			x_max = max_x;
			scrollingSpeed = speed;
			scrollingMode = true;
		}
		/// <summary>
		/// With scrolling on, each tick moves both bounds inward by speed × deltaTime. Example:
		/// 0..100 at speed 10 and deltaTime 0.5 becomes 5..95. Bounds that have met or crossed
		/// throw. When the player's x passes a bound, scrolling ends and the camera mover's ajm is
		/// called with true for the right side, false for the left.
		/// </summary>
		void UpdateScrollingLimit()
		{
			if (!scrollingMode)
				return;
			if (x_min < x_max)
			{
				x_min += scrollingSpeed * Time.deltaTime;
				x_max -= scrollingSpeed * Time.deltaTime;
			}
			else
				throw new MoleExceptions.InvalidStateException();
			Vector3 player_pos = MonoBasicLevel.levelManager.GetPlayer().GetPosition();
			if (player_pos.x > x_max)
			{
				scrollingMode = false;
				MonoBasicLevel.levelManager.GetCameraMover().ajm(true);
			}
			else if (player_pos.x < x_min)
			{
				scrollingMode = false;
				MonoBasicLevel.levelManager.GetCameraMover().ajm(false);
			}
		}
		/// <summary>
		/// Builds a destination area from prefab or prefab_Item. A cid outside the two handled
		/// kinds already throws inside GetID, before the switch is reached.
		/// </summary>
		public int CreateStaticArea(int cid, int ex, int ey)
		{
			BaseArea area = null;
			int id = GetID(cid);
			switch (cid)
			{
				case EntityClassifier.area_static_01:
					area = new Destination_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.area_static_01)), ex, ey, id);
					break;
				case EntityClassifier.area_run_01:
					area = new Run_Destination_01(prefab_Item.transform.Find(StaticObjectData.GetPath(EntityClassifier.area_run_01)), ex, ey, id);
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			if (area != null)
			{
				objectListArea.Add(area);
				return area.GetObjID();
			}
			return 0;
		}
		public int CreateBarrier(int cid, int ex, int ey)
		{
			// A position outside the collision boundary returns 0 and creates nothing;
			// GetObjectByID throws on 0, so a 0 result must not be looked up.
			if(CollisionManager.IsOutOfBoundary_W(ex, ey) || CollisionManager.IsOutOfBoundary_H(ex, ey))
				return 0;
			BaseBarrier barrier = null;
			int id = GetID(cid);
			switch (cid)
			{
				case EntityClassifier.barrier_static_overlap01:
					barrier = new Barrier_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.barrier_static_overlap01)), ex, ey, id);
					break;
				case EntityClassifier.barrier_static_blocked01:
					barrier = new Barrier_Invisible(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.barrier_static_blocked01)), ex, ey, id);
					break;
				case EntityClassifier.barrier_static_iceberg01:
					// Icebergs made through this path get hp 999999.
					barrier = new Barrier_Iceberg(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.barrier_static_iceberg01)), ex, ey, 999999, id);
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			if (barrier != null)
			{
				objectListBarrier.Add(barrier);
				return barrier.GetObjID();
			}
			return 0;
		}
		/// <summary>
		/// Builds an invisible blocking barrier directly, without the boundary test CreateBarrier
		/// applies, and returns the object rather than its ID; ladder_mark_state goes straight to
		/// the constructor.
		/// </summary>
		public BaseBarrier CreateStaticIceberg(int cln_x, int cln_y, int? ladder_mark_state = null)
		{
			BaseBarrier barrier = new Barrier_Invisible(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.barrier_static_blocked01)), cln_x, cln_y, GetID(EntityClassifier.barrier_static_blocked01), ladder_mark_state);
			objectListBarrier.Add(barrier);
			return barrier;
		}
		public BaseBarrier CreateIceberg(int cln_x, int cln_y, float hp)
		{
			// Takes its model path and ID kind from barrier_static_blocked01 with the caller's hp;
			// the ID still decodes to type 3, so GetObjectByID finds it among barriers.
			BaseBarrier barrier = new Barrier_Iceberg(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.barrier_static_blocked01)), cln_x, cln_y, hp, GetID(EntityClassifier.barrier_static_blocked01));
			objectListBarrier.Add(barrier);
			return barrier;
		}
		public BaseBarrier CreateCorner(int cln_x, int cln_y, NPC_420.POS dir)
		{
			BaseBarrier barrier = new Barrier_Corner(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.barrier_static_corner)), cln_x, cln_y, dir, GetID(EntityClassifier.barrier_static_corner));
			objectListBarrier.Add(barrier);
			return barrier;
		}

		/// <summary>
		/// These two overloads only forward to CreateCorner and CreateStaticIceberg.
		/// </summary>
		public BaseBarrier CreateBarrier(int cln_x, int cln_y, NPC_420.POS dir) { return this.CreateCorner(cln_x, cln_y, dir); }

		public BaseBarrier GenerateBarrier(int cln_x, int cln_y) { return this.CreateStaticIceberg(cln_x, cln_y); }
		public int CreateStaticContainer(int cid, int ex, int ey, List<int> drops, bool hide)
		{
			// -1 means no starting hp, since the full overload applies only values above 0.
			return CreateStaticContainer(cid, ex, ey, drops, hide, -1);
		}
		public int CreateStaticContainer(int cid, int ex, int ey, List<int> drops, bool hide, float init_set_hp)
		{
			//16：用于计算纵深
			ey = (int)AdjustZPos(ey);
			// The depth is clamped before the boundary test, so the test sees the adjusted value.
			if (CollisionManager.IsOutOfBoundary_W(ex, ey) || CollisionManager.IsOutOfBoundary_H(ex, ey))
				return 0;
			BaseContainer container = null;
			int id = GetID(cid);
			switch (cid)
			{
				case EntityClassifier.container_static_tin:
					container = new Container_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.container_static_tin)), ex, ey, drops, id, hide);
					break;
				case EntityClassifier.container_static_gnomes:
					container = new Container_02(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.container_static_gnomes)), ex, ey, drops, id, hide);
					break;
				case EntityClassifier.container_static_stone:
					container = new Container_03(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.container_static_stone)), ex, ey, drops, id, hide);
					break;
				case EntityClassifier.container_static_table:
					container = new Container_Desk(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.container_static_table)), ex, ey, drops, id, hide);
					break;
				case EntityClassifier.container_static_gift:
					container = new Container_Box(prefab_Interior.transform.Find(StaticObjectData.GetPath(EntityClassifier.container_static_gift)), ex, ey, drops, id, hide);
					break;
				case EntityClassifier.barrier_run_01:
					// This kind is built as a container but takes neither drops nor hide.
					container = new Run_Barrier_01(prefab_Item.transform.Find(StaticObjectData.GetPath(EntityClassifier.barrier_run_01)), ex, ey, id);
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			if (container != null)
			{
				// 0 or below leaves the container's own starting hp in place.
				if(init_set_hp > 0)
					container.SetInitialSetHpValue(init_set_hp);
				objectListContainer.Add(container);
				return container.GetObjID();
			}
			return 0;
		}
		public int CreateStaticContainer(Vector3 pos, List<int> drops, bool hide)
		{
			// Always builds a table container; pos.z becomes the depth ey.
			return CreateStaticContainer(EntityClassifier.container_static_table, (int)pos.x, (int)pos.z, drops, hide);
		}
		public int CreateStaticContainer(Vector3 pos, List<int> drops, bool hide, float init_set_hp)
		{
			// Picks a random kind; a 0 from GetRandomContainer means nothing is built and 0 is
			// returned. Unlike RamdonCreateStaticContainer, the hp value is passed on.
			int container_id = GetRandomContainer();
			if (container_id == 0)
				return 0;
			return CreateStaticContainer(container_id, (int)pos.x, (int)pos.z, drops, hide, init_set_hp);
		}
		public int RamdonCreateStaticContainer(Vector3 pos, List<int> drops, bool hide)
		{
			int container_id = GetRandomContainer();
			if (container_id == 0)
				return 0;
			return CreateStaticContainer(container_id, (int)pos.x, (int)pos.z, drops, hide);
		}
		public int CreateGood(Vector3 pos, int cid)
		{
			// cid 0 stands for no drop and returns 0 without creating anything.
			if (cid == 0)
				return 0;
			return CreateGood(cid, (int)pos.x, (int)pos.z);
		}
		public int CreateEquipment(Vector3 pos, int type, int cid, int attr)
		{
			if (cid == 0)
				return 0;
			return CreateEquipment(type, cid, attr, (int)pos.x, (int)pos.z);
		}
		/// <summary>
		/// adjust_z false keeps ey unclamped. Every case adds the item to objectListItem and
		/// default throws, so item is never null at the return.
		/// </summary>
		public int CreateItem(int cid, int ex, int ey, bool is_drop, bool adjust_z = true)
		{
			if (adjust_z)
				ey = (int)AdjustZPos(ey);
			BaseItem item = null;
			switch (cid)
			{
				case EntityClassifier.critical_01:
					item = new CriticalItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.critical_01)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.coin_01:
					item = new CoinsDropItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.coin_01)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.revive_01:
					item = new RevivePushItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.revive_01)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_speedup:
					item = new MoveSpeedItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_speedup)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_skillitem:
					item = new AttackSpeedItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_skillitem)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_switch:
					item = new SwitchPlayerItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_switch)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_bombbarrel:
					item = new BombBarrelItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_bombbarrel)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_unlimitammo:
					item = new UnlimitAmmoItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_unlimitammo)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_lighting:
					item = new LightingItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_lighting)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_halt:
					item = new NPCHaltItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_halt)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_blackhole:
					item = new BlackHoleItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_blackhole)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_shower:
					item = new ShowerItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_shower)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_largebombbarrel:
					item = new LargeBombBarrelItem(prefab_Barrier.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_largebombbarrel)), ex, ey, GetID(cid), is_drop);
					objectListItem.Add(item);
					break;
				case EntityClassifier.snz_sanrestarea:
					{
						//同一时间只保留一个休息区
						List<BaseStaticObject> mix = GetObjectListMix();
						// Only one rest area is kept: any rest area still standing and not yet
						// triggered is destroyed before the new one is added, while triggered ones
						// are left. The scan walks the shared buffer from GetObjectListMix.
						for (int j = 0; j < mix.Count; j++)
						{
							BaseStaticObject obj = mix[j];
							if (obj.CanBeDestoryable() && !obj.IsDestoryed() &&
								obj.GetEntityClassID() == EntityClassifier.snz_sanrestarea &&
								!(obj as HHSanRestAreaItem).IsTriggered())
							{
								(obj as HHSanRestAreaItem).Destory();
							}
						}
						item = new HHSanRestAreaItem(prefab_Interior.transform.Find(StaticObjectData.GetPath(cid)), ex, ey, GetID(cid), is_drop);
						objectListItem.Add(item);
					}
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			return item.GetObjID();
		}
		/// <summary>
		/// Bed and clock use BaseSceneItem itself, the jump pad uses HauntedHousPaint03; csv,
		/// criti_value and move_value go straight to each constructor.
		/// </summary>
		public int CreateScenePlot(int cid, string csv, float criti_value, float move_value)
		{
			BaseSceneItem plot = null;
			int id = GetID(cid);
			switch (cid)
			{
				case EntityClassifier.item_plot_bed_02:
					plot = new BaseSceneItem(prefab_Interior.transform.Find(StaticObjectData.GetPath(EntityClassifier.item_plot_bed_02)), EntityClassifier.item_plot_bed_02, csv, criti_value, move_value, id);
					break;
				case EntityClassifier.item_plot_clock_02:
					plot = new BaseSceneItem(prefab_Interior.transform.Find(StaticObjectData.GetPath(EntityClassifier.item_plot_clock_02)), EntityClassifier.item_plot_clock_02, csv, criti_value, move_value, id);
					break;
				case EntityClassifier.item_static_jumppad_03:
					plot = new HauntedHousPaint03(prefab_Interior.transform.Find(StaticObjectData.GetPath(EntityClassifier.item_static_jumppad_03)), EntityClassifier.item_static_jumppad_03, csv, criti_value, move_value, id);
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
	
			objectListSceneItem.Add(plot);
			return plot.GetObjID();
		}
		public int CreateGood(int cid, int ex, int ey)
		{
			ey = (int)AdjustZPos(ey);
			// Checked after the clamp; returns -1 rather than 0 once Destruct has nulled prefab.
			if (prefab == null || objectListGood == null)
				return -1;
			BaseGood good = null;
			switch (cid)
			{
				case EntityClassifier.ammo_01:
					good = new Ammo_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.ammo_01)), ex, ey, GetID(cid));
					objectListGood.Add(good);
					break;
				case EntityClassifier.money_01:
					good = new Money_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.money_01)), ex, ey, GetID(cid));
					objectListGood.Add(good);
					break;
				case EntityClassifier.money_02:
					good = new Money_02(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.money_02)), ex, ey, GetID(cid));
					objectListGood.Add(good);
					break;
				case EntityClassifier.medic_01:
					good = new Medic_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.medic_01)), ex, ey, GetID(cid));
					objectListGood.Add(good);
					break;
				case EntityClassifier.run_coin01:
					// Coins are requested from the pool with a factory that builds one at 0,0 with
					// ID 0 and a reference to the pool; NewData then places it at ex, ey. No GetID
					// call is made here.
					good = pooledCoin.Get(() => { return new Run_Coin_01(prefab_Item.transform.Find(StaticObjectData.GetPath(EntityClassifier.run_coin01)), 0, 0, 0, pooledCoin); });
					good.NewData(ex, ey);
					objectListGood.Add(good);
					break;
				case EntityClassifier.run_mortor01:
					good = new Run_Motor_01(prefab_Item.transform.Find(StaticObjectData.GetPath(EntityClassifier.run_mortor01)), ex, ey, GetID(cid));
					objectListGood.Add(good);
					break;
				case EntityClassifier.run_houmu:
					good = new Run_Houmu(prefab_Item.transform.Find(StaticObjectData.GetPath(EntityClassifier.run_houmu)), ex, ey, GetID(cid));
					objectListGood.Add(good);
					break;
				case EntityClassifier.run_shield:
					good = new Run_Shield(prefab_Item.transform.Find(StaticObjectData.GetPath(EntityClassifier.run_shield)), ex, ey, GetID(cid));
					objectListGood.Add(good);
					break;
				case EntityClassifier.run_reverse:
					good = new Run_Reverse(prefab_Item.transform.Find(StaticObjectData.GetPath(EntityClassifier.run_reverse)), ex , ey, GetID(cid));
					objectListGood.Add(good);
					break;
				case EntityClassifier.run_magnet:
					good = new Run_Magnet(prefab_Item.transform.Find(StaticObjectData.GetPath(EntityClassifier.run_magnet)), ex, ey, GetID(cid));
					objectListGood.Add(good);
					break;
				case EntityClassifier.snz_healthpack:
					good = new SanHealthPack(prefab_Interior.transform.Find(StaticObjectData.GetPath(EntityClassifier.snz_healthpack)), EntityClassifier.snz_healthpack, ex, ey, GetID(cid));
					objectListGood.Add(good);
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			return good.GetObjID();
		}
		public int CreateBossGood(int cid, int ex, int ey, int cast_id, int ap_ey)
		{
			// Only ap_ey is clamped; ey is kept as given, and cast_id goes to the constructor.
			ap_ey = (int)AdjustZPos(ap_ey);
			BaseGood boss = null;
			switch (cid)
			{
				case EntityClassifier.special_boss01:
					boss = new BossItem_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.special_boss01)), ex, ey, cast_id, ap_ey, GetID(cid));
					objectListGood.Add(boss);
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			return boss.GetObjID();
		}
		public int CreateEquipment(int type, int cid, int attr, int star, int ex, int ey)
		{
			//技能材料
			if (type == 4 || type == 10 || type == 5)
			{
				// Types 4, 10 and 5 cannot carry stars, so a positive star is logged and reset to
				// 0.
				if (star > 0)
				{
					global::SuperDebug.LogError(DebugPrefix.Mono, "dropping star equipment of materials or role");
					star = 0;
				}
			}
			ey = (int)AdjustZPos(ey);
			EquipmentMetaBase eqipMeta = EquipmentMetaBase.NewData(cid, attr);
			int eqipRarity = eqipMeta.GetEquipmentRarity();
			BaseGood equipment;
			// Rarity 0 to 2 gives Equipment_01 with the bronze model, 3 to 4 Equipment_02 with
			// silver, 5 and up Equipment_03 with gold. Example: rarity 4 fails 4 < 3 and passes 4
			// < 5. All three bands get type 2 IDs, so they live among goods.
			if (eqipRarity < 3) // 白 绿 蓝
			{
				equipment = new Equipment_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.equipment_bronze)), type, cid, attr, star, ex, ey, GetID(EntityClassifier.equipment_bronze));
			}
			else if (eqipRarity < 5) // 紫 金
			{
				equipment = new Equipment_02(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.equipment_silver)), type, cid, attr, star, ex, ey, GetID(EntityClassifier.equipment_silver));
			}
			else // 红
			{
				equipment = new Equipment_03(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.equipment_gold)), type, cid, attr, star, ex, ey, GetID(EntityClassifier.equipment_gold));
			}

			objectListGood.Add(equipment);
			return equipment.GetObjID();
		}
		public int CreateEquipment(int type, int cid, int attr, int ex, int ey)
		{
			// Star defaults to 0 here.
			return CreateEquipment(type, cid, attr, 0, ex, ey);
		}
		/// <summary>
		/// Weighted pick: sums the weights, draws rd in [0, total] and subtracts weights in order
		/// until rd drops to 0 or below. Example: weights {1, 3}, total 4, rd 2.5 becomes 1.5 then
		/// -1.5, so index 1 is returned; rd 0.6 gives index 0. An empty array returns 0.
		/// </summary>
		public int GetRandomIndex(float[] weights)
		{
			int i = 0;
			float total = 0;

			for (i = 0; i < weights.Length; i++)
			{
				total += weights[i];
			}

			float rd = UnityEngine.Random.Range(0, total);
			for (i = 0; i < weights.Length; i++)
			{
				rd -= weights[i];
				if (rd <= 0)
					break;
			}
			return i;
		}
		/// <summary>
		/// Builds an object ID as the kind shifted left 16, ORed with the bumped counter and bit
		/// 29. Example: counter 4 and ammo_01 give index 5, so 131072 | 5 | 536870912 = 537001989.
		/// Decoding the kind relies on the counter staying below 65536. Unknown cids throw.
		/// </summary>
		int GetID(int cid)
		{
			index++;
			int entityType = 0;
			switch (cid)
			{
				case EntityClassifier.ammo_01:
				case EntityClassifier.money_01:
				case EntityClassifier.money_02:
				case EntityClassifier.medic_01:
				case EntityClassifier.run_coin01:
				case EntityClassifier.run_mortor01:
				case EntityClassifier.run_houmu:
				case EntityClassifier.run_shield:
				case EntityClassifier.run_reverse:
				case EntityClassifier.run_magnet:
				case EntityClassifier.snz_healthpack:
				case EntityClassifier.special_boss01:
				case EntityClassifier.special_boss02:
				case EntityClassifier.equipment_bronze:
				case EntityClassifier.equipment_silver:
				case EntityClassifier.equipment_gold:
					entityType = 2; //物品
					break;
				case EntityClassifier.container_static_table:
				case EntityClassifier.container_static_tin:
				case EntityClassifier.container_static_gnomes:
				case EntityClassifier.container_static_stone:
				case EntityClassifier.container_static_gift:
				case EntityClassifier.barrier_run_01:
					entityType = 1; //容器
					break;
				case EntityClassifier.barrier_static_overlap01:
				case EntityClassifier.barrier_static_blocked01:
				case EntityClassifier.barrier_static_iceberg01:
				case EntityClassifier.barrier_static_corner:
					entityType = 3; //场景物件
					break;
				case EntityClassifier.area_static_01:
				case EntityClassifier.area_run_01:
					entityType = 4; ///虚拟场景物件
					break;
				case EntityClassifier.critical_01:
				case EntityClassifier.coin_01:
				case EntityClassifier.revive_01:
				case EntityClassifier.snz_speedup:
				case EntityClassifier.snz_skillitem:
				case EntityClassifier.snz_switch:
				case EntityClassifier.snz_unlimitammo:
				case EntityClassifier.snz_halt:
				case EntityClassifier.snz_blackhole:
				case EntityClassifier.snz_shower:
				case EntityClassifier.snz_sanrestarea:
				case EntityClassifier.snz_bombbarrel:
				case EntityClassifier.snz_lighting:
				case EntityClassifier.snz_largebombbarrel:
					entityType = 5; //捡取物事
					break;
				case EntityClassifier.item_plot_bed_02:
				case EntityClassifier.item_plot_clock_02:
				case EntityClassifier.item_static_jumppad_03:
					entityType = 6; //剧情物事
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			return (entityType << 16) | index | (1 << 29);
		}
		/// <summary>
		/// Masks off bit 29 and everything above bit 27, then shifts down 16. Example: 537001989
		/// becomes 131077, and 131077 &gt;&gt; 16 is 2, a good.
		/// </summary>
		public static int GetObjEntityType(int objectID)
		{
			return (objectID & 0x0FFFFFFF) >> 16;
		}
		/// <summary>
		/// Decodes the kind, then searches only that list linearly; an ID not found returns null.
		/// Kinds outside 1 to 6 throw, which covers the 0 and -1 results creators return on
		/// failure.
		/// </summary>
		public BaseStaticObject GetObjectByID(int objectID)
		{
			int entityType = GetObjEntityType(objectID);
			BaseStaticObject obj = null;
			int j = 0;
			switch (entityType)
			{
				case 1: //容器
					j = 0;
					while (j < objectListContainer.Count)
					{
						if (objectListContainer[j].GetObjID() == objectID)
						{
							obj = objectListContainer[j];
							break;
						}
						j++;
					}
					break;
				case 2: //物品
					j = 0;
					while (j < objectListGood.Count)
					{
						if (objectListGood[j].GetObjID() == objectID)
						{
							obj = objectListGood[j];
							break;
						}
						j++;
					}
					break;
				case 3: //场景物件
					j = 0;
					while (j < objectListBarrier.Count)
					{
						if (objectListBarrier[j].GetObjID() == objectID)
						{
							obj = objectListBarrier[j];
							break;
						}
						j++;
					}
					break;
				case 4: ///虚拟场景物件
					j = 0;
					while (j < objectListArea.Count)
					{
						if (objectListArea[j].GetObjID() == objectID)
						{
							obj = objectListArea[j];
							break;
						}
						j++;
					}
					break;
				case 5: //捡取物事
					j = 0;
					while (j < objectListItem.Count)
					{
						if (objectListItem[j].GetObjID() == objectID)
						{
							obj = objectListItem[j];
							break;
						}
						j++;
					}
					break;
				case 6: //剧情物事
					j = 0;
					while (j < objectListSceneItem.Count)
					{
						if (objectListSceneItem[j].GetObjID() == objectID)
						{
							obj = objectListSceneItem[j];
							break;
						}
						j++;
					}
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			return obj;
		}
		public int GetRandomContainer()
		{
			// Uses RandWeight_BronzeOrGold to pick an index into GOLDITEM_ID; the callers treat a
			// 0 entry as nothing to create.
			return StaticObjectData.GOLDITEM_ID[GetRandomIndex(StaticObjectData.RandWeight_BronzeOrGold)];
		}
		//"场景中物件列表(包含所有物体)"
		public List<BaseStaticObject> GetObjectListMix()
		{
			// The returned list is this shared buffer, cleared and refilled in the order barriers,
			// containers, goods, areas, items, scene items; a caller holding it sees it change on
			// the next call.
			templist.Clear();
			int i = 0;
			for (i = 0; i < objectListBarrier.Count; i++)
			{
				templist.Add(objectListBarrier[i]);
			}
			i = 0;
			while (i < objectListContainer.Count)
			{
				templist.Add(objectListContainer[i]);
				i++;
			}
			for (i = 0; i < objectListGood.Count; i++)
			{
				templist.Add(objectListGood[i]);
			}
			for (i = 0; i < objectListArea.Count; i++)
			{
				templist.Add(objectListArea[i]);
			}
			for (i = 0; i < objectListItem.Count; i++)
			{
				templist.Add(objectListItem[i]);
			}
			i = 0;
			while (i < objectListSceneItem.Count)
			{
				templist.Add(objectListSceneItem[i]);
				i++;
			}
			return templist;
		}
		//"场景中容器列表"
		public List<BaseContainer> GetListContainer()
		{
			// Returns the live list itself, which UpdateLogic edits each tick.
			return objectListContainer;
		}
		// The containers the player broke open in this level (not those scrolled away).
		private int openedContainerCount;
		public int GetOpenedContainerCount()
		{
			return openedContainerCount;
		}
		//"场景中物品列表"
		public List<BaseGood> GetListGood()
		{
			return objectListGood;
		}
		//"场景物件列表"
		public List<BaseBarrier> GetListBarrier()
		{
			return objectListBarrier;
		}
		//"场景物体列表"
		public List<BaseStaticObject> GetObjectListMix_Barrier()
		{
			// Builds a fresh list on every call, unlike GetObjectListMix, holding barriers then
			// containers.
			List<BaseStaticObject> templist = new List<BaseStaticObject>();
			int i = 0;
			i = 0;
			while (i < objectListBarrier.Count)
			{
				templist.Add(objectListBarrier[i]);
				i++;
			}
			i = 0;
			while (i < objectListContainer.Count)
			{
				templist.Add(objectListContainer[i]);
				i++;
			}
			return templist;
		}
		//"场景中虚拟场景物件列表"
		public List<BaseArea> GetListArea()
		{
			return objectListArea;
		}

		//"场景中被装备物品列表"
		public List<BaseEquipment> GetListEquipping()
		{
			// Goods are filtered by equipment category and cast with as, so any entry that is not
			// a BaseEquipment becomes null in the result.
			List<BaseEquipment> re = new List<BaseEquipment>();
			foreach (BaseGood goods in objectListGood)
			{
				if (EntityClassifier.Is(goods.GetEntityClassID(), EntityClassifier.Category.EQUIPMENT))
					re.Add(goods as BaseEquipment);
			}
			return re;
		}
		//"找到最近容器"
		public BaseContainer GetLatestContainer(Transform player, float pitch, bool dir)
		{
			// The aim line is z = k·x + c through the player, written as k·x − z + c = 0; m is its
			// normal length for point-to-line distance. Example: pitch 0.5 at player x 100, z 50
			// gives c 0 and m ≈ 1.118.
			float abcd_k = pitch;
			float abcd_l = -1;
			float abcd_c = player.position.z - abcd_k * player.position.x;

			float abcd_m = Mathf.Sqrt(abcd_k * abcd_k + abcd_l * abcd_l);


			List<BaseContainer> container_list = GetListContainer();
			BaseContainer c = null;
			for (int i = 0; i < container_list.Count; i++)
			{
				Vector3 container_pos = container_list[i].GetPosition();
				int a = container_list[i].GetEntityClassID();
				int container_wlimit = StaticObjectData.GetWid(a);
				// Each container's width from StaticObjectData serves as its margin. With dir
				// true, containers more than that width to the right of the player are skipped;
				// with dir false, those more than that width to the left.
				if (dir == true)
				{
					//只检索前面
					if (container_pos.x > player.position.x + container_wlimit)
					{
						continue;
					}
				}
				else
				{
					if (container_pos.x < player.position.x - container_wlimit)
						continue;
				}

				//计算偏差
				float err = Mathf.Abs(abcd_k * container_pos.x + abcd_l * container_pos.z + abcd_c) / abcd_m;
				// Among containers closer to the line than their width, dir true keeps the one
				// with the greatest x and dir false the one with the smallest; null if none
				// qualify.
				if (err < container_wlimit)
				{
					if (c == null)
					{
						c = container_list[i];
					}
					else
					{
						if (dir == true)
						{
							if (c.GetPosition().x < container_pos.x)
							{
								c = container_list[i];
								continue;
							}
						}
						else
						{
							if (c.GetPosition().x > container_pos.x)
							{
								c = container_list[i];
							}
						}
					}
				}
			}
			return c;
		}
		public bool IsWooden(int id)
		{
			// True only when a container with this ID is listed and not yet destroyed.
			for (int i = 0; i < objectListContainer.Count; i++)
			{
				if (objectListContainer[i].GetObjID() == id)
				{
					if (objectListContainer[i].IsDestoryed())
						return false;
					else
						return true;
				}
			}
			return false;

		}
		//"找到决斗目的地"
		public BaseDestination GetDestination()
		{
			// Returns the first area of class area_static_01, or null if there is none.
			for (int i = 0; i < objectListArea.Count; i++)
			{
				if (EntityClassifier.Is(objectListArea[i].GetEntityClassID(), EntityClassifier.area_static_01))
					return objectListArea[i] as BaseDestination;
			}
			return null;
		}
		/// <summary>
		/// Builds a container from a reward string converted to a drop list. cid_reward fills the
		/// constructor slot other creators fill from GetID, so the object carries a caller-given
		/// ID. It is invalidated with false before being listed, and nothing is returned.
		/// </summary>
		public void CreateContainer(int cid, int ex, int ey, int cid_reward, string rewards, bool hide)
		{
			BaseContainer container = null;
			List<int> drops = ListUtils.ConvertToListWithFormat(rewards);
			switch (cid)
			{
				case EntityClassifier.container_static_tin:
					container = new Container_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.container_static_tin)), ex, ey, drops, cid_reward, hide);
					break;
				case EntityClassifier.container_static_gnomes:
					container = new Container_02(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.container_static_gnomes)), ex, ey, drops, cid_reward, hide);
					break;
				case EntityClassifier.container_static_stone:
					container = new Container_03(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.container_static_stone)), ex, ey, drops, cid_reward, hide);
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			container.Invalidate(false);
			objectListContainer.Add(container);
		}
		/// <summary>
		/// Like CreateContainer, uses cid_reward where other creators use GetID and calls
		/// Invalidate(false); depth is not clamped here.
		/// </summary>
		public int CreateGood(int cid, int ex, int ey, int cid_reward)
		{
			BaseGood good = null;
			switch (cid)
			{
				case EntityClassifier.ammo_01:
					good = new Ammo_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.ammo_01)), ex, ey, cid_reward);
					objectListGood.Add(good);
					break;
				case EntityClassifier.money_01:
					good = new Money_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.money_01)), ex, ey, cid_reward);
					objectListGood.Add(good);
					break;
				case EntityClassifier.money_02:
					good = new Money_02(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.money_02)), ex, ey, cid_reward);
					objectListGood.Add(good);
					break;
				case EntityClassifier.medic_01:
					good = new Medic_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.medic_01)), ex, ey, cid_reward);
					objectListGood.Add(good);
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			good.Invalidate(false);
			return good.GetObjID();
		}
		public void OnSetDestorytrap(bool destory, int dstrp_tid)
		{
			// Looks the object up through the level's object manager and casts it with as; an ID
			// that finds nothing, or finds something other than a good, leaves good null.
			BaseGood good = MonoBasicLevel.levelManager.GetObjectMgr().GetObjectByID(dstrp_tid) as BaseGood;
			good.Destory();
		}
		/// <summary>
		/// The ID comes from the caller, not GetID; only area_static_01 is handled and anything
		/// else throws.
		/// </summary>
		public int CreateArea(int cid, int cln_x, int cln_y, int id)
		{
			BaseArea area = null;
			switch (cid)
			{
				case EntityClassifier.area_static_01:
					area = new Destination_01(prefab.transform.Find(StaticObjectData.GetPath(EntityClassifier.area_static_01)), cln_x, cln_y, id);
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
			}
			if (area != null)
			{
				area.Invalidate(false);
				objectListArea.Add(area);
				return area.GetObjID();
			}
			else
				throw new MoleExceptions.InvalidStateException();

		}
		/// <summary>
		/// Calls Invalidate(true) on areas, barriers, containers and goods; items and scene items
		/// are not visited.
		/// </summary>
		public void InvalidateAll()
		{
			foreach (var dep in objectListArea)
			{
				dep.Invalidate(true);
			}
			foreach (var dep in objectListBarrier)
			{
				dep.Invalidate(true);
			}
			foreach (var dep in objectListContainer)
			{
				dep.Invalidate(true);
			}
			foreach(var dep in objectListGood)
			{
				dep.Invalidate(true);
			}
		}
		/// <summary>
		/// Does nothing when val is false; otherwise every listed equipment not yet destroyed has
		/// InvalidateUsage called with the current player.
		/// </summary>
		public void InvalidateAllPlayerDepArea(bool val)
		{
			if (val)
			{
				BasicPlayer player = MonoBasicLevel.levelManager.GetPlayer();
				for (int i = 0; i < objectListGood.Count; i++)
				{
					if (objectListGood[i].IsDestoryed())
						continue;
					if (objectListGood[i] is BaseEquipment)
					{
						objectListGood[i].InvalidateUsage(player);
					}
				}
			}
		}
		/// <summary>
		/// Collects goods that can be destroyed, are not destroyed and match eid, then returns the
		/// one closest to pos in the x-z plane. Ties keep the earlier one; with no match the result
		/// is null.
		/// </summary>
		public BaseGood SearchNearestBossGood(Vector3 pos, int eid)
		{
			List<BaseGood> needSeekList = new List<BaseGood>();
			foreach (BaseGood dep in objectListGood)
			{
				if (!dep.CanBeDestoryable())
					continue;
				if (dep.IsDestoryed())
					continue;
				if (EntityClassifier.Is(dep.GetEntityClassID(), eid))
				{
					needSeekList.Add(dep);
				}
			}
			if (needSeekList.Count == 0)
				return null;
			int i_selected = 0;
			float dist_selected = 9999999.0f;
			for (int i = 0; i < needSeekList.Count; i++)
			{
				float var_x = pos.x - needSeekList[i].GetPosition().x;
				float var_z = pos.z - needSeekList[i].GetPosition().z;
				float dist = Mathf.Sqrt(var_x * var_x + var_z * var_z);
				if (dist < dist_selected)
				{
					dist_selected = dist;
					i_selected = i;
				}
			}
			return needSeekList[i_selected];
		}

		// The level and its objects call the manager under these names.
		public void ahir() { UpdateLogic(); }
		/// <summary>
		/// The no-argument ahir, ahiq and ahis forward to UpdateLogic, Destruct and InvalidateAll.
		/// </summary>
		public void ahiq() { Destruct(); }
		public void ahis() { InvalidateAll(); }
		public BaseStaticObject ahip(int objectID) { return GetObjectByID(objectID); }
		public int ahip(Vector3 pos, int cid) { return CreateGood(pos, cid); }
		public int ahip(int cid, string csv, float criti_value, float move_value) { return CreateScenePlot(cid, csv, criti_value, move_value); }
		/// <summary>
		/// Overloads of one alias are told apart by argument types: ahip(1, 2, 3f) binds to the
		/// int, int, float form and makes an iceberg, while ahip(1f, 2f, 3f) sets the scrolling
		/// range.
		/// </summary>
		public void ahip(float min_x, float max_x, float speed) { SetScrollingRange(min_x, max_x, speed); }
		public int ahip(int cid, int ex, int ey, List<int> drops, bool hide) { return CreateStaticContainer(cid, ex, ey, drops, hide); }
		public BaseBarrier ahip(int cln_x, int cln_y, float hp) { return CreateIceberg(cln_x, cln_y, hp); }
		/// <summary>
		/// ahiq, ahir and ahit with three ints forward to CreateGood, CreateStaticArea and
		/// CreateBarrier, so the name alone picks the creator.
		/// </summary>
		public int ahiq(int cid, int ex, int ey) { return CreateGood(cid, ex, ey); }
		public int ahiq(Vector3 pos, List<int> drops, bool hide) { return CreateStaticContainer(pos, drops, hide); }
		public int ahiq(Vector3 pos, int type, int cid, int attr) { return CreateEquipment(pos, type, cid, attr); }
		public int ahir(int cid, int ex, int ey) { return CreateStaticArea(cid, ex, ey); }
		public int ahis(int cid, int ex, int ey, bool is_drop, bool adjust_z) { return CreateItem(cid, ex, ey, is_drop, adjust_z); }
		public int ahit(int cid, int ex, int ey) { return CreateBarrier(cid, ex, ey); }
	}
}
