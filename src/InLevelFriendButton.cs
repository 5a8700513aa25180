/*
 * Builds an in-level friend head button from a prefab, cuts its icon out of a shared icon sheet,
 * and switches the team leader when it is used. A counter, iCountToTeamCaps, starts at 1.
 * onSwitchClick, reached from OnTap when input is not blocked, lowers it; at zero or below the
 * button is disabled and the icon is greyed. onFriendClick raises it, re-enables the button and
 * restores the normal icon shader. Materials for the extra icon sheets are kept in
 * FriendFrame.dicFriendMats, which every instance shares.
 */
using QuavaVan;
using UnityEngine;

namespace QuavaVan {
public class InLevelFriendButton : SimpleRectButtonBase {
    const int IN_LEVEL_FRIEND_HEAD_WIDTH = 128;
    const int IN_LEVEL_FRIEND_HEAD_HEIGHT = 128;
    const int IN_LEVEL_FRIEND_HEAD_ARGUMENT = 1;

    private GameObject goFriendButton;
    private Transform iconTransform;
    private int iCountToTeamCaps;
    private bool animation_moving;

	public InLevelFriendButton(int teamIndex, int memberIndex) {
		GameObject goFriendButtonRes = AssetBundleManager.s_Ins.LoadMenuRes("InLevelUI_V3/FriendInLevelButton") as GameObject;
		this.goFriendButton = Object.Instantiate(goFriendButtonRes) as GameObject;
		goFriendButton.name = "FriendInLevelButton";
		this.Init(goFriendButton.transform.Find("Frame"), goFriendButton.transform.Find("Frame"), IN_LEVEL_FRIEND_HEAD_WIDTH, IN_LEVEL_FRIEND_HEAD_HEIGHT);

		// Turns team and member into a one-based icon index; with a sheet of C columns, team 2
		// member 3 gives C + 3.
		int icon_id = (teamIndex - 1) * CostumeGeneralLogicV2.RoleIconSheet_Column + memberIndex;
		UpdateIconTexture(icon_id);
		// Places the button near the top-left corner, 45 units in from the left edge and 150 down
		// from the top, in screen-centred coordinates.
		goFriendButton.transform.position = new Vector3(-GlobalVars.m_fScreenWidth / 2 + 45, GlobalVars.m_fScreenHeight / 2 - 150, 0);

		UpdateButton();
		// Set after the icon and base setup, so one onSwitchClick brings the counter to 0 and
		// disables the button.
		iCountToTeamCaps = IN_LEVEL_FRIEND_HEAD_ARGUMENT;
	}

	//缓存材质球，防止随意拖动卡死
	private void UpdateIconTexture(int icon_id)
	{
		// Picks the sheet from the index: ids 1..C give 0, which keeps the prefab's material, and
		// ids C+1..2C give sheet 1.
		int mNum = (icon_id-1) / CostumeGeneralLogicV2.RoleIconSheet_Column;
		if (mNum > 0)
		{
			// Each sheet is loaded at most once, and the cached material is then shared by every
			// friend button that uses that sheet.
			if (!FriendFrame.dicFriendMats.ContainsKey(mNum))
			{
				FriendFrame.dicFriendMats.Add(mNum,AssetBundleManager.s_Ins.LoadMenuRes("MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons"+mNum) as Material);	
			}
			this.goFriendButton.transform.Find("Icon").renderer.material = FriendFrame.dicFriendMats[mNum];
			// Rebases the index into the chosen sheet, so C + 3 becomes 3.
			icon_id = icon_id-(mNum)*CostumeGeneralLogicV2.RoleIconSheet_Column;
		}
		// The UVs are computed from the size of whichever texture the icon now carries, either the
		// prefab's or the extra sheet's.
		int width = this.goFriendButton.transform.Find("Icon").renderer.material.mainTexture.width;
		int height = this.goFriendButton.transform.Find("Icon").renderer.material.mainTexture.height;
		this.goFriendButton.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = FriendGeneralLogicDataV2.CalcUvByIDMat(icon_id, width, height);
		// Both onFriendClick and onSwitchClick swap shaders through this transform, so the
		// constructor must run this method before either is called.
		iconTransform = this.goFriendButton.transform.Find("Icon");//进行缓存
	}

	/// <summary>
	/// Ignored while input is not executable or is blocked. Otherwise it stores tmp on the input
	/// manager, then cancels a leader switch already under way or prepares and performs a new one.
	/// </summary>
	public void onFriendClick(float tmp)
	{
			if(!MonoBasicLevel.levelManager.inputManager.executable || MonoBasicLevel.levelManager.inputManager.blockInput) {
				return;
			}
	        MonoBasicLevel.levelManager.inputManager.switchToTeamAppointByFriendButton = tmp;
	        MonoBasicLevel.levelManager.GetAudioManager().setBlinkCue(1);
		    if(MonoBasicLevel.levelManager.currentPlayer.doSwitchTeamLeader())
		    {
			    MonoBasicLevel.levelManager.currentPlayer.CancelSwitchTeamLeader();
		    }
		    else
		    {
				MonoBasicLevel.levelManager.currentPlayer.PrepareSwitchTeamLeader();
			    MonoBasicLevel.levelManager.currentPlayer.SwitchTeamLeader();
		    }
		    // Undoes a grey-out from onSwitchClick by raising the counter, re-enabling the button
		    // and putting back the plain UI shader.
		    iCountToTeamCaps++;
		    OnEnable();
			this.iconTransform.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
	}

	/// <summary>
	/// Does nothing while a leader switch is under way or the level objects are missing. When input
	/// is blocked it switches the leader directly and leaves the counter unchanged; otherwise it
	/// goes through onSwitchClick.
	/// </summary>
	public override void OnTap() {
        if(MonoBasicLevel.levelManager == null || MonoBasicLevel.levelManager.currentPlayer == null || MonoBasicLevel.levelManager.inputManager == null || !MonoBasicLevel.levelManager.inputManager.executable || MonoBasicLevel.levelManager.currentPlayer.doSwitchTeamLeader()) 
        {
            return;
        }
        MonoBasicLevel.levelManager.inputManager.switchToTeamAppointByFriendButton = 0f;
        if(MonoBasicLevel.levelManager.inputManager.blockInput)
        {
            MonoBasicLevel.levelManager.GetAudioManager().setBlinkCue(1);
            if(MonoBasicLevel.levelManager.currentPlayer.doSwitchTeamLeader()) {
                MonoBasicLevel.levelManager.currentPlayer.CancelSwitchTeamLeader();
            } else {
                MonoBasicLevel.levelManager.currentPlayer.PrepareSwitchTeamLeader();
				MonoBasicLevel.levelManager.currentPlayer.SwitchTeamLeader();
            }
        }
        else
        {
            onSwitchClick();
        }
	}

	/// <summary>
	/// Reports the press to the HUD only when one exists.
	/// </summary>
	public override void OnPress() {
		if(MonoBasicLevel.levelManager.levelHud != null) {
			MonoBasicLevel.levelManager.levelHud.AddNotAttackableTouchTimes(0);
		}
	}

    public override void UpdateButton()
    {
        base.UpdateButton();
    }

    /// <summary>
    /// Destroys the instantiated button object; GetBtnTransform reads that object, so the instance
    /// is not meant to be used afterwards.
    /// </summary>
    public void ChangeToDefualt()
    {
        Object.Destroy(goFriendButton);
    }

    public Transform GetBtnTransform()
    {
        return goFriendButton.transform;
    }
    //无法接受点击的特效
    protected override void onTouchBeganOnUnableToReceive()
    {

    }

    //无法接受点击的特效
    protected override void onTouchReleasedOnUnableToReceive()
    {

    }

    /// <summary>
    /// Counts one use down; once the counter reaches zero or below, the button is disabled and its
    /// icon gets the grey-effect shader.
    /// </summary>
    public void onSwitchClick()
    {
        iCountToTeamCaps--;

		if (iCountToTeamCaps <= 0)
		{
            OnDisable();
			this.iconTransform.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Grey Effect");
		}
		
    }


}}
