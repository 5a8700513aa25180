/*
 * Runs the results page shown after a pet exploration mission and reveals its parts one at a time.
 * Init reads PetExplorerGeneralLogic.CurrentAward, fills in the texts and builds the equipment
 * icon frames, and it parks every element that gets revealed at zero scale. Update then drives all
 * reveals from one shared countdown, finishTextTime. A step fires only when its element is still
 * at zero scale and the countdown has run out; it then shows the element and reloads the
 * countdown, so steps follow each other stampShowTime apart. The order is soft coin, exp total,
 * pet rows, then hard coin, stamina and points. After the pet exp bars finish filling come the
 * equipment heading, each item and the result stamp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class MonoPetExplorerFinishPageManager : MonoBehaviour
	{
		/// <summary>
		/// Localization ids passed to LocalizationGeneralLogicData.GetText for the page's labels.
		/// The counting rows append " {0}" to their label so TextNumIncrement can insert the
		/// running number.
		/// </summary>
		public const int LV_TEXT_ID = 10024;

		public const int SOFT_COIN_TEXT_ID = 10046;

		public const int HARD_COIN_TEXT_ID = 10047;

		public const int STAMINA_TEXT_ID = 14332;

		public const int EXP_TEXT_ID = 10048;

		public const int BIG_AWARD_TEXT_ID = 14276;

		public const int AWARD_TEXT_ID = 14330;

		public const int FAIL_AWARD_TEXT_ID = 14331;

		public const int POINT_TEXT_ID = 14277;

		public const int PET_EXP_TEXT_ID = 10967;

		public const int LV_UP_TEXT_ID = 10049;

		public const int EQUIPMENT_TEXT_ID = 10050;

		/// <summary>
		/// Spacing of the equipment grid in world units: columns are 100 apart, rows are 100 below
		/// each other, and the first row sits 85 below the equipment heading. FRAME_X_DISTANCE also
		/// offsets the level-up particle to the right of the exp bar.
		/// </summary>
		public const int FRAME_X_DISTANCE = 100;

		public const int FRAME_Y_DISTANCE = -100;

		public const int FRAME_X_START = 0;

		public const int FRAME_Y_START = -85;

		private BackButton backBtn;
    
    	private List<EquipmentOnlyIconFrame> equipmentFrames;
    
    	/// <summary>
    	/// Counts each award number up from 0 over finishAniDisplayTime. Update ticks it once per
    	/// frame and Destroy releases it.
    	/// </summary>
    	private TextNumIncrement textNumIncrement;
    
    	/// <summary>
    	/// Seconds left of the pet exp bar fill. While it is above zero, Update calls PetExp every
    	/// frame and holds back the equipment and stamp reveals.
    	/// </summary>
    	private float displayLvUp;
    
    	/// <summary>
    	/// Length of every count-up and of the exp bar fill. Init sets it, and stampShowTime, to 0
    	/// in skip mode.
    	/// </summary>
    	private float finishAniDisplayTime = 2f;
    
    	/// <summary>
    	/// Delay between consecutive reveal steps, reloaded into finishTextTime after each one.
    	/// </summary>
    	private float stampShowTime = 0.3f;
    
    	/// <summary>
    	/// Wait after the stamp animation is triggered, before the award sound and particle play.
    	/// </summary>
    	private readonly float stampAniTime = 0.28f;
    
    	private const float HIDE_BEHIND_FG_Z = 150f;
    
    	/// <summary>
    	/// Full-bar geometry per pet, read from the prefab in Start: the InnerMiddle x scale, the
    	/// InnerRight x, and the InnerLeft x shifted by xOffset. PetExp places the bar between
    	/// these values by the fill ratio.
    	/// </summary>
    	private float[] expProgress;
    
    	private float[] rightXOffset;
    
    	private float[] leftXOffset;
    
    	/// <summary>
    	/// Local y slots for the award rows, taken in the order the rows appear, so a skipped row
    	/// leaves no gap. Example: no hard coin, 5 stamina and 10 points put stamina at 100 and
    	/// points at 50.
    	/// </summary>
    	private readonly int[] awardComeInternal = new int[]
    	{
	    	100,
    		50,
    		0
    	};
    
    	private readonly float xOffset = -6f;
    
    	private readonly float scale = 0.1f;
    
    	/// <summary>
    	/// Peak scale of the level text pulse after a level-up. minScale is the resting scale that
    	/// revealed texts are set to.
    	/// </summary>
    	private readonly float bgSize = 10f;
    
    	private readonly float minScale = 7.5f;
    
    	private readonly float maxScale = 9f;
    
    	/// <summary>
    	/// Time left of the level-up pulse, set to 0.1 when a pet levels up. PetExp derives the
    	/// pulse scale from it.
    	/// </summary>
    	private float particleIntervalTime;
    
    	private PetExplorerAward award;
    
    	/// <summary>
    	/// Update lowers this only while no EquipmentShowAniPageManager is open, so an open item
    	/// show page pauses the whole sequence.
    	/// </summary>
    	private float finishTextTime;
    
    	private bool alreadyPlaySoftCoin;
    
    	/// <summary>
    	/// Next equipment frame to reveal. Once it reaches equipmentFrames.Count, the stamp step
    	/// can fire.
    	/// </summary>
    	private int equipmentIndex;
    
    	private bool alreadyPlayAwardParticle = false;

		/// <summary>
		/// Z positions that HideBehindFG saves and UnHideBehindFG restores: backButtonOriPosZ holds
		/// the page's own z, backButtonPosZ the back button's.
		/// </summary>
		private float backButtonPosZ;

		private float backButtonOriPosZ;

		private bool isSkip;

		/// <summary>
		/// Next free slot in awardComeInternal, advanced each time an award row is shown.
		/// </summary>
		private int coinAwardCount = 0;

		private int staminaAwardCount = 0;
    
    	/// <summary>
    	/// Award row PlayAward is on: 0 hard coin, 1 stamina, 2 points, 3 done.
    	/// </summary>
    	private int stampIndex = 0;

		public void Awake()
        {

        }

		public void Start()
		{
			// Shows the shared foreground backdrop; Destroy sets it back to zero scale.
			GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.GENERAL_FG_SCALE;
			// Caches the full-bar values before PetExp rescales the bars, so the fill ratio is
			// measured against the full bar.
			this.expProgress = new float[]
			{
				base.transform.Find("Pet1/PetEXPProgressBar/InnerMiddle").localScale.x,
				base.transform.Find("Pet2/PetEXPProgressBar/InnerMiddle").localScale.x
			};
			this.rightXOffset = new float[]
			{
				base.transform.Find("Pet1/PetEXPProgressBar/InnerRight").localPosition.x,
				base.transform.Find("Pet2/PetEXPProgressBar/InnerRight").localPosition.x
			};
			this.leftXOffset = new float[]
			{
				base.transform.Find("Pet1/PetEXPProgressBar/InnerLeft").localPosition.x + this.xOffset,
				base.transform.Find("Pet2/PetEXPProgressBar/InnerLeft").localPosition.x + this.xOffset
			};
		}

		/// <summary>
		/// Init must run before Update does its work, because it creates equipmentFrames and reads
		/// the award Update uses. In skip mode the zero timings let several steps fire in one
		/// frame. displayLvUp then also gets 0, so PetExp, which divides by finishAniDisplayTime,
		/// is not reached.
		/// </summary>
		public void Init(bool isskip)
		{
			this.isSkip = isskip;
			if (this.isSkip)
			{
				this.finishAniDisplayTime = 0f;
				this.stampShowTime = 0f;
			}
			this.award = PetExplorerGeneralLogic.CurrentAward;
			if (this.textNumIncrement == null)
			{
				this.textNumIncrement = new TextNumIncrement();
			}
			this.equipmentFrames = new List<EquipmentOnlyIconFrame>();
			// The first reveal comes one stampShowTime after the page opens.
			this.finishTextTime = this.stampShowTime;
			this.equipmentIndex = 0;
			// The back button is a separate instance placed at z -0.01; a tap on it goes to
			// BackCallBack.
			GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/BackButton")) as GameObject;
			this.backBtn = new BackButton(gameObject.transform, new Action(this.BackCallBack));
			gameObject.transform.SetPositionZ(-0.01f);
			// Each setup fills its texts and then hides the element at zero scale. Update tests
			// that zero scale to know a step has not yet happened.
			this.TitleManager();
			this.SetupPetEXP();
			this.LevelUpSetup();
			this.AwardSetup();
			this.EquipmentSetup();
		}

		/// <summary>
		/// Pet 2 is always filled in here; it is only revealed later if GetEquipmentId()[1] is
		/// non-zero.
		/// </summary>
		public void SetupPetEXP()
		{
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("Pet1/PetName"), this.award.GetEquipmentNames()[0], CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("Pet2/PetName"), this.award.GetEquipmentNames()[1], CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("Pet1/PetLvText"), LocalizationGeneralLogicData.GetText(LV_TEXT_ID) + PetExplorerAward.DisplayLevel[0], CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("Pet2/PetLvText"), LocalizationGeneralLogicData.GetText(LV_TEXT_ID) + PetExplorerAward.DisplayLevel[1], CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
			base.transform.Find("PetEXPText").localScale = Vector3.zero;
			base.transform.Find("Pet1/PetName").localScale = Vector3.zero;
			base.transform.Find("Pet1/PetLvText").localScale = Vector3.zero;
			base.transform.Find("Pet1/PetEXPProgressBar").localScale = Vector3.zero;
			base.transform.Find("Pet2/PetName").localScale = Vector3.zero;
			base.transform.Find("Pet2/PetLvText").localScale = Vector3.zero;
			base.transform.Find("Pet2/PetEXPProgressBar").localScale = Vector3.zero;
		}

		private void TitleManager()
		{
			string empty = string.Empty;
			PetExplorerItem petExplorerItem = PetExplorerGeneralLogic.GetPetExplorerByID(this.award.GetMissionID());
			// If the mission id has no PetExplorerItem, the title is left empty.
			if (petExplorerItem != null)
			{
				empty = petExplorerItem.Title;
			}
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("TitleText"), empty, CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
		}

		private void LevelUpSetup()
		{
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("Pet1/PetLvUpText"), LocalizationGeneralLogicData.GetText(LV_UP_TEXT_ID), CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
			base.transform.Find("Pet1/PetLvUpText").localScale = Vector3.zero;
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("Pet2/PetLvUpText"), LocalizationGeneralLogicData.GetText(LV_UP_TEXT_ID), CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
			base.transform.Find("Pet2/PetLvUpText").localScale = Vector3.zero;
		}

		private void AwardSetup()
		{
			base.transform.Find("PointText").localScale = Vector3.zero;
			base.transform.Find("SoftCoinText").localScale = Vector3.zero;
			base.transform.Find("HardCoinText").localScale = Vector3.zero;
			base.transform.Find("StaminaText").localScale = Vector3.zero;
		}

		private void EquipmentSetup()
		{
			string empty = string.Empty;
			// With no items the heading text stays empty, but the heading still gets revealed
			// later.
			if (this.award.GetFinalOtherItemIds().Length > 0)
			{
				empty = LocalizationGeneralLogicData.GetText(EQUIPMENT_TEXT_ID);
			}
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("EquipmentText"), empty, CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
			base.transform.Find("EquipmentText").localScale = Vector3.zero;
			int num = this.award.GetFinalOtherItemIds().Length;
			// Up to 8 items use 4 columns shifted right by 100; more than 8 use 5 columns starting
			// at x 0. Example: with 6 items, index 5 sits at column 1, row 1, so x = 100 + 100 =
			// 200 and y = heading y − 85 − 100.
			int num2 = (num > 8) ? 0 : FRAME_X_DISTANCE;
			int num3 = (num <= 8) ? 4 : 5;
			for (int i = 0; i < num; i++)
			{
				int num4 = i % num3;
				int num5 = i / num3;
				this.equipmentFrames.Add(new EquipmentOnlyIconFrame(new EquipmentOnlyIconFrame.OnEquipment(PetExplorerFinishEquipmentIconCancelInScreen), this.award.GetFinalOtherItemIds()[i], this.award.GetFinalOtherItemCounts()[i]));
				// The world position is set before parenting; assigning the parent keeps that
				// world position.
				this.equipmentFrames[i].GetPrefabRoot().position = new Vector3(0f + (float)num4 * (float)FRAME_X_DISTANCE + (float)num2, base.transform.Find("EquipmentText").position.y + (float)FRAME_Y_START + (float)num5 * (float)FRAME_Y_DISTANCE, base.transform.Find("EquipmentText").position.z);
				this.equipmentFrames[i].GetPrefabRoot().parent = base.transform;
				this.equipmentFrames[i].UpdateDesignText();
				// Frames start hidden; a tap on a shown frame calls
				// PetExplorerFinishEquipmentIconCancelInScreen.
				this.equipmentFrames[i].GetPrefabRoot().localScale = Vector3.zero;
			}
		}

		public void Update()
		{
			// Nothing advances, not even the countdown, while a request is in flight or the quit
			// dialog is open.
			if (!RequestStatusManager.IsConnecting() && GameObject.FindWithTag("QuitConfirmDialog") == null)
			{
				for (int i = 0; i < this.equipmentFrames.Count; i++)
				{
					// Only frames already revealed get their per-frame update.
					if (this.equipmentFrames[i].GetPrefabRoot().localScale != Vector3.zero)
					{
						this.equipmentFrames[i].UpdateFrame();
					}
				}
				if (this.backBtn != null)
				{
					this.backBtn.UpdateButton();
				}
				if (GameObject.FindWithTag("EquipmentShowAniPageManager") == null)
				{
					this.finishTextTime -= Time.deltaTime;
				}
				// These run every frame and return at once unless their element is still hidden
				// and the countdown has expired. A step that fires reloads the countdown, so later
				// steps wait for the next expiry.
				this.PlayPetEXPTextScore();
				this.PlayPetEXPNewNum();
				this.PlayAward();
				if (this.textNumIncrement != null)
				{
					this.textNumIncrement.Update();
				}
				// The equipment and stamp steps below wait for the exp fill to finish, while the
				// award rows above keep advancing meanwhile.
				if (this.displayLvUp > 0f)
				{
					this.displayLvUp -= Time.deltaTime;
					this.PetExp(0);
					// Pet 2's bar fills only when the award carries a second pet id.
					if (this.award.GetEquipmentId()[1] != 0)
					{
						this.PetExp(1);
					}
				}
				else
				{
					if (this.finishTextTime <= 0f)
					{
						// The heading is revealed even when its text is empty, which adds one
						// stampShowTime before the first item.
						if (base.transform.Find("EquipmentText").localScale == Vector3.zero)
						{
							base.transform.Find("EquipmentText").localScale = Vector3.one * this.minScale;
							this.finishTextTime = this.stampShowTime;
						}
					}
					// One item is revealed per expiry, grown to 0.8.
					if (this.finishTextTime <= 0f && this.equipmentFrames != null && this.equipmentIndex < this.equipmentFrames.Count && this.equipmentFrames[this.equipmentIndex] != null)
					{
						this.equipmentFrames[this.equipmentIndex].GetPrefabRoot().localScale = Vector3.one * 0.8f;
						// Each item found is shown on the show page as it appears (not when skipping), as the level's end shows its drops.
						if (!this.isSkip)
						{
							CommonMenuUIData.jkr("MenusV2/Equipment/EquipmentShowAniPageManager", "EquipmentShowAniPageManager").GetComponent<MonoEquipmentShowAniPageManager>().Init(this.equipmentFrames[this.equipmentIndex].GetEquipmentID(), MonoEquipmentShowAniPageManager.FROM_PET_EXPLORER);
						}
						this.equipmentIndex++;
						this.finishTextTime = this.stampShowTime;
					}
					// Runs every frame, but it can fire only after the last item. At each expiry
					// the item step comes first and reloads the countdown.
					this.PlayStampAnim();
				}
			}
		}

		/// <summary>
		/// Advances pet i's displayed exp by GetExp() spread over finishAniDisplayTime, so the
		/// whole gain fills in that time. Example: 200 exp over 2 s at 0.02 s per frame adds 2 per
		/// frame.
		/// </summary>
		private void PetExp(int i)
		{
			string str = "Pet" + (i + 1).ToString() + "/";
			PetMeta petMeta = EquipmentGeneralLogic.GetEquipment(this.award.GetEquipmentId()[i]) as PetMeta;
			if (petMeta == null)
			{
				return;
			}
			// The displayed level and exp come from the static PetExplorerAward store and are
			// written back into it, so the bar continues from where it stands.
			int num = PetExplorerAward.DisplayLevel[i];
			int expTillNextLevel = petMeta.GetExpTillNextLevel(num);
			float num2 = PetExplorerAward.DisplayExp[i];
			int num3 = (!this.isSkip) ? this.award.GetExp() : 0;
			float num4 = (float)num3 * Time.deltaTime / this.finishAniDisplayTime;
			// At PowerLimit the exp is pinned to the threshold, which keeps the bar full and never
			// passes the level-up test.
			float num5 = (num != petMeta.PowerLimit()) ? (num2 + num4) : (float)expTillNextLevel;
			// At most one level-up happens per frame. The leftover exp is stored, and if it still
			// exceeds the new threshold the next frame levels up again.
			if (num5 > (float)expTillNextLevel)
			{
				num5 -= (float)expTillNextLevel;
				expTillNextLevel = petMeta.GetExpTillNextLevel(num + 1);
				PetExplorerAward.SetDisplayLevel(num + 1, i);
				PetExplorerAward.SetDisplayExp(num5, i);
				base.transform.Find(str + "PetLvUpText").localScale = Vector3.one * this.minScale;
				CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find(str + "PetLvText"), LocalizationGeneralLogicData.GetText(LV_TEXT_ID) + PetExplorerAward.DisplayLevel[i], CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
				if (!this.isSkip)
				{
					this.particleIntervalTime = 0.1f;
					GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/ProgressBarAniParticle")) as GameObject;
					gameObject.transform.position = base.transform.Find(str + "PetEXPProgressBar").position + new Vector3(FRAME_X_DISTANCE, 0f, -0.01f);
					// A render queue of 3100 is above Unity's default transparent queue of 3000,
					// so the particle is drawn after ordinary transparent sprites.
					gameObject.GetComponent<Renderer>().materials[0].renderQueue = 3100;
				}
			}
			else
			{
				PetExplorerAward.SetDisplayExp(num5, i);
				// Level text pulse. While the remainder is above 0.05 the text grows from minScale
				// toward bgSize; below that it shrinks back. Example: at 0.08, t = (1 − 0.8) × 2 =
				// 0.4, giving scale 8.5; at 0.05 the scale peaks at 10; at 0.02 it is back to 8.5.
				if (this.particleIntervalTime > 0f)
				{
					// The remainder is clamped at 0 rather than going negative.
					this.particleIntervalTime = ((this.particleIntervalTime - Time.deltaTime >= 0f) ? (this.particleIntervalTime - Time.deltaTime) : 0f);
					if (this.particleIntervalTime > 0.05f)
					{
						float scale = Mathf.Lerp(this.minScale, this.bgSize, (1f - this.particleIntervalTime / 0.1f) * 2f);
						base.transform.Find(str + "PetLvText").localScale = Vector3.one * scale;
					}
					else
					{
						float scale = Mathf.Lerp(this.bgSize, this.minScale, 1f - 2f * this.particleIntervalTime / 0.1f);
						base.transform.Find(str + "PetLvText").localScale = Vector3.one * scale;
					}
				}
			}
			// The fill ratio falls back to 1 when the threshold is 0. Example: with InnerLeft at
			// −50 the left end is −56; with InnerRight at 50 and a ratio of 0.5, the right cap
			// moves to −3 and the middle gets half its full x scale.
			float num6 = (expTillNextLevel != 0) ? (num5 / (float)expTillNextLevel) : 1f;
			base.transform.Find(str + "PetEXPProgressBar/InnerRight").SetLocalPositionX(this.leftXOffset[i] + (this.rightXOffset[i] - this.leftXOffset[i]) * num6);
			base.transform.Find(str + "PetEXPProgressBar/InnerMiddle").SetScaleX(this.expProgress[i] * num6);
		}

		/// <summary>
		/// Soft coin row, the first step: GetMora is counted up from 0, and alreadyPlaySoftCoin
		/// stops the step from starting a second time.
		/// </summary>
		private void PlayPetEXPTextScore()
		{
			if (base.transform.Find("SoftCoinText").localScale == Vector3.zero && this.finishTextTime <= 0f && !this.alreadyPlaySoftCoin)
			{
				int num = this.award.GetMora();
				if (this.textNumIncrement != null)
				{
					this.textNumIncrement.Increment(base.transform.Find("SoftCoinText"), finishAniDisplayTime, 0, num, LocalizationGeneralLogicData.GetText(SOFT_COIN_TEXT_ID) + " {0}", CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
				}
				base.transform.Find("SoftCoinText").localScale = Vector3.one * this.minScale;
				this.finishTextTime = this.stampShowTime;
				this.alreadyPlaySoftCoin = true;
			}
		}

		/// <summary>
		/// Two steps. First the exp total counts up; at the next expiry the pet rows appear and
		/// displayLvUp starts the bar fill. Pet 2's row is gated on its id, while the check reads
		/// only Pet1's level text.
		/// </summary>
		private void PlayPetEXPNewNum()
		{
			if (base.transform.Find("PetEXPText").localScale == Vector3.zero && this.finishTextTime <= 0f)
			{
				int pETEXPNum = this.award.GetExp();
				if (this.textNumIncrement != null)
				{
					this.textNumIncrement.Increment(base.transform.Find("PetEXPText"), finishAniDisplayTime, 0, pETEXPNum, LocalizationGeneralLogicData.GetText(PET_EXP_TEXT_ID) + " {0}", CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
				}
				base.transform.Find("PetEXPText").localScale = Vector3.one * this.minScale;
				this.finishTextTime = this.stampShowTime;
			}
			if (base.transform.Find("Pet1/PetLvText").localScale == Vector3.zero && this.finishTextTime <= 0f)
			{
				base.transform.Find("Pet1/PetName").localScale = Vector3.one * this.minScale;
				base.transform.Find("Pet1/PetLvText").localScale = Vector3.one * this.minScale;
				base.transform.Find("Pet1/PetEXPProgressBar").localScale = Vector3.one;
				if (this.award.GetEquipmentId()[1] != 0)
				{
					base.transform.Find("Pet2/PetName").localScale = Vector3.one * this.minScale;
					base.transform.Find("Pet2/PetLvText").localScale = Vector3.one * this.minScale;
					base.transform.Find("Pet2/PetEXPProgressBar").localScale = Vector3.one;
				}
				this.finishTextTime = this.stampShowTime;
				this.displayLvUp = this.finishAniDisplayTime;
			}
		}

		/// <summary>
		/// The stamp sprite is picked by indexing MonoSpriteContainer.sprites with
		/// GetPetExistType(). Outside skip mode the Stamp trigger is set and the countdown is
		/// loaded with stampAniTime.
		/// </summary>
		private void PlayStampAnim()
		{
			if (this.finishTextTime <= 0f)
			{
				if (base.transform.Find("ResultIcon").localScale == Vector3.zero)
				{
					Transform transform = base.transform.Find("ResultIcon");
					transform.localScale = Vector3.one;
					Transform transform2 = base.transform.Find("ResultIcon/Icon");
					transform2.GetComponent<SpriteRenderer>().sprite = transform2.GetComponent<MonoSpriteContainer>().sprites[this.award.GetPetExistType()];
					if (!this.isSkip)
					{
						Animator component = transform2.GetComponent<Animator>();
						if (component != null)
						{
							component.SetTrigger("Stamp");
						}
						this.finishTextTime = this.stampAniTime;
					}
				}
			}
			// Runs once after the stamp. It plays UI sound 16 when a MainMenuTab exists and, for a
			// non-zero exist type, a particle in front of the icon; in skip mode it does neither.
			if (this.finishTextTime <= 0f && !this.alreadyPlayAwardParticle)
			{
				this.alreadyPlayAwardParticle = true;
				if (!this.isSkip)
				{
					if (GameObject.FindWithTag("MainMenuTab"))
					{
						GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(16);
					}
					bool flag = false;
					if (this.award.GetPetExistType() != 0)
					{
						flag = true;
					}
					if (flag)
					{
						GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/InfiniteScoreAniParticle")) as GameObject;
						gameObject.transform.position = base.transform.Find("ResultIcon").position + new Vector3(0f, 0f, -0.1f);
						gameObject.GetComponent<Renderer>().materials[0].renderQueue = 3100;
					}
				}
			}
		}

		/// <summary>
		/// Walks stampIndex through hard coin, stamina and points. A row with a positive amount
		/// counts up, takes the next y slot and reloads the countdown. A row with zero only
		/// advances stampIndex, so the next row can be tested in the same call.
		/// </summary>
		private void PlayAward()
		{
			if (base.transform.Find("HardCoinText").localScale == Vector3.zero && this.finishTextTime <= 0f && this.stampIndex == 0)
			{
				int deltaHardCoin = this.award.DeltaHardCoin;
				if ((deltaHardCoin > 0))
				{
					if (this.textNumIncrement != null)
					{
						this.textNumIncrement.Increment(base.transform.Find("HardCoinText"), finishAniDisplayTime, 0, deltaHardCoin, LocalizationGeneralLogicData.GetText(HARD_COIN_TEXT_ID) + " {0}", CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
					}
					base.transform.Find("HardCoinText").localScale = Vector3.one * this.minScale;
					this.finishTextTime = this.stampShowTime;
					base.transform.Find("HardCoinText").SetLocalPositionY(this.awardComeInternal[coinAwardCount++]);
				}
				stampIndex++;
			}
			if (base.transform.Find("StaminaText").localScale == Vector3.zero && this.finishTextTime <= 0f && this.stampIndex == 1)
			{
				int deltaStamina = this.award.DeltaStamina;
				if ((deltaStamina > 0))
				{
					if (this.textNumIncrement != null)
					{
						this.textNumIncrement.Increment(base.transform.Find("StaminaText"), finishAniDisplayTime, 0, deltaStamina, LocalizationGeneralLogicData.GetText(STAMINA_TEXT_ID) + " {0}", CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
					}
					base.transform.Find("StaminaText").localScale = Vector3.one * this.minScale;
					this.finishTextTime = this.stampShowTime;
					base.transform.Find("StaminaText").SetLocalPositionY(this.awardComeInternal[coinAwardCount++]);
				}
				stampIndex++;
			}
			if (base.transform.Find("PointText").localScale == Vector3.zero && this.finishTextTime <= 0f && this.stampIndex == 2)
			{
				int scorePoint = this.award.ScorePoint;
				// The point row is shown only while a slot in awardComeInternal is still free.
				if ((scorePoint > 0) && coinAwardCount < this.awardComeInternal.Length)
				{
					if (this.textNumIncrement != null)
					{
						this.textNumIncrement.Increment(base.transform.Find("PointText"), finishAniDisplayTime, 0, scorePoint, LocalizationGeneralLogicData.GetText(POINT_TEXT_ID) + " {0}", CommonMenuUIData.DONUT_BLACK_FONT_SIZE, true);
					}
					base.transform.Find("PointText").localScale = Vector3.one * this.minScale;
					this.finishTextTime = this.stampShowTime;
					base.transform.Find("PointText").SetLocalPositionY(this.awardComeInternal[coinAwardCount++]);
				}
				stampIndex++;
			}
		}

		/// <summary>
		/// Closes this page and the detail page, then brings back the menu bar, initialised with 2,
		/// unless one exists. The tag lookup right after instantiating relies on the prefab
		/// carrying that tag.
		/// </summary>
		public void BackCallBack()
		{
			this.Destroy();
			if (GameObject.FindWithTag("PetExplorerDetailPageManager") != null)
			{
				GameObject.FindWithTag("PetExplorerDetailPageManager").GetComponent<MonoPetExplorerDetailPageManager>().Destroy();
			}
			if (GameObject.FindWithTag("TaskAchiBoxPageMenuBar") == null)
			{
				(UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/TaskAchiBoxPageMenuBar")) as GameObject).name = "TaskAchiBoxPageMenuBar";
				GameObject.FindWithTag("TaskAchiBoxPageMenuBar").GetComponent<MonoTaskAchiBoxPageMenuBar>().Init(2);
			}
		}

		/// <summary>
		/// Tears down everything this page created and hides the foreground that Start showed, then
		/// destroys the page's GameObject.
		/// </summary>
		public void Destroy()
		{
			if (GameObject.FindWithTag("GeneralFG"))
			{
				GameObject.FindWithTag("GeneralFG").transform.localScale = Vector3.zero;
			}
			if (this.backBtn != null)
			{
				this.backBtn.DestroyButton();
				this.backBtn = null;
			}
			if (this.equipmentFrames != null)
			{
				for (int i = 0; i < this.equipmentFrames.Count; i++)
				{
					this.equipmentFrames[i].Destroy();
				}
				this.equipmentFrames.Clear();
			}
			if (this.textNumIncrement != null)
			{
				this.textNumIncrement.Destroy();
				this.textNumIncrement = null;
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}

		/// <summary>
		/// Pushes the page and its back button to z 150 after saving their z for UnHideBehindFG, so
		/// calls are expected to alternate with it.
		/// </summary>
		public void HideBehindFG()
		{
			this.backButtonOriPosZ = base.transform.position.z;
			base.transform.SetPositionZ(HIDE_BEHIND_FG_Z);
			if (this.backBtn != null)
			{
				this.backButtonPosZ = this.backBtn.GetPrefabRoot().position.z;
				this.backBtn.GetPrefabRoot().SetPositionZ(HIDE_BEHIND_FG_Z);
			}
		}

		public void UnHideBehindFG()
		{
			base.transform.SetPositionZ(this.backButtonOriPosZ);
			if (this.backBtn != null)
			{
				this.backBtn.GetPrefabRoot().SetPositionZ(this.backButtonPosZ);
			}
		}

		/// <summary>
		/// Icon tap handler. It closes this page, the menu bar and the detail page, then opens the
		/// equipment detail page for the tapped item with Init(meta, 52) unless one is already
		/// open.
		/// </summary>
		private void PetExplorerFinishEquipmentIconCancelInScreen(EquipmentMetaBase equipmentMeta)
		{
			Destroy();
			if (GameObject.FindWithTag("TaskAchiBoxPageMenuBar"))
			{
				GameObject.FindWithTag("TaskAchiBoxPageMenuBar").GetComponent<MonoTaskAchiBoxPageMenuBar>().Destroy();
			}
			if (GameObject.FindWithTag("PetExplorerDetailPageManager"))
			{
				GameObject.FindWithTag("PetExplorerDetailPageManager").GetComponent<MonoPetExplorerDetailPageManager>().Destroy();
			}
			if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
			{
				(UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/EquipmentDetailPageManager")) as GameObject).name = "EquipmentDetailPageManager";
				MonoEquipmentDetailPageManager component = GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>();
				component.Init(equipmentMeta, 52);
			}
		}
	}
}
