/*
 * Shows a pet-skill button that stays hidden until ConstructPetState receives a pet. Each pet
 * received is stored with its icon as either the main player's pet or the companion's. Every
 * UpdateButton call then chooses petCurrent by whether the current player is the main player,
 * enables or disables the button to match, flashes it once when the skill becomes usable, and
 * drives the cooldown fill on the Up1 and Up2 children. The touch overrides swap the up and down
 * faces only while the skill is unlocked, enabled and usable.
 */
using UnityEngine;

namespace QuavaVan {
public class InLevelPetButton : SimpleRectButtonBase {
	const int IN_LEVEL_PET_BUTTON_WIDTH = 128;
    const int IN_LEVEL_PET_BUTTON_HEIGHT = 128;
	const int IN_LEVEL_PET_ICON_WIDTH = 64;
	const int IN_LEVEL_PET_ICON_HEIGHT = 64;
    const float PET_SKILL_CUEBALL_SCALE = 1.5f;
    const float PET_SKILL_CUEBALL_POSY_OFFSET = 0.5f;

	private GameObject petButton;
	private bool bHaveConstructPet;
	Transform cueBall;
	Transform cueBar;
	/// <summary>
	/// UI scale applied to the position, the hit size and the shown size.
	/// </summary>
	float myscale;

	protected Animator myAnimator;
	protected Transform iconTransform;
	protected SpriteRenderer iconImgPlayerRender;
	/// <summary>
	/// Stays non-zero after DoFlash fires and resets when the skill is not usable, so the flash
	/// plays once per ready period.
	/// </summary>
	int iFlushAni;
	float fFillAmount;
	/// <summary>
	/// Throttles fill updates so they happen at most once every 0.05 seconds.
	/// </summary>
	float fFillAmountLimitTimer;
	Sprite spritePlayer;
	Sprite spriteCompanion;
	public BasePet petPlayer;
	public BasePet petCompanion;
	public BasePet petCurrent;

	public InLevelPetButton(Transform game_object, float _myscale) {

		//load resource
		GameObject tmpLoadObj = AssetBundleManager.s_Ins.LoadMenuRes("InLevelUI_V3/PetInLevelButton") as GameObject;
		this.petButton = Object.Instantiate(tmpLoadObj) as GameObject;
		petButton.name = "PetInLevelButton";
		myAnimator = petButton.GetComponent<Animator>();

		//find icon transform
		iconTransform = petButton.transform.Find("ButtonIcon");
		iconImgPlayerRender = iconTransform.GetComponent<SpriteRenderer>();
		this.myscale = _myscale;

		//set default scale & position
		petButton.transform.localScale = Vector3.zero;
		// Sits near the bottom-right corner, 400 × scale in from the right edge and 80 × scale up
		// from the bottom.
		petButton.transform.position = new Vector3(GlobalVars.m_fScreenWidth / 2 - 400 * _myscale, -GlobalVars.m_fScreenHeight / 2 + 80 * _myscale, 0);
		petButton.transform.parent = game_object;
		//init base
		this.Init(petButton.transform.Find("ButtonUp"), petButton.transform.Find("ButtonDown"), (int)(IN_LEVEL_PET_BUTTON_WIDTH * _myscale), (int)(IN_LEVEL_PET_BUTTON_HEIGHT * _myscale));
		petCurrent = null;

		// Starts hidden and inactive. cueBall and cueBar are still null here, so OnDisable skips
		// the fill reset.
		this.OnDisable();
	}

	public void ConstructPetState(BasePet playerPet)
	{
		if (playerPet == null)
		{
			return;
		}
		petCurrent = playerPet;
		//构造完成后显示UI
		petButton.transform.localScale = Vector3.one * this.myscale;

		//build Sprite
		HPPet tmpState = playerPet.hpState;
		int iPetIndex = tmpState.iModelID;
		// Zero-pads the model id to three digits: 7 becomes "007", 42 becomes "042" and 123 stays
		// "123".
		string sIndex = iPetIndex <= 99 ? iPetIndex <= 9 ? "00" + iPetIndex : "0" + iPetIndex : string.Empty + iPetIndex;
		Texture2D tmpTexture = AssetBundleManager.s_Ins.LoadMenuRes("InLevelUI_V3/InLevelPetIcon/"+sIndex) as Texture2D;
		// Uses the 64 by 64 region at the texture's lower-left corner, with a centred pivot and 1
		// pixel per unit.
		Sprite tmpIcon = Sprite.Create(tmpTexture, new Rect(0,0,IN_LEVEL_PET_ICON_WIDTH,IN_LEVEL_PET_ICON_HEIGHT), new Vector2(0.5f,0.5f), 1);
        // The avatar must be a BasicPlayer. A later call for the same side replaces that side's
        // stored pet and sprite.
        if ((playerPet.GetAvatar() as BasicPlayer).isMainPlayer)
        {
			spritePlayer = tmpIcon;
            petPlayer = playerPet;
        }
        else
        {   
            spriteCompanion = tmpIcon;
            petCompanion = playerPet;
        }
		iconTransform.GetComponent<SpriteRenderer>().sprite = tmpIcon;
		iconTransform.localScale = Vector3.one * PET_SKILL_CUEBALL_SCALE;

		// These are found only here, so the fill code in ChangeSkillIcon and OnDisable works only
		// after a pet has been set.
		cueBall = this._upButton.Find("Up1");
		cueBar = this._upButton.Find("Up2");

	}
	public override void OnTap() {
		if (petCurrent == null ||
			MonoBasicLevel.levelManager == null ||
			MonoBasicLevel.levelManager.currentPlayer == null ||
			MonoBasicLevel.levelManager.arnn() == null ||
			MonoBasicLevel.levelManager.currentPlayer.doSwitchTeamLeader())
		{
			return;
		}
		if (petCurrent != null)
			petCurrent.TriggerSkill();
	}

	public override void OnPress() {
		// The press is reported to the HUD only when the skill is unlocked, the button is enabled
		// and the skill is usable.
		bool bUnlocked = petCurrent != null && petCurrent.IsUIButtonUnlocked();
		if (bUnlocked)
		{
			if (this.IsEnabled() &&
				petCurrent.canUsePetSkill()) {
				MonoBasicLevel.levelManager.levelHud.AddNotAttackableTouchTimes(0);
			}
		}
	}

    private void ChangeSkillIcon()
    {
        // Nothing happens until at least one pet has been set.
        if(spritePlayer == null && spriteCompanion == null)
        {
            return;
        }
        if(MonoBasicLevel.levelManager.currentPlayer.isMainPlayer)
        {
            petCurrent = petPlayer;
            if(spritePlayer != null)
            {
				iconImgPlayerRender.sprite = spritePlayer;
            }
        }
        else
        {
            petCurrent = petCompanion;
            if(spriteCompanion != null)
            {
				iconImgPlayerRender.sprite = spriteCompanion;
            }
        }
        // If the current side has no pet, an enabled button is disabled and the update stops
        // there.
        if(petCurrent == null)
        {
            if(IsEnabled())
            {
                this.OnDisable();
                return;
            }
        }
		if (petCurrent != null && !IsEnabled())
        {
            this.OnEnable();
        }
        if (IsEnabled())
        {
            //isFlash
            if (petCurrent.canUsePetSkill())
            {
                if (iFlushAni == 0)
                {
                    iFlushAni++;
                    myAnimator.SetTrigger("DoFlash");
					iconImgPlayerRender.color = new Color(1, 1, 1, 1);
                }
            }
            else
            {
                iFlushAni = 0;
                // Dims the icon once, from full alpha down to 0.6.
                if (iconImgPlayerRender.color.a > 0.95f)
                {
					iconImgPlayerRender.color = new Color(0.6f, 0.6f, 0.6f, 0.6f);
                }
            }

			float fratio = petCurrent.getSkilledTimeRatio();
        //逻辑层缩短CD
            if (fFillAmountLimitTimer > 0)
            {
                fFillAmountLimitTimer -= Time.deltaTime;
                return;
            } 
            float fdelta = Mathf.Abs(fFillAmount - fratio);
            // Skips changes under 0.01 before the cooldown completes, and skips when both the
            // stored and new ratios are full. For example, a stored 0.50 and a new 0.505 are
            // skipped, while 0.5 to 1 is written.
            if (fratio < 1 && fdelta < 1e-2 ||
                fFillAmount * fratio >= 1)
            {
                return;      
            }
            else
            {
                fFillAmount = fratio;
                fFillAmountLimitTimer = 0.05f;
                // The two fills are complementary: a ratio of 0.3 writes 0.7 to Up1 and 0.3 to
                // Up2.
                cueBall.renderer.material.SetFloat("_FillAmount", 1 - fratio);
                cueBar.renderer.material.SetFloat("_FillAmount", fratio);
            }
        }
    }
	public override void UpdateButton() {
		ChangeSkillIcon();
        base.UpdateButton();
	}

    public void ChangeToDefualt()
    {
        Object.Destroy(petButton);
    }

    public Transform GetBtnTransform()
    {
        return petButton.transform;
	}
	//无法接受点击的特效

    protected override void onTouchBeganOnUnableToReceive()
    {
		// Shows the pressed face only when the skill is unlocked, the button is enabled and the
		// skill is usable.
		bool bUnlocked = petCurrent != null && petCurrent.IsUIButtonUnlocked();
		if (bUnlocked)
		{
			if (this.IsEnabled() &&
				petCurrent.canUsePetSkill())
			{
				_downButton.localScale = _downBaseScale;
				_upButton.localScale = Vector3.zero;
			}
		}
    }
    //无法接受点击的特效

    protected override void onTouchReleasedOnUnableToReceive()
    {
		// On release, if any of those conditions fails, the up face is set to _downBaseScale and
		// the down face is hidden.
		bool bUnlocked = petCurrent != null && petCurrent.IsUIButtonUnlocked();
		if (!bUnlocked || !this.IsEnabled() ||
			!petCurrent.canUsePetSkill())
		{ 
			_upButton.localScale = _downBaseScale;
			_downButton.localScale = Vector3.zero;
		}
    }
    public override void OnEnable()
    {
        base.OnEnable();
		petButton.SetActive(true);
    }

    /// <summary>
    /// Besides hiding the object, it dims a fully lit icon and resets the fill to empty, so a
    /// re-enabled button starts its fill from zero.
    /// </summary>
    public override void OnDisable()
    {
        base.OnDisable();
		petButton.SetActive(false);

		//reset 
		if (iconImgPlayerRender.color.a > 0.95f)
		{
			iconImgPlayerRender.color = new Color(0.6f, 0.6f, 0.6f, 0.6f);
		}
		if (cueBall != null && cueBar != null)
		{
			fFillAmount = 0;
			cueBall.renderer.material.SetFloat("_FillAmount", 1 - fFillAmount);
			cueBar.renderer.material.SetFloat("_FillAmount", fFillAmount);
		}
    }

}}
