/*
 * Top bar of the world boss ranking screen. Three tab buttons select page 1, 2 or 5, and a back
 * button returns to the map. The chosen page lives in a static pageId. Refresh redraws the tab
 * images and swaps content: a rank box page manager for pages 1 and 2, fed from
 * WorldBossGeneralLogic or a request when data is missing, and a reward box page manager for page
 * 5. Update drives the buttons only while no rank sync request is pending and none of the listed
 * dialogs exist.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// 这个類是负责World menu bar，包含返回键啥的。
	/// </summary>
	public class MonoWorldBossRankMenuBar : MonoBehaviour
	{
		/// <summary>
		/// Distance from the screen's top edge to the bar, with device 2 using its own value. At
		/// screen height 960 the default puts the bar at y = 480 - 175 = 305.
		/// </summary>
		private const int BAR_ABSOLUTE_Y_TOP = 175;
		private const int BAR_ABSOLUTE_Y_TOP_IPAD = 182;
		private const int BAR_ABSOLUTE_Y_TOP_IPHONE_5 = 175;
		
		private BackButton backButton;
		
		private TabbedShortFunctionButton curTopRankButton;
		private TabbedShortFunctionButton curMyRankButton;
		private TabbedShortFunctionButton rankRewardButton;
		
		private int curTopRankTextID = 10818;
		private int curMyRankTextID = 10819;
		private int rankRewardTextID = 10908;
		private int notReadyTextID = 10845;
		private int notOpenTextID = 10858;
		
		/// <summary>
		/// Static and starts at 2. The three button callbacks set it to 1, 2 or 5, and it keeps the
		/// last choice across bar instances.
		/// </summary>
		private static int pageId = 2;
		
		public void Awake()
		{
			if (GlobalVars.GetDevice() == 2)
			{
				TransformExtension.SetY(base.transform, (float)(GlobalVars.GetScreenHeight() / 2 - BAR_ABSOLUTE_Y_TOP_IPAD));
			}
			else if (GlobalVars.GetDevice() == 3)
			{
				TransformExtension.SetY(base.transform, (float)(GlobalVars.GetScreenHeight() / 2 - BAR_ABSOLUTE_Y_TOP_IPHONE_5));
			}
			else
			{
				TransformExtension.SetY(base.transform, (float)(GlobalVars.GetScreenHeight() / 2 - BAR_ABSOLUTE_Y_TOP));
			}
			this.curTopRankButton = new TabbedShortFunctionButton(base.transform.Find("CurTopRankButton"), new 					System.Action(this.CurTopRankButtonCallBack));
			this.curMyRankButton = new TabbedShortFunctionButton(base.transform.Find("CurMyRankButton"), new 						System.Action(this.CurMyRankButtonCallBack));
			this.rankRewardButton = new TabbedShortFunctionButton(base.transform.Find("RankRewardButton"), new 						System.Action(this.RankRewardCallBack));
			GameObject backButtonGo = Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/General/BackButton")) 			as GameObject;
			this.backButton = new BackButton(backButtonGo.transform, new System.Action(this.BackCallBack));
			
			CommonMenuUIData.AddTextMesh(base.transform.Find("CurTopRankButton/ButtonText"), curTopRankTextID, 							CommonMenuUIData.DEFAULT_BUTTON_COLOR);
			CommonMenuUIData.AddTextMesh(base.transform.Find("CurMyRankButton/ButtonText"), curMyRankTextID, 								CommonMenuUIData.DEFAULT_BUTTON_COLOR);
			CommonMenuUIData.AddTextMesh(base.transform.Find("RankRewardButton/ButtonText"), rankRewardTextID, 							CommonMenuUIData.DEFAULT_BUTTON_COLOR);
		}
		
		/// <summary>
		/// Only stores the id. It takes effect through Refresh, which runs in Start or on a tab
		/// press.
		/// </summary>
		public void init(int pageId)
		{
			MonoWorldBossRankMenuBar.pageId = pageId;
		}

		public void Start()
		{
			this.Refresh();
			// Runs after the first Refresh, so the hint starts hidden. Later tab presses leave its
			// visibility to ShowRankList and page 5.
			SetNotReadyText(false);
		}
		
		/// <summary>
		/// Tab images always update. The content then switches between the rank box and the reward
		/// box, destroying the other one first.
		/// </summary>
		public void Refresh()
		{
			SwitchTabAccordingPageId(pageId);
			if (pageId != 5)
			{
				SwitchContentAccordingPageId(pageId);
			}
			else
			{
				if (GameObject.FindWithTag("WorldBossRankBoxPageManager") != null)
				{
					GameObject.FindWithTag("WorldBossRankBoxPageManager").GetComponent<MonoWorldBossRankBoxPageManager>().Destroy();
				}
				if (GameObject.FindWithTag("WorldBossRewardBoxPageManager") == null)
				{
					Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/Map/WorldBoss/WorldBossRewardBoxPageManager")).name = "WorldBossRewardBoxPageManager";
				}
			}
		}
		
		public void Update()
		{
			if (RequestStatusManager.CheckRequestPending(RequestStatusManager.SYNC_NEW_WORLD_BOSS_RANK_REQUEST_ID) || 
				GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || 				GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("ViewPlayerDetailDialog") != null || 				GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null)
			{
				return;
			}
			this.curTopRankButton.Update();
			this.curMyRankButton.Update();
			this.rankRewardButton.Update();
			this.backButton.Update();
		}
		
		public void CurTopRankButtonCallBack()
		{
			pageId = 1;
			Refresh();
		}
		
		public void CurMyRankButtonCallBack()
		{
			pageId = 2;
			Refresh();
		}
		
		public void RankRewardCallBack()
		{
			pageId = 5;
			Refresh();
		}
		
		/// <summary>
		/// A null list means no data for this page yet. A request is sent with the page id, and the
		/// rank box exists but stays empty. A non-null empty list still reaches ShowRankList, which
		/// shows the hint.
		/// </summary>
		private void SwitchContentAccordingPageId(int pageId)
		{
			List<RankPlayerItem> rankPlayerItems = WorldBossGeneralLogic.GetRankPlayerItemList(pageId);
			int group = WorldBossGeneralLogic.GetRankDataVersion(pageId);
			if (GameObject.FindWithTag("WorldBossRewardBoxPageManager") != null)
			{
				GameObject.FindWithTag("WorldBossRewardBoxPageManager").GetComponent<MonoWorldBossRewardBoxPageManager>().Destroy();
			}
			if (GameObject.FindWithTag("WorldBossRankBoxPageManager") == null)
			{
				Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/Map/WorldBoss/WorldBossRankBoxPageManager")).name = "WorldBossRankBoxPageManager";
			}
			if (rankPlayerItems != null)
			{
				if (GameObject.FindWithTag("WorldBossRankBoxPageManager") != null)
				{
					GameObject.FindWithTag("WorldBossRankBoxPageManager").GetComponent<MonoWorldBossRankBoxPageManager>().ShowRankList(pageId, group, rankPlayerItems);
				}
			}
			else
			{
				RequestStatusManager.SendRequest(pageId);
			}
		}
		
		/// <summary>
		/// The selected tab gets the press-up image and the others press-down. Pages 1 and 2 also
		/// load their own text into HintText, whose visibility SetNotReadyText controls separately.
		/// </summary>
		private void SwitchTabAccordingPageId(int pageId)
		{
			if (pageId == 1)
			{
				this.curTopRankButton.EnablePressUpImage();
				CommonMenuUIData.AddTextMesh(base.transform.Find("HintText"), notReadyTextID, CommonMenuUIData.TAB_BUTTON_COLOR);
			}
			else
			{
				this.curTopRankButton.EnablePressDownImage();
			}
			if (pageId == 2)
			{
				this.curMyRankButton.EnablePressUpImage();
				CommonMenuUIData.AddTextMesh(base.transform.Find("HintText"), notOpenTextID, CommonMenuUIData.TAB_BUTTON_COLOR);
			}
			else
			{
				this.curMyRankButton.EnablePressDownImage();
			}
			if (pageId == 5)
			{
				this.rankRewardButton.EnablePressUpImage();
				SetNotReadyText(false);
			}
			else
			{
				this.rankRewardButton.EnablePressDownImage();
			}
		}
		
		/// <summary>
		/// Resets both boss items and clears saved scroll offsets, so the next visit starts at the
		/// top. The map page is recreated with Init(2) only if one named MapPageManager is absent.
		/// </summary>
		public void BackCallBack()
		{
			Destroy();
			WorldBossGeneralLogic.ResetCurBossItem();
			WorldBossGeneralLogic.ResetBackupBossItem();
			MonoWorldBossRankBoxPageManager.ClearScrollPositions();
			if (GameObject.Find("MapPageManager") == null)
			{
				Object.Instantiate(AssetBundleManager.GetInstance().GetAssetAtPath("MenusV2/Map/MapPageManager")).name = "MapPageManager";
				GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(2);
			}
		}
		
		/// <summary>
		/// Also destroys whichever page manager is found by name, so the rank box saves its scroll
		/// offset on the way out.
		/// </summary>
		public void Destroy()
		{
			this.curTopRankButton.Destroy();
			this.curMyRankButton.Destroy();
			this.rankRewardButton.Destroy();
			this.backButton.Destroy();
			Object.Destroy(base.gameObject);
			if (GameObject.Find("WorldBossRankBoxPageManager") != null)
			{
				GameObject.Find("WorldBossRankBoxPageManager").GetComponent<MonoWorldBossRankBoxPageManager>().Destroy();
			}
			
			if (GameObject.Find("WorldBossRewardBoxPageManager") != null)
			{
				GameObject.Find("WorldBossRewardBoxPageManager").GetComponent<MonoWorldBossRewardBoxPageManager>().Destroy();
			}
		}
		
		public void SetNotReadyText(bool show)
		{
			Transform shownTextTransform = base.transform.Find("HintText");
			// The visible scale is 8, and zero scale hides the hint.
			shownTextTransform.localScale = show ? Vector3.one * 8f : Vector3.zero;
		}
	}
}
