/*
 * Lists faction battle rewards for the category held in the static _type, one RankRewardFrame per
 * row in a vertical scroller. The two rank categories also show win/lose tab buttons and shift the
 * rows down, while the contribution categories hide the tabs. Refresh runs a fixed sequence:
 * rebuild or hide the tabs, recolour them, rebuild the frames from
 * FactionBattleGeneralLogic.GetRewardList, then restore the saved offset. When no reward list
 * exists yet, a request for all four categories is sent instead. Offsets are kept in a static
 * array indexed by the category, and ClearCurrentScrollPosition stores the current offset there
 * before each category switch and on Destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoFactionBattleRewardBoxPageManager : MonoBehaviour {
		
		/// <summary>
		/// Text identifiers for the win and lose tab labels.
		/// </summary>
		private const int WinRewardText = 19948;
		private const int LoseRewardText = 19947;
		/// <summary>
		/// Rows form one column; CreateRankRewardFrame uses only FrameTall from these, as the row
		/// spacing.
		/// </summary>
		const int RankCol = 1;
		const int FrameWide = 410;
		const int FrameTall = 135;
		const int InitialX = -200;
		const int InitialY = 10;
		const int DeltaY = -40;
		public const int TOP_RESTRICT = 290;
		public const int TOP_RESTRICT_IPAD = 290;
		public const int TOP_RESTRICT_IPHONE_5 = 290;
		
		
		public const float MOVE_RATIO = 1.0f;
		private const int TOP_RESTRICT_AREA3 = 200;
		private const int TOP_RESTRICT_AREA3_IPAD = 208;
		private const int TOP_RESTRICT_AREA3_IPHONE_5 = 200;
		
		
		private const int LIST_TOP_HEIGHT = 20;
		private const int LIST_BOTTOM_HEIGHT = 20;
		private const int LIST_BOTTOM_RESTRICT = 20;
		
		
		/// <summary>
		/// Y position of the first row: 60 when the tabs are shown, 0 when they are hidden, set by
		/// RefreshExtraMenu.
		/// </summary>
		private int _adjustedInitY;
		private VerticalScrollerBase _verticalScroller;
		private List<RankRewardFrame> _rankRewardFrames;
		
		/// <summary>
		/// Indexed by (int)_type, so every FactionRewardType value cast to int must fall within
		/// 0..4.
		/// </summary>
		private static readonly float[] _scrollPositions = new float [5];
		

		TabbedShortFunctionButton _winRankMenuButton;
		TabbedShortFunctionButton _loseRankMenuButton;
		/// <summary>
		/// Static so the selected reward category survives destruction and recreation of the page.
		/// </summary>
		private static FactionRewardType _type = FactionRewardType.WIN_RANK;
		
		
		public static void ClearScrollPositions () 
		{
			for ( int i = 0; i < _scrollPositions.Length; ++i ) 
			{
				_scrollPositions[i] = 0.0f;
			}
		}
		
		/// <summary>
		/// Same scroller bounds as the rank page. The frame list is created before Refresh because
		/// RefreshDataShow iterates it.
		/// </summary>
		public void Awake () 
		{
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
			
			_rankRewardFrames = new List<RankRewardFrame> ();
			
			Refresh();
			
		}

		public void Update() 
		{
			// Unlike the rank page, a pending request does not block input here; only the tagged
			// dialogs do.
			if ( GameObject.FindWithTag ("ConnectionDialog") != null ||
			    GameObject.FindWithTag ("ErrorDialog") != null ||
			    GameObject.FindWithTag ("ExceptionAlertDialog") != null ||
			    GameObject.FindWithTag ("QuitConfirmDialog") != null ||
			    GameObject.FindWithTag ("GeneralSingleButtonDialog") != null ||
			    GameObject.FindWithTag ("GeneralDoubleButtonDialog") != null ||
			    GameObject.FindWithTag ("ViewPlayerDetailDialog") != null ) 
			{
				return;
			} 
			
			if ( _verticalScroller != null ) 
			{
				_verticalScroller.UpdateScroll ();
				if ( !_verticalScroller.IsScrolling () ) 
				{
					if ( _verticalScroller.IsTouched () ) 
					{
						for ( int i = 0 ; i < _rankRewardFrames.Count ; ++i ) 
						{
							_rankRewardFrames[i].HandleTouch ();
						}
					}
				}
			}
			if (_winRankMenuButton != null)
			{
				_winRankMenuButton.HandleTouch ();
			}
			if (_loseRankMenuButton != null)
			{
				_loseRankMenuButton.HandleTouch ();
			}
			
		}

		/// <summary>
		/// Saves the offset under the outgoing category before switching, so returning to it later
		/// restores that position.
		/// </summary>
		public void Init(FactionRewardType type)
		{
			ClearCurrentScrollPosition();
			_type = type;
			Refresh ();
		}
		
		public void InitForWinOrLoseReward()
		{
			// Falls back to WIN_RANK whenever a contribution category is current, so the tabs are
			// always shown afterwards.
			if ( !(_type == FactionRewardType.WIN_RANK)  && 
			    !(_type == FactionRewardType.LOSE_RANK)) 
			{
				_type = FactionRewardType.WIN_RANK;
			}
			Refresh ();
		}
		
		public void Refresh () 
		{
			// RefreshExtraMenu must run before UpdateDisplay, which calls methods on the buttons
			// it creates. For contribution types the buttons become null, but UpdateDisplay
			// touches them only for the rank types.
			switch (_type) 
			{
			case FactionRewardType.WIN_RANK:
				RefreshExtraMenu(true);
				break;
			case FactionRewardType.LOSE_RANK:
				RefreshExtraMenu(true);
				break;
			case FactionRewardType.WIN_CONTRIB:
				RefreshExtraMenu(false);
				break;
			case FactionRewardType.LOSE_CONTRIB:
				RefreshExtraMenu(false);
				break;
			}

			// refresh display
			UpdateDisplay ();
			
			// Frames are rebuilt before the saved offset is applied, so the scroller has content
			// to position.
			RefreshDataShow ();
			
			
			RefreshDataScrollPosition ();
		}

		private void RefreshExtraMenu(bool show)
		{
			// Each Refresh with tabs shown builds new button objects, replacing the previous ones.
			if ( show ) 
			{
				_adjustedInitY = 60;
				transform.Find("WinRank").localScale = new Vector3 (0.8f, 0.8f, 0.8f);
				transform.Find("LoseRank").localScale = new Vector3 (0.8f, 0.8f, 0.8f);
				
				_winRankMenuButton = new TabbedShortFunctionButton (
					transform.Find ("WinRank"), WinButtonCallBack);
				_loseRankMenuButton = new TabbedShortFunctionButton (
					transform.Find ("LoseRank"), LoseButtonCallBack);
				
				CommonMenuUIData.SetText( transform.Find ("WinRank/ButtonText"), WinRewardText, CommonMenuUIData.WHITE_COLOR );
				CommonMenuUIData.SetText( transform.Find ("LoseRank/ButtonText"), LoseRewardText, CommonMenuUIData.WHITE_COLOR );
			}
			else
			{
				_adjustedInitY = 0;
				transform.Find("WinRank").localScale = Vector3.zero;
				transform.Find("LoseRank").localScale = Vector3.zero;
				_winRankMenuButton = null;
				_loseRankMenuButton = null;
			}
		}
		private void WinButtonCallBack() 
		{
			ClearCurrentScrollPosition();
			_type = FactionRewardType.WIN_RANK;
			Refresh();
		}
		
		private void LoseButtonCallBack() 
		{
			ClearCurrentScrollPosition();
			_type = FactionRewardType.LOSE_RANK;
			Refresh();
		}
		
		
		public void UpdateDisplay () 
		{
			if ( _type == FactionRewardType.WIN_RANK )
			{
				transform.Find("WinRank/ButtonText").renderer.material.SetColor("_Color",CommonMenuUIData.WHITE_COLOR);
				_winRankMenuButton.ChangeToActive();
				transform.Find("LoseRank/ButtonText").renderer.material.SetColor("_Color",CommonMenuUIData.GRAY_COLOR);
				_loseRankMenuButton.ChangeToInactive();
			}
			else if ( _type == FactionRewardType.LOSE_RANK)
			{
				transform.Find("WinRank/ButtonText").renderer.material.SetColor("_Color",CommonMenuUIData.GRAY_COLOR);
				_winRankMenuButton.ChangeToInactive();
				transform.Find("LoseRank/ButtonText").renderer.material.SetColor("_Color",CommonMenuUIData.WHITE_COLOR);
				_loseRankMenuButton.ChangeToActive();
			}
		}
		
		private void ClearCurrentScrollPosition()
		{
			// A zero offset is not stored, so the slot keeps its earlier value. Example: saved
			// 300, the user scrolls back to 0 and switches category, and the slot still holds 300.
			if ( _verticalScroller.GetScrollPosition () != 0 ) 
			{
				_scrollPositions[(int) _type] = _verticalScroller.GetScrollPosition ();
			}
		}
		
		private void RefreshDataScrollPosition()
		{
			// Restores only nonzero offsets and keeps whatever SetScrollPosition returns as the
			// new saved value.
			if ( _scrollPositions[(int) _type] != 0 ) 
			{
				_scrollPositions[(int) _type] = _verticalScroller.SetScrollPosition (_scrollPositions[(int) _type]);
			}
		}
		
		
		private void RefreshDataShow()
		{
			// clear old data
			for ( int i = 0 ; i < _rankRewardFrames.Count ; ++i ) 
			{
				_rankRewardFrames[i].Destroy ();
			}
			_rankRewardFrames.Clear();
			_verticalScroller.ClearFrames ();
			
			
			// A null list means no reward data yet: the frames stay cleared and one request covers
			// all four categories.
			List<RankRewardItem> RankReward = FactionBattleGeneralLogic.GetRewardList(_type);
			if (RankReward != null) 
			{
				int indexY = 0;
				
				for ( int i = 0 ; i < RankReward.Count ; ++i ) 
				{
					RankRewardItem rankRewardItem = RankReward[i];
					CreateRankRewardFrame ( indexY++,  rankRewardItem );
				}
				
				
			}
			else
			{
				RequestStatusManager.SendRequest(RankInfoType.REWARD_INFO, new int[]{ (int)FactionRewardType.WIN_RANK, (int)FactionRewardType.LOSE_RANK, (int)FactionRewardType.WIN_CONTRIB, (int)FactionRewardType.LOSE_CONTRIB});
			}
		}
		
		/// <summary>
		/// A frame whose key the scroller already holds is destroyed and skipped, so duplicates
		/// never get a row.
		/// </summary>
		private void CreateRankRewardFrame ( int indexY, RankRewardItem rankRewardItem) 
		{
			RankRewardFrame temp = new RankRewardFrame (
				indexY,
				rankRewardItem,
				3
				);
			if ( _verticalScroller.ContainsFrame (temp.GetFrameKey())) 
			{
				temp.Destroy ();
				return;
			}
			
			_rankRewardFrames.Add(temp);
			
			// The row is the zero-based index. Example: with tabs shown, the third frame sits at y
			// = 60 + 2 * 135 = 330, and always at x = 0.
			int row = (_rankRewardFrames.Count - 1) / 1;
			Vector3 position = new Vector3 (
				0.0f,
				_adjustedInitY + row * FrameTall, 
				0.0f);
			
			_verticalScroller.AddFrame (temp, position);
		}

		public void Destroy()
		{
			// The offset is stored before teardown so the next instance can restore it for the
			// same category.
			ClearCurrentScrollPosition();
			
			for ( int i = 0 ; i < _rankRewardFrames.Count ; ++i ) 
			{
				_rankRewardFrames[i].Destroy ();
			}
			_rankRewardFrames.Clear();
			
			UnityEngine.Object.Destroy (gameObject);
		}
		
		/// <summary>
		/// Delegates editor gizmo drawing to the scroller once Awake has created it.
		/// </summary>
		public void OnDrawGizmos () 
		{
			if ( _verticalScroller != null ) 
			{
				_verticalScroller.DrawGizmos () ;
			}
		}
		
	}
}
