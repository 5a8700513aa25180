/*
 * Lists rank rewards as frames in a vertical scroller with an optional back button, and keeps
 * scroll offsets per reward type in a static array shared by instances. Init stores the source and
 * reward type, loads items, adds the back button if loading asked for one, and builds the frames.
 * Refresh reloads, rebuilds and restores the saved offset. Update drives the scroller and back
 * button unless a blocking dialog exists, and it updates every frame view while IfRevised is false
 * and CanRevise is true. OnBack destroys the page, clears the offsets and reopens the map page if
 * none exists.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
	public class MonoGeneralRewardBoxPageManager : MonoBehaviour
	{
		private const int ColumnCount = 1;
		private const int FrameWidth = 410;
		private const int FrameHeight = 135;
		private const int FrameLeft = -200;
		private const int FrameTop = 60;
		private const int FrameSpacing = 10;
		private const int FrameOffsetX = -40;
		public const int TOP_RESTRICT = 190;
		public const int TOP_RESTRICT_IPAD = 190;
		public const int TOP_RESTRICT_IPHONE_5 = 190;
		public const float MOVE_RATIO = 1f;
		private const int HeaderHeight = 100;
		private const int HeaderHeightIPad = 108;
		private const int HeaderHeightIPhone5 = 100;
		private const int BottomMargin = 20;
		private const int BottomMarginIPad = 20;
		private const int BottomMarginIPhone5 = 20;
		public const int RANK_REWARD_TYPE = 1;
		public const int SCORE_REWARD_TYPE = 2;
		public const int FROM_CARNIVAL_MAP = 0;
		private VerticalScrollerBase scroller;
		private List<RankRewardFrame> frames;
		private int rewardType;
		private int source;
		private bool showBackButton;
		private BackButton backButton;
		private List<RankRewardItem> rewardItems;
		/// <summary>
		/// Indexed by rewardType (0 to 2); a zero entry means no saved offset.
		/// </summary>
		private static readonly float[] scrollPositions = new float[3];
		
		public static void ClearScrollPositions()
		{
			for (int i = 0; i < scrollPositions.Length; i++)
			{
				scrollPositions[i] = 0f;
			}
		}

		public void Refresh()
		{
			LoadRewardItems();
			RebuildFrames();
			RestoreScrollPosition();
		}

		private void SaveScrollPosition()
		{
			if (scroller.GetCurTouchPos() != 0f)
			{
				scrollPositions[rewardType] = scroller.GetCurTouchPos();
			}
		}

		private void RestoreScrollPosition()
		{
			// Only a nonzero offset is applied, and the value aokz returns is stored back as the
			// new saved offset.
			if (scrollPositions[rewardType] != 0f)
			{
				scrollPositions[rewardType] = scroller.aokz(scrollPositions[rewardType]);
			}
		}

		/// <summary>
		/// Every branch uses half the height minus 190 as the first bound and minus half the height
		/// plus 20 as the lowest. The header bound is half the height minus 108 when aut() is 2 and
		/// minus 100 otherwise. With height 768 this gives 194, then 276 or 284, and -364.
		/// </summary>
		public void Awake()
		{
			if (GlobalVars.aut() == 2)
			{
				scroller = new VerticalScrollerBase(this.transform, GlobalVars.GetScreenHeight() / 2 - 190, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 108, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
			}
			else if (GlobalVars.aut() == 3)
			{
				scroller = new VerticalScrollerBase(this.transform, GlobalVars.GetScreenHeight() / 2 - 190, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 100, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
			}
			else
			{
				scroller = new VerticalScrollerBase(this.transform, GlobalVars.GetScreenHeight() / 2 - 190, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 100, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
			}
			// Created here because Init, Update and Destroy all iterate it.
			frames = new List<RankRewardFrame>();
		}

		public void Start()
		{
		}

		public void Update()
		{
			if (GameObject.FindWithTag("ConnectionDialog") != null || (GameObject.FindWithTag("ErrorDialog") != null || (GameObject.FindWithTag("ExceptionAlertDialog") != null || (GameObject.FindWithTag("QuitConfirmDialog") != null || (GameObject.FindWithTag("GeneralSingleButtonDialog") != null || (GameObject.FindWithTag("GeneralDoubleButtonDialog") != null || (GameObject.FindWithTag("ViewPlayerDetailDialog") != null)))))))
			{
				return;
			}
			if (scroller != null)
			{
				scroller.__nbd4fc42a21f1f860a1030e6e();
				if (!scroller.IfRevised())
				{
					if (scroller.CanRevise())
					{
						for (int i = 0; i < frames.Count; i++)
						{
							frames[i].updateFrameViewV3();
						}
					}
				}
			}
			if (backButton != null)
			{
				backButton.__n452ba1ddef80246c48be7690();
			}
		}

		/// <summary>
		/// type defaults to 2 (SCORE_REWARD_TYPE). LoadRewardItems runs before the showBackButton
		/// check because it sets that flag.
		/// </summary>
		public void Init(int scanior, int type = 2)
		{
			source = scanior;
			rewardType = type;
			LoadRewardItems();
			if (showBackButton)
			{
				var go = Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/BackButton")) as GameObject;
				backButton = new BackButton(go.transform, new System.Action(OnBack));
			}
			RebuildFrames();
		}

		/// <summary>
		/// Only source 0 (FROM_CARNIVAL_MAP) is accepted; any other source throws
		/// InvalidStateException, so Init and Refresh throw too.
		/// </summary>
		private void LoadRewardItems()
		{
			switch (source)
			{
			case 0:
				rewardItems = GetCarnivalRewards();
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
		}

		private List<RankRewardItem> GetCarnivalRewards()
		{
			showBackButton = true;
			return CarnivalGeneralLogic.GetRankRewardsList(3);
		}

		private List<RankRewardItem> GetAdditionalStoryRewards()
		{
			showBackButton = true;
			return AdditionalStoryGeneralLogic.apvt((AdditionalStoryType)1);
		}

		private List<RankRewardItem> GetDeepSeaRewards()
		{
			showBackButton = false;
			List<RankRewardItem> list = new List<RankRewardItem>();
			if (rewardType == 2)
			{
				list = DeepSeaGeneralLogic.GetServerRankAward(3);
			}
			else if (rewardType == 1)
			{
				List<RankRewardItem> list2 = DeepSeaGeneralLogic.GetServerRankAward(1);
				if (list2 != null)
				{
					list.AddRange(list2);
					list.AddRange(DeepSeaGeneralLogic.GetServerRankAward(2));
				}
			}
			return list;
		}

		/// <summary>
		/// Old frames are destroyed and the scroller reset before one frame per item is added in
		/// list order. With a null or empty list and source 0, it sends a rank info sync request
		/// for type 6 with an empty array instead.
		/// </summary>
		private void RebuildFrames()
		{
			for (int i = 0; i < frames.Count; i++)
			{
				frames[i].destroyFrame();
			}
			frames.Clear();
			scroller.Reset();
			if (rewardItems != null && rewardItems.Count != 0)
			{
				int num = 0;
				for (int i = 0; i < rewardItems.Count; i++)
				{
					RankRewardItem itemInfo = rewardItems[i];
					AddFrame(num++, itemInfo);
				}
			}
			else if (source == 0)
			{
				RequestStatusManager.SyncRankInfoWritePacket((RankInfoType)6, new int[]
				{
				});
			}
		}

		private void AddFrame(int index, RankRewardItem item)
		{
			int rankType = 0;
			// Every source maps to rank type 6.
			switch (source)
			{
			case 0:
				rankType = 6;
				break;
			default:
				rankType = 6;
				break;
			}
			RankRewardFrame rankRewardFrame = new RankRewardFrame(index, item, rankType);
			// When aokz returns true for the frame's value, the frame is discarded. Its index is
			// still used up, but positions use frames.Count, so rows stay packed.
			if (scroller.aokz(rankRewardFrame.__n1f18d650d205d71d934c3646()))
			{
				rankRewardFrame.destroyFrame();
				return;
			}
			frames.Add(rankRewardFrame);
			// With ColumnCount 1 the row is frames.Count - 1, and y is 60 + row * 135; the third
			// kept frame gets y 330.
			int num = (frames.Count - 1) / 1;
			Vector3 position = new Vector3(0f, 60 + num * 135, 0f);
			scroller.aokz(rankRewardFrame, position);
		}

		public void Destroy()
		{
			for (int i = 0; i < frames.Count; i++)
			{
				frames[i].destroyFrame();
			}
			frames.Clear();
			Destroy(this.gameObject);
			// The back button is released separately because it was instantiated as its own object
			// in Init.
			if (backButton != null)
			{
				backButton.ahqy();
				backButton = null;
			}
		}

		public void OnDrawGizmos()
		{
			if (scroller != null)
			{
				scroller.Gizmos();
			}
		}

		/// <summary>
		/// ClearScrollPositions resets every type, so the next page opens with no saved offset. A
		/// map page is created only when none named MapPageManager exists, and it is initialised
		/// with type 9 for every source.
		/// </summary>
		private void OnBack()
		{
			Destroy();
			ClearScrollPositions();
			if (GameObject.Find("MapPageManager") == null)
			{
				var go = Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/MapPageManager"));
				go.name = "MapPageManager";
				int type;
				switch (source)
				{
				case 0:
					type = 9;
					break;
				default:
					type = 9;
					break;
				}
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(type);
			}
		}
	}
}
