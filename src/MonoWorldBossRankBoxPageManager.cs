/*
 * Shows a scrollable two-column list of ranked players under the world boss rank menu bar. Awake
 * builds a VerticalScrollerBase whose limits depend on the device kind. ShowRankList is called by
 * the menu bar: it tears down the old rows, adds a header text frame and one RankPlayerFrame per
 * item, then restores a saved scroll offset, or on the first view of page 2 scrolls near the
 * player's own row. Offsets are kept per list type in a static array that outlives instances and
 * is reset by ClearScrollPositions.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class MonoWorldBossRankBoxPageManager : MonoBehaviour
	{
		/// <summary>
		/// Frame n (0-based) sits at x = -170 + (n % 2) * 410 and y = 60 + (n / 2) * 135. The fifth
		/// frame (n = 4) therefore lands at (-170, 330).
		/// </summary>
		private const int ROW_COUNT = 2;
		private const int ROW_HORIZONTAL_OFFSET = 410;
		private const int ROW_VERTICAL_OFFSET = 135;

		private const int ROW_START_H_POS = -170;
		private const int ROW_START_V_POS = 60;
		private const int MARGIN = 40;
		private const int MARGIN_H = -40;
		public const int TOP_RESTRICT = 290;
		public const int TOP_RESTRICT_IPAD = 290;
		public const int TOP_RESTRICT_IPHONE_5 = 290;
		public const float MOVE_RATIO = 1f;
		
		/// <summary>
		/// Saved scroll offsets indexed by rank type; the menu bar sends 1 or 2. Static, so offsets
		/// survive this manager being destroyed and recreated on tab changes. A stored 0 counts as
		/// no saved position.
		/// </summary>
		private static readonly float[] verticalPositionRecorder = new float[3];
		private const int BAR_SAFE_AREA_Y = 200;
		private const int BAR_SAFE_AREA_Y_IPAD = 208;
		private const int BAR_SAFE_AREA_Y_IPHONE_5 = 200;
		private const int BOTTOM_RESTRICT = 20;
		private const int BOTTOM_RESTRICT_IPAD = 20;
		private const int BOTTOM_RESTRICT_IPHONE_5 = 20;
		
		private List<RankPlayerFrame> rankPlayerList;
		
		private int showingListType = 0;
		
		private VerticalScrollerBase verticalScroller;
		private TextFrame textFrame;
		
		public static void ClearScrollPositions()
		{
			for (int i = 0; i < verticalPositionRecorder.Length; i++)
			{
				verticalPositionRecorder[i] = 0f;
			}
		}
		
		/// <summary>
		/// All branches share the top limit and the full-width horizontal range. Only the safe-area
		/// and bottom constants vary. Default branch with screen height 960: top 480 - 290 = 190,
		/// safe area 480 - 200 = 280, bottom -480 + 20 = -460.
		/// </summary>
		public void Awake()
		{
			if (GlobalVars.GetDevice() == 2)
			{
				this.verticalScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 		TOP_RESTRICT, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 				BAR_SAFE_AREA_Y_IPAD, -GlobalVars.GetScreenHeight() / 2 + BOTTOM_RESTRICT_IPAD, MOVE_RATIO);
			}
			else if (GlobalVars.GetDevice() == 3)
			{
				this.verticalScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 		TOP_RESTRICT, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 				BAR_SAFE_AREA_Y_IPHONE_5, -GlobalVars.GetScreenHeight() / 2 + BOTTOM_RESTRICT_IPHONE_5, MOVE_RATIO);
			}
			else
			{
				this.verticalScroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 		TOP_RESTRICT, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 				BAR_SAFE_AREA_Y, -GlobalVars.GetScreenHeight() / 2 + BOTTOM_RESTRICT, MOVE_RATIO);
			}
			this.rankPlayerList = new List<RankPlayerFrame>();
		}
		
		public void Start()
		{
		}
		
		public void Update()
		{
			if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || 				GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("QuitConfirmDialog") != null || 				GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") !=			null ||GameObject.FindWithTag("ViewPlayerDetailDialog") != null)
			{
				return;
			}
			if (this.verticalScroller != null)
			{
				this.verticalScroller.OnUpdate();
				// Rows get input only while the scroller is at rest and the touch is inside it, so
				// a drag does not reach a row.
				if (!this.verticalScroller.IsMoving())
				{
					if (this.verticalScroller.IsTouchInside())
					{
						for (int i = 0; i < this.rankPlayerList.Count; i++)
						{
							this.rankPlayerList[i].OnUpdate();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Saves the current offset under the type being left, and rankType becomes showingListType
		/// at the end. Each list can then return to where it was left.
		/// </summary>
		public void ShowRankList(int rankType, int group, List<RankPlayerItem> rankPlayerItems)
		{
			verticalPositionRecorder[showingListType] = this.verticalScroller.GetVerticalPosition();
			for (int i = 0; i < this.rankPlayerList.Count; i++)
			{
				this.rankPlayerList[i].Destroy();
			}
			this.rankPlayerList.Clear();
			this.verticalScroller.Clear();
			if (this.textFrame != null)
			{
				this.textFrame.Destroy();
			}
			// An empty list turns on the menu bar's hint and returns before showingListType is
			// updated.
			if (rankPlayerItems.Count == 0)
			{
				GameObject.FindWithTag("WorldBossRankMenuBar").GetComponent<MonoWorldBossRankMenuBar>().SetNotReadyText(true);
				return;
			}
			GameObject.FindWithTag("WorldBossRankMenuBar").GetComponent<MonoWorldBossRankMenuBar>().SetNotReadyText(false);
			// The header text depends on the rank data version group and is added first at (40,
			// -40), ahead of the rows.
			this.textFrame = new TextFrame(WorldBossGeneralLogicData.GetCDTextIDByGroup(group));
			this.verticalScroller.AddItem(this.textFrame, new Vector3(MARGIN, MARGIN_H, 0f));
			for (int i = 0; i < rankPlayerItems.Count; i++)
			{
				this.AddRankPlayer(rankPlayerItems[i]);
			}
			// A saved offset wins. Without one, only rank type 2 gets an automatic scroll.
			if (verticalPositionRecorder[rankType] != 0f)
			{
				float adjustVerticalLength = this.verticalScroller.AddItemVerticallyAtPositionByForce(verticalPositionRecorder[rankType]);
			}
			else if (rankType == 2)
			{
				// Stays 0, the top, when the player is not in the list.
				int myRankInList = 0;
				for (int i = 0; i < rankPlayerItems.Count; i++)
				{
					if (rankPlayerItems[i].getUID() == PlayerGeneralLogicV2.GetPlayerID())
					{
						// Rows hold two players, so index i is row i / 2.
						myRankInList = i / 2;
						break;
					}
				}
				int shownRankStrInList;
				// Row 0 stays at the top. A row equal to Count / 2, which only happens for an odd
				// count with the player last, backs up two rows. Any other row backs up one.
				// Example: 10 players, player at index 7: row 3, shown row 2, offset 2 * 135 + 40
				// = 310.
				if (myRankInList == 0)
				{
					shownRankStrInList = 0;
				}
				else if (myRankInList == rankPlayerItems.Count / 2)
				{
					shownRankStrInList = rankPlayerItems.Count / 2 - 2;
				}
				else
				{
					shownRankStrInList = myRankInList - 1;
				}
				// Clamps small lists, for example 1 player, where Count / 2 - 2 would be negative.
				shownRankStrInList = Mathf.Max(0, shownRankStrInList);
				verticalPositionRecorder[showingListType] = shownRankStrInList * ROW_VERTICAL_OFFSET + (shownRankStrInList != 0 ? Mathf.Abs(MARGIN_H) : 0);
				float adjustVerticalLength = this.verticalScroller.AddItemVerticallyAtPositionByForce(verticalPositionRecorder[showingListType]);
			}
			this.showingListType = rankType;
		}
		
		/// <summary>
		/// Marks the player's own frame by showing MyRankArrow and hiding its Tutorial_Arrow. The
		/// frame is destroyed and skipped when verticalScroller.AddItem on its board background
		/// returns true. Otherwise its grid position comes from its index in rankPlayerList.
		/// </summary>
		private void AddRankPlayer(RankPlayerItem rankPlayerItem)
		{
			RankPlayerFrame item = new RankPlayerFrame(new OnClickRankplayer(this.RankPlayerFrameCallBack), 					rankPlayerItem, 10825);
			if (rankPlayerItem.getUID() == PlayerGeneralLogicV2.GetPlayerID())
			{
				Transform myArrow = item.GetGameObject().Find("MyRankArrow");
				myArrow.localScale = Vector3.one;
				myArrow.Find("Tutorial_Arrow").localScale = Vector3.zero;
			}
			if (this.verticalScroller.AddItem(item.GetBoardBackground()))
			{
				item.Destroy();
				return;
			}
			this.rankPlayerList.Add(item);
			int hIndex = (this.rankPlayerList.Count - 1) % ROW_COUNT;
			int vIndex = (this.rankPlayerList.Count - 1) / ROW_COUNT;
			Vector3 localPos = new Vector3((float)(ROW_START_H_POS + hIndex * ROW_HORIZONTAL_OFFSET), (float)(ROW_START_V_POS 			+ vIndex * ROW_VERTICAL_OFFSET), 0f);
			this.verticalScroller.AddItem(item, localPos);
		}
		
		public void RankPlayerFrameCallBack(RankPlayerItem rankPlayerItem)
		{
			// Opens the player detail dialog only if none exists. Update also pauses while that
			// dialog is up.
			if (GameObject.FindWithTag("ViewPlayerDetailDialog") == null)
			{
				GameObject viewPlayerDetailDialog = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/Map/WorldBoss/ViewPlayerDetailDialog")) as GameObject;
				viewPlayerDetailDialog.name = "ViewPlayerDetailDialog";
				GameObject.FindWithTag("ViewPlayerDetailDialog").GetComponent<MonoViewPlayerDetailDialog>().InitWithRankPlayerItem(rankPlayerItem);
			}
		}
		
		/// <summary>
		/// Saves the scroll offset under the current type before tearing down, so a later
		/// ShowRankList can restore it.
		/// </summary>
		public void Destroy()
		{
			verticalPositionRecorder[showingListType] = this.verticalScroller.GetVerticalPosition();
			for (int i = 0; i < this.rankPlayerList.Count; i++)
			{
				this.rankPlayerList[i].Destroy();
			}
			if (this.textFrame != null)
			{
				this.textFrame.Destroy();
			}
			this.rankPlayerList.Clear();
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
