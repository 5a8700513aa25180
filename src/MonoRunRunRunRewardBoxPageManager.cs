/*
 * Shows a vertically scrolling list of RunRunRun rank rewards, filtered by a type set through
 * Init, with a back button that returns to the map page. Awake builds the scroller, the back
 * button and the frame list, and Init or Refresh must follow to fill the list. Each rebuild
 * destroys the previous frames before adding new ones. Rewards come from
 * AdditionalStoryGeneralLogic; when none are held yet, a rank-info request is sent instead. Update
 * drives scrolling and the back button, pauses while any listed dialog is present, and tells every
 * frame when a scroll has come to rest.
 */
namespace QuavaVan
{
	using System.Collections.Generic;
	using UnityEngine;
	
	public class MonoRunRunRunRewardBoxPageManager: MonoBehaviour
	{
		private const int ITEM_COUNT_PER_ROW = 1;
		private const int ITEM_WIDTH = 410;
		private const int ITEM_HEIGHT = 135;
		private const int SCROLLER_OFFSET_X = -200;
		private const int SCROLLER_OFFSET_TOP = 60;
		private const int SCROLLER_OFFSET_RIGHT = 10;
		private const int SCROLLER_OFFSET_LEFT = -40;
		public const int TOP_RESTRICT = 190;
		public const int TOP_RESTRICT_IPAD = 190;
		public const int TOP_RESTRICT_IPHONE_5 = 190;
		public const float MOVE_RATIO = 1f;
		private const int SCREEN_HEIGHT_RESTRICT_IPAD = 100;
		private const int SCREEN_HEIGHT_RESTRICT_IPHONE_5 = 108;
		private const int SCREEN_HEIGHT_RESTRICT_NORMAL = 100;
		private const int SCREEN_BUTTOM_RESTRICT_IPAD = 20;
		private const int SCREEN_BUTTOM_RESTRICT_IPHONE_5 = 20;
		private const int SCREEN_BUTTOM_RESTRICT_NORMAL = 20;
		public const int RANK_REWARD_TYPE = 1;
		public const int SCORE_REWARD_TYPE = 2;
		private VerticalScrollerBase _scroller;
		/// <summary>
		/// Frames currently in the scroller, in the order they were added. Their count decides each
		/// new frame's vertical position, and Destroy and each rebuild call OnDestroy on every
		/// entry.
		/// </summary>
		private List<RankRewardFrame> _scrollerFrameRootList;
		/// <summary>
		/// Filter chosen in Init: 1 keeps rewards whose unlock id is 1 or 2, and 2 keeps those with
		/// unlock id 3. Any other value shows nothing.
		/// </summary>
		private int _type;
		private BackButton _backButton;
	
		public void Awake()
		{
			// Only ScreenSizeType 2 changes the bounds: its fifth argument subtracts 108 from half
			// the screen height where other types subtract 100. For a screen height of 960 that
			// gives 372 against 380, and the first argument is 480 - 190 = 290 in every branch.
			if (GlobalVars.ScreenSizeType == 2)
			{
				_scroller = new VerticalScrollerBase(this.transform, GlobalVars.SCREEN_HEIGHT / 2 - 190, -GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_HEIGHT / 2 - 108, -GlobalVars.SCREEN_HEIGHT / 2 + 20, 1f);
			}
			else
			{
				if (GlobalVars.ScreenSizeType == 3)
				{
					_scroller = new VerticalScrollerBase(this.transform, GlobalVars.SCREEN_HEIGHT / 2 - 190, -GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_HEIGHT / 2 - 100, -GlobalVars.SCREEN_HEIGHT / 2 + 20, 1f);
				}
				else
				{
					_scroller = new VerticalScrollerBase(this.transform, GlobalVars.SCREEN_HEIGHT / 2 - 190, -GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_WIDTH / 2, GlobalVars.SCREEN_HEIGHT / 2 - 100, -GlobalVars.SCREEN_HEIGHT / 2 + 20, 1f);
				}
			}
			var obj = Instantiate(AssetBundleManager.getInstance().getAssetBundle("MenusV2/General/BackButton")) as GameObject;
			this._backButton = new BackButton(obj.transform, new System.Action(OnBackButtonClick));
			this._scrollerFrameRootList = new List<RankRewardFrame>();
		}
	
		public void Start()
		{
		}
	
		public void Update()
		{
			// While any of these tagged dialogs exists, the whole update is skipped, so scrolling
			// and the back button freeze underneath it.
			if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("QuitConfirmDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null || GameObject.FindWithTag("ViewPlayerDetailDialog") != null)
			{
				return;
			}
			if (this._scroller != null)
			{
				this._scroller.UpdateWithoutInput();
				bool isMoving = this._scroller.IsMoving();
				if (!isMoving)
				{
					// Frames are told only once the scroller has stopped and has moved since its
					// last stop, not on every idle frame.
					bool hasMovedSinceLastEndMove = this._scroller.HasMovedSinceLastEndMove();
					if (hasMovedSinceLastEndMove)
					{
						for (int i = 0; i < this._scrollerFrameRootList.Count; i++)
						{
							RankRewardFrame root = this._scrollerFrameRootList[i];
							root.OnScrollingEnd();
						}
					}
				}
			}
			if (this._backButton != null)
			{
				this._backButton.MyUpdate();
			}
		}
	
		/// <summary>
		/// Must be called after Awake, because the rebuild uses the scroller and the list created
		/// there.
		/// </summary>
		public void Init(int type)
		{
			this._type = type;
			this.UpdateScrollerContent();
		}
	
		/// <summary>The list again, from the rewards now held (their reply has come).</summary>
		public void Refresh()
		{
			this.UpdateScrollerContent();
		}
	
		private void UpdateScrollerContent()
		{
			// num counts only the items that pass the filter and becomes each frame's index.
			int num = 0;
			// Old frames are released and the scroller is emptied first, so repeated Refresh calls
			// do not stack duplicates.
			for (int i = 0; i < this._scrollerFrameRootList.Count; i++)
			{
				this._scrollerFrameRootList[i].OnDestroy();
			}
			this._scrollerFrameRootList.Clear();
			this._scroller.ClearFrames();
			List<RankRewardItem> dataList = AdditionalStoryGeneralLogic.GetRankRewards(AdditionalStoryType.RunRunRun);
			bool flag = dataList != null;
			if (flag)
			{
				int j = 0;
				int num2 = dataList.Count;
				while (j < num2)
				{
					RankRewardItem rankRewardItem = dataList[j];
					int rankRewundUnlockid = rankRewardItem.GetRankRewundUnlockid();
					bool flag2 = this._type == 1 && (rankRewundUnlockid == 1 || rankRewundUnlockid == 2);
					if (flag2)
					{
						this.AddChild(num++, rankRewardItem);
					}
					else
					{
						bool flag3 = this._type == 2 && rankRewundUnlockid == 3;
						if (flag3)
						{
							this.AddChild(num++, rankRewardItem);
						}
					}
					j++;
				}
			}
			else
			{
				// With no rewards held, the list stays empty; this request only fetches them, and
				// the list is rebuilt when Refresh runs.
				RequestStatusManager.RequestRankInfo(RankInfoType.RunRunRun, new int[]{ 1 });
			}
		}
	
		private void AddChild(int index, RankRewardItem item)
		{
			RankRewardFrame frame = new RankRewardFrame(index, item, 2);
			// A frame whose root the scroller already holds is destroyed at once rather than
			// added.
			bool flag = this._scroller.IsChildAlreadyAdded(frame.GetFrameRoot());
			if (flag)
			{
				frame.OnDestroy();
			}
			else
			{
				this._scrollerFrameRootList.Add(frame);
				// Position comes from the list count, not from index. The third accepted frame
				// sits at row 2, so y = 60 + 2 * 135 = 330; with one item per row, the division
				// leaves the row unchanged.
				int num = (this._scrollerFrameRootList.Count - 1) / 1;
				Vector3 vector = new Vector3(0f, (float)(60 + num * 135), 0f);
				this._scroller.AddFrame(frame, vector);
			}
		}
	
		/// <summary>
		/// Unity defers destroying the object to the end of the frame, so the back-button cleanup
		/// below still runs. The back button was instantiated on its own in Awake and is released
		/// through its own Destroy.
		/// </summary>
		public void Destroy()
		{
			for (int i = 0; i < this._scrollerFrameRootList.Count; i++)
			{
				this._scrollerFrameRootList[i].OnDestroy();
			}
			this._scrollerFrameRootList.Clear();
			Destroy(base.gameObject);
			if (this._backButton != null)
			{
				this._backButton.Destroy();
				this._backButton = null;
			}
		}
	
		public void OnDrawGizmos()
		{
			bool flag = this._scroller != null;
			if (flag)
			{
				this._scroller.DrawGizmos();
			}
		}
	
		private void OnBackButtonClick()
		{
			this.Destroy();
			// The map page is created only if no object named MapPageManager exists, then looked
			// up by tag, so the prefab must carry that tag for Init to reach it.
			bool flag = GameObject.Find("MapPageManager") == null;
			if (flag)
			{
				GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().getAssetBundle("MenusV2/Map/MapPageManager"));
				gameObject.name = "MapPageManager";
				gameObject = GameObject.FindWithTag("MapPageManager");
				gameObject.GetComponent<MonoMapPageManager>().Init(4);
			}
		}
	}
}
