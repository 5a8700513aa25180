/*
 * Shows a stage's bonus page with its stamina and gem awards and one get button whose label and
 * enabled state follow the stage's locked, unlocked or finished state. Init must run before the
 * first Update: it accepts only scanior 1, builds the labels, back button and get button, and sets
 * the initial state. Each frame, Update compares the cached state with StageBonusGeneralLogic and
 * refreshes the button when they differ. It pauses while a listed dialog is open or a request is
 * in progress. Start shows the GeneralFG object and Destroy hides it again.
 */
using System;
namespace QuavaVan
{
	using UnityEngine;
	
	public class MonoStageBonusPageManager: MonoBehaviour
	{
		public const int STAGE_BONUS_TITLE_TEXT_ID = 10341;
		public const int STAGE_BONUS_DESP_TEXT_ID = 10342;
		public const int STAGE_BONUS_LOCK_TEXT_ID = 10343;
		public const int STAGE_BONUS_UNLOCK_TEXT_ID = 10197;
		public const int STAGE_BONUS_FINISH_TEXT_ID = 10344;
		public const int FROM_MAP_TO_STAGE_BONUS = 1;

		private BackButton _backButton;

		private GeneralLongFunctionButton _normalGetButton;

		private int _scanior;
		private int _stageID;
		/// <summary>
		/// Cached stage state: 0 locked, 1 unlocked, 2 finished, matching the checks in
		/// IsStatusRight and UpdateStatus.
		/// </summary>
		private int _status;
	
		public void Awake()
		{
		}
	
		public void Start()
		{
			GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.scaleV3one;
		}
	
		public void Init(int scanior, int stageID)
		{
			this._scanior = scanior;
			this._stageID = stageID;
			int scanior2 = this._scanior;
			// Any scanior other than 1 throws before anything is built.
			if (scanior2 != 1)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			this.InitForStageBonus();
		}
	
		public void InitForStageBonus()
		{
			CommonMenuUIData.SetLabel(base.transform.Find("TitleText"), 10341, CommonMenuUIData.buttonLableColor, true, new object[0]);
			CommonMenuUIData.SetLabel(base.transform.Find("DespText"), 10342, CommonMenuUIData.buttonLableColor, true, new object[0]);
			// The award amounts are turned into text by joining them to an empty string.
			CommonMenuUIData.SetLabel(base.transform.Find("StaminaText"), string.Empty + StageBonusGeneralLogic.GetStageStaminaAward(this._stageID), CommonMenuUIData.titleLableColor, true);
			CommonMenuUIData.SetLabel(base.transform.Find("HardCoinText"), string.Empty + StageBonusGeneralLogic.GetStageGemsAward(this._stageID), CommonMenuUIData.titleLableColor, true);
			GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().getAssetBundle("MenusV2/General/BackButton")) as GameObject;
			this._backButton = new BackButton(gameObject.transform, new System.Action(this.BackCallBack));
			// The back button is placed at the get button's depth.
			gameObject.transform.SetZ(base.transform.Find("GetButton").position.z);
			this._normalGetButton = new GeneralLongFunctionButton(base.transform.Find("GetButton"), new System.Action(this.GetCallBack));
			this.UpdateStatus();
		}
	
		public void Update()
		{
			if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("QuitConfirmDialog") != null || RequestStatusManager.IsConnection())
			{
				return;
			}
			// If the stage is in none of the three states, IsStatusRight stays false and
			// UpdateStatus runs every frame without changing anything.
			if (!this.IsStatusRight())
			{
				this.UpdateStatus();
			}
			if (this._backButton != null)
			{
				this._backButton.MyUpdate();
			}
			if (this._normalGetButton != null)
			{
				this._normalGetButton.MyUpdate();
			}
		}
	
		public void GetCallBack()
		{
			// Unity defers destroying the object to the end of the frame, so _scanior and _stageID
			// are still readable for the request below.
			this.Destroy();
			int scanior = this._scanior;
			if (scanior != 1)
			{
				throw new MoleExceptions.InvalidStateException();
			}
			RequestStatusManager.RequestStageBonus(this._stageID);
		}
	
		public void BackCallBack()
		{
			this.Destroy();
			int scanior = this._scanior;
			if (scanior != 1)
			{
				throw new MoleExceptions.InvalidStateException();
			}
		}
	
		public void Destroy()
		{
			GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
			if (this._backButton != null)
			{
				this._backButton.Destroy();
				this._backButton = null;
			}
			if (this._normalGetButton != null)
			{
				// The get button is only dropped here; its transform is a child of this page and
				// goes with it.
				this._normalGetButton = null;
			}
			UnityEngine.Object.Destroy(this.gameObject);
		}
	
		public bool IsStatusRight()
		{
			return (StageBonusGeneralLogic.IsStageLocked(this._stageID) && this._status == 0) || (StageBonusGeneralLogic.IsStageUnlocked(this._stageID) && this._status == 1) || (StageBonusGeneralLogic.IsStageFinished(this._stageID) && this._status == 2);
		}
	
		public void UpdateStatus()
		{
			// States are checked in the order locked, unlocked, finished, and only the unlocked
			// state enables the button. UpdateStatus uses _normalGetButton, so Init must have run
			// first.
			if (StageBonusGeneralLogic.IsStageLocked(this._stageID))
			{
				this._status = 0;
				CommonMenuUIData.SetLabel(base.transform.Find("GetButton/ButtonText"), 10343, CommonMenuUIData.buttonLableColor, true, new object[0]);
				this._normalGetButton.DisableStatus();
			}
			else
			{
				if (StageBonusGeneralLogic.IsStageUnlocked(this._stageID))
				{
					this._status = 1;
					CommonMenuUIData.SetLabel(base.transform.Find("GetButton/ButtonText"), 10197, CommonMenuUIData.buttonLableColor, true, new object[0]);
					this._normalGetButton.EnableStatus();
				}
				else
				{
					if (StageBonusGeneralLogic.IsStageFinished(this._stageID))
					{
						this._status = 2;
						CommonMenuUIData.SetLabel(base.transform.Find("GetButton/ButtonText"), 10344, CommonMenuUIData.buttonLableColor, true, new object[0]);
						this._normalGetButton.DisableStatus();
					}
				}
			}
		}
	}
}
