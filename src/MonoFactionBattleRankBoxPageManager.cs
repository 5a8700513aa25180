/*
 * Shows the faction battle ranking as two tabs, white and black, each filling a vertical scroller
 * with a two-column grid of RankPlayerFrame objects. Awake builds the scroller and tab buttons,
 * then selects the page remembered in the static _currentPage, which runs Refresh. Refresh first
 * recolours the tabs in UpdateDisplay, then RequestRankData either builds the list from the cached
 * rank packet and hands it to ShowRankList, or sends a request packet. The static _currentPage and
 * _scrollPositions outlive any one instance, so a recreated page reopens the last tab at its saved
 * offset, which Destroy records. Update ignores all input while request 21 is pending or any of
 * the listed dialogs is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoFactionBattleRankBoxPageManager : MonoBehaviour {

		/// <summary>
		/// Numeric text identifiers passed to CommonMenuUIData.SetText and to each RankPlayerFrame.
		/// </summary>
		private const int RankText = 19949;
		private const int BlackRank = 14264;
		private const int WhiteRank = 14263;
		private const int NoNetWorkTip = 10840;
		private const int AcquireRankFail = 10845;
		
		/// <summary>
		/// Grid layout used by CreateRankPlayerFrame: RankCol columns, each frame FrameWide apart
		/// horizontally and FrameTall apart vertically, starting at InitialX, InitialY.
		/// </summary>
		const int RankCol = 2;
		const int FrameWide = 410;
		const int FrameTall = 135;
		const int InitialX = -200;
		const int InitialY = 60;
		const int DeltaY = 40;
		const int DeltaX = -40;
		/// <summary>
		/// Every device type passes TOP_RESTRICT as the first scroller bound; only the fourth bound
		/// differs by device.
		/// </summary>
		public const int TOP_RESTRICT = 290;
		public const int TOP_RESTRICT_IPAD = 290;
		public const int TOP_RESTRICT_IPHONE_5 = 290;
		
		
		public const float MOVE_RATIO = 1.0f;
		private const int TOP_RESTRICT_AREA3 = 200;
		private const int TOP_RESTRICT_AREA3_IPAD = 208;
		private const int TOP_RESTRICT_AREA3_IPHONE_5 = 200;
		/// <summary>
		/// Saved scroll offset per page, indexed by WHITE_RANK_PAGE (0) and BLACK_RANK_PAGE (1), so
		/// its length must match the page count.
		/// </summary>
		private  static float[] _scrollPositions = new float[2]; 
		private const int LIST_TOP_HEIGHT = 20;
		private const int LIST_BOTTOM_HEIGHT = 20;
		private const int LIST_BOTTOM_RESTRICT = 20;
		
		private const int WHITE_RANK_PAGE = 0;
		private const int BLACK_RANK_PAGE = 1;
		
		TabbedShortFunctionButton _whiteRankMenuButton;
		TabbedShortFunctionButton _blackRankMenuButton;

		
		private VerticalScrollerBase _verticalScroller;
		private List<RankPlayerFrame> _rankPlayerFrames;
		/// <summary>
		/// Static so that a newly created page manager reopens whichever tab was selected last.
		/// </summary>
		private static int _currentPage = 0;
		
		/// <summary>
		/// Resets the offsets saved for both pages, so the next ShowRankList for either page
		/// restores offset 0.
		/// </summary>
		public static void ClearScrollPositions () 
		{
			for ( int i = 0; i < _scrollPositions.Length; ++i ) 
			{
				_scrollPositions[i] = 0.0f;
			}
		}
		
		
		public void Awake () 
		{
			
			// Bounds use integer division of the screen size. With a height of 960: first bound
			// 480 - 290 = 190, fourth bound 480 - 208 = 272 on device type 2 and 480 - 200 = 280
			// otherwise, fifth bound -480 + 20 = -460. Types 3 and all others build identical
			// scrollers.
			if ( GlobalVars.GetDeviceType() == 2 ) 
			{
				_verticalScroller = new VerticalScrollerBase(
					transform, 
					GlobalVars.GetScreenHeight()  / 2 - TOP_RESTRICT, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT_AREA3_IPAD, -GlobalVars.GetScreenHeight()  / 2 + LIST_BOTTOM_HEIGHT, MOVE_RATIO);
			} 
			else if ( GlobalVars.GetDeviceType() == 3 ) 
			{
				_verticalScroller = new VerticalScrollerBase(
					transform, 
					GlobalVars.GetScreenHeight()  / 2 - TOP_RESTRICT, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT_AREA3, -GlobalVars.GetScreenHeight()  / 2 + LIST_BOTTOM_HEIGHT, MOVE_RATIO);
			} 
			else 
			{
				_verticalScroller = new VerticalScrollerBase(
					transform, 
					GlobalVars.GetScreenHeight()  / 2 - TOP_RESTRICT, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT_AREA3, -GlobalVars.GetScreenHeight()  / 2 + LIST_BOTTOM_HEIGHT, MOVE_RATIO);
			}
			// Must exist before the tab callbacks below, because Refresh reaches ShowRankList,
			// which iterates this list.
			_rankPlayerFrames = new List<RankPlayerFrame> ();
			
			_whiteRankMenuButton = new TabbedShortFunctionButton (
				transform.Find ("WhiteRank"), WhiteRankCallBack);
			_blackRankMenuButton = new TabbedShortFunctionButton (
				transform.Find ("BlackRank"), BlackRankCallBack);
			
			CommonMenuUIData.SetText( transform.Find ("WhiteRank/ButtonText"), WhiteRank, CommonMenuUIData.WHITE_COLOR );
			CommonMenuUIData.SetText( transform.Find ("BlackRank/ButtonText"), BlackRank, CommonMenuUIData.WHITE_COLOR );
			
			// The buttons must be created before this call, since UpdateDisplay calls
			// ChangeToActive and ChangeToInactive on them.
			if(_currentPage==WHITE_RANK_PAGE)
			{
				
				WhiteRankCallBack ();

			}
			else
			{
				BlackRankCallBack ();
			}
		}
		
		
		public void Start () 
		{
			
		}

		// Update is called once per frame
		public void Update () 
		{
			// Returning early keeps frames and tabs from reacting to touches while an overlay or
			// rank request is active.
			if ( RequestStatusManager.IsRequesting (21) ||
			    GameObject.FindWithTag ("ConnectionDialog") != null ||
			    GameObject.FindWithTag ("ErrorDialog") != null ||
			    GameObject.FindWithTag ("ExceptionAlertDialog") != null ||
			    GameObject.FindWithTag ("QuitConfirmDialog") != null ||
			    GameObject.FindWithTag ("GeneralSingleButtonDialog") != null ||  
				GameObject.FindWithTag ("GeneralDoubleButtonDialog") != null || 
				GameObject.FindWithTag ("ViewPlayerDetailDialog") != null) 
			{
				return;
			} 
			if ( _verticalScroller != null ) 
			{
				_verticalScroller.UpdateScroll ();
				// Frame taps are passed on only when the scroller reports a touch and is not
				// scrolling, so dragging the list does not trigger a frame.
				if ( !_verticalScroller.IsScrolling () ) 
				{
					if ( _verticalScroller.IsTouched () ) 
					{
						for ( int i = 0 ; i < _rankPlayerFrames.Count ; ++i ) 
						{
							_rankPlayerFrames[i].HandleTouch ();
						}
					}
				}
			}
			// Tab buttons are checked on every unblocked frame, whatever state the scroller is in.
			if (_whiteRankMenuButton != null)
			{
				_whiteRankMenuButton.HandleTouch ();
			}
			if (_blackRankMenuButton != null)
			{
				_blackRankMenuButton.HandleTouch ();
			}

		}

		/// <summary>
		/// Destroys and forgets every existing frame before laying out the new ones, so frames
		/// never pile up across refreshes.
		/// </summary>
		public void ShowRankList(int rankPage,List<RankPlayerItem> rankPlayerItems) 
		{
			for ( int i = 0 ; i < _rankPlayerFrames.Count ; ++i ) 
			{
				_rankPlayerFrames[i].Destroy ();
			}
			_rankPlayerFrames.Clear();
			
			_verticalScroller.ClearFrames ();
			for ( int i = 0 ; i < rankPlayerItems.Count ; ++i ) 
			{ 
				CreateRankPlayerFrame (rankPlayerItems[i],rankPage);
			}
	
			// Restores the offset saved for this page; rankPage must be 0 or 1 to index
			// _scrollPositions.
			_verticalScroller.SetScrollPosition (_scrollPositions[rankPage]);
			
			// An empty list shows HintText at full scale with the AcquireRankFail message in place
			// of rows.
			if (rankPlayerItems == null || rankPlayerItems.Count == 0) 
			{
				SetNotReadyText(true);
				CommonMenuUIData.SetText( transform.Find ("HintText"), AcquireRankFail, CommonMenuUIData.GREEN_COLOR );
			}
			else
			{
				SetNotReadyText(false);
			}
		}
		
		
		private void CreateRankPlayerFrame (RankPlayerItem rankPlayerItem,   int rankPage) 
		{
			RankPlayerFrame temp = new RankPlayerFrame (
				RankPlayerFrameCallBack,
				rankPlayerItem,
				RankText
				);
			
			// Only the current user's own frame shows its MyRankArrow at unit scale, with the
			// nested Tutorial_Arrow shrunk to zero.
			if ( rankPlayerItem.GetUserId() ==
			    PlayerGeneralLogicV2.GetUserId() ) 
			{
				Transform myArrow = temp.GetRootTransform().Find("MyRankArrow");
				myArrow.localScale = Vector3.one;
				myArrow.Find("Tutorial_Arrow").localScale = Vector3.zero;
			}
			_rankPlayerFrames.Add(temp);
			
			// The index is taken after Add, so it counts from zero. Example: the fourth frame has
			// index 3, giving col 1 and row 1, placed at x = -200 + 410 = 210, y = 60 + 135 = 195.
			int col = (_rankPlayerFrames.Count - 1) % RankCol;
			int row = (_rankPlayerFrames.Count - 1) / RankCol;
			Vector3 position = new Vector3(
				InitialX + col * FrameWide,
				InitialY + row * FrameTall, 
				0.0f);
			_verticalScroller.AddFrame (temp  , position);
		}

		/// <summary>
		/// Opens at most one detail dialog; while one exists, Update also returns early, so no
		/// further frame taps arrive.
		/// </summary>
		public void RankPlayerFrameCallBack (RankPlayerItem rankPlayerItem) 
		{
			if ( GameObject.FindWithTag ("ViewPlayerDetailDialog") == null ) {
				GameObject viewPlayerDetailDialog = (GameObject) GameObject.Instantiate (
					AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/WorldBoss/ViewPlayerDetailDialog"));
				viewPlayerDetailDialog.name = "ViewPlayerDetailDialog";
				// The new instance is found again by tag to initialise its
				// MonoViewPlayerDetailDialog with the tapped item.
				GameObject.FindWithTag ("ViewPlayerDetailDialog").GetComponent<MonoViewPlayerDetailDialog>().InitWithRankPlayerItem(rankPlayerItem);
			}
		}
		
		public void Destroy ()
		{
			// The offset is saved under the current page before teardown, so the next instance's
			// ShowRankList can restore it.
			_scrollPositions[_currentPage] = _verticalScroller.GetScrollPosition (); 
			
			for ( int i = 0 ; i < _rankPlayerFrames.Count ; ++i ) 
			{
				_rankPlayerFrames[i].Destroy ();
			}
			_rankPlayerFrames.Clear();
			UnityEngine.Object.Destroy (this.gameObject);
		}
		
		public void Refresh() 
		{
			// Tab colours update immediately; the list itself changes only when cached data
			// exists.
			UpdateDisplay(_currentPage);
			RequestRankData(_currentPage);
			
		}
		
		public void WhiteRankCallBack () 
		{
			_currentPage = WHITE_RANK_PAGE;
			Refresh ();
		}
		
		public void BlackRankCallBack () 
		{
			_currentPage = BLACK_RANK_PAGE;
			Refresh();
		}

		/// <summary>
		/// With a cached packet, the user's own entry goes first when they have joined a faction
		/// and their faction matches the page. The page's list follows, minus the entry whose Uid
		/// matches the user's, so the user appears at most once. Without a cache, only the request
		/// is sent and the displayed list stays as it was.
		/// </summary>
		public void RequestRankData(int page) 
		{
			GetFactionRankListReadPacket rankListPacket = FactionBattleGeneralLogic.GetCachedRankListPacket();
			if (rankListPacket != null)
			{
				List<RankPlayerItem> rankPlayerList = new List<RankPlayerItem>();

				FactionPlayerInfo[] playerOfPage = null; 
				if (page == WHITE_RANK_PAGE) 
				{
					playerOfPage = rankListPacket.WhiteList;
					if (FactionBattleGeneralLogic.GetJoinedFactionID() != FactionID.NONE) 
					{
						if (FactionBattleGeneralLogic.GetFactionID() == FactionID.WHITE) 
						{
							rankPlayerList.Add(rankListPacket.UserInfo.GetRankPlayerItem());
						}
					}
					
				}
				else if (page == BLACK_RANK_PAGE)
				{
					playerOfPage = rankListPacket.BlackList;
					
					if (FactionBattleGeneralLogic.GetJoinedFactionID() != FactionID.NONE) 
					{
						if (FactionBattleGeneralLogic.GetFactionID() == FactionID.BLACK) 
						{
							rankPlayerList.Add(rankListPacket.UserInfo.GetRankPlayerItem());
						}
					}
				}
				
				foreach(FactionPlayerInfo playerInfo in playerOfPage)
				{
					if (playerInfo.Uid != rankListPacket.UserInfo.Uid)
					{
						rankPlayerList.Add(playerInfo.GetRankPlayerItem());
					}
				}
				ShowRankList(page,rankPlayerList);
			} 
			else 
			{
				GetFactionRankListWritePacket packet = new GetFactionRankListWritePacket ();
				// The send result is stored but not acted on here.
				bool ret = MonoNetworkManagerV2.GetInstance().SendPack (packet);
			}
		}
		
		
		/// <summary>
		/// Any page value other than WHITE_RANK_PAGE is displayed as the black tab selected.
		/// </summary>
		public void UpdateDisplay (int page)
		{
			if (page == WHITE_RANK_PAGE) 
			{
				transform.Find("WhiteRank/ButtonText").renderer.material.SetColor("_Color",CommonMenuUIData.WHITE_COLOR);
				_whiteRankMenuButton.ChangeToActive();
				transform.Find("BlackRank/ButtonText").renderer.material.SetColor("_Color",CommonMenuUIData.GRAY_COLOR);
				_blackRankMenuButton.ChangeToInactive();
			}
			else
			{
				transform.Find("WhiteRank/ButtonText").renderer.material.SetColor("_Color",CommonMenuUIData.GRAY_COLOR);
				_whiteRankMenuButton.ChangeToInactive();
				transform.Find("BlackRank/ButtonText").renderer.material.SetColor("_Color",CommonMenuUIData.WHITE_COLOR);
				_blackRankMenuButton.ChangeToActive();
			}
		}
		
		public void SetNotReadyText(bool show) 
		{
			// Shown means eight times unit scale, and hidden means zero scale; the object itself
			// is never deactivated.
			transform.Find("HintText").localScale = show ? (Vector3.one * 8.0f) : Vector3.zero;
		}

	}
}
