/*
 * Builds and refreshes the map of level buttons for the current world, and polls request slots and
 * dialogs from a set of per-frame listener methods. InitCarnivalLevel and RefreshLevelMap both
 * pass the level list from MapGeneralLogicV2.aqkv() through FilterOverlappingLevels, then hand it
 * to RebuildLevelButtons together with a click callback chosen by the current map mode.
 * RebuildLevelButtons keeps existing buttons in amdh and amdi where it can and releases the rest,
 * parenting new ones under amee's arvq() transform, so amee and the amef flag must be set before
 * it runs. The listener methods either return whether their step is still busy or call
 * DoNextFunction once their condition has cleared.
 */
namespace QuavaVan {
  public partial class MonoMapPageManager : UnityEngine.MonoBehaviour {
    // Methods
    public void InitCarnivalLevel() {
      this.RefreshWorldNameLabel();
      // The displayed index is counted from 650, so a zqw() value of 652 shows as 3. The label is
      // shown only when GetTotalStages() returns more than 1.
      int num = MapGeneralLogicV2.zqw() - 650 + 1;
      int num2 = CarnivalGeneralLogic.GetTotalStages();
      if (num2 > 1) {
        (this.amdp.GetComponent("TextMesh") as UnityEngine.TextMesh).text = num + " / " + num2;
      }
      // amee is replaced on each call. Every button built by RebuildLevelButtons is parented to
      // amee.arvq(), so this must run before that call.
      this.amee = new BaseFigure(MapGeneralLogicDataV2.wyr[MapGeneralLogicV2.zqw()], 0x470, 0x280);
      (this.amee.arvq().gameObject).name = "MapView";
      this.amee.arvq().position = new UnityEngine.Vector3(0f, -80f, 200f);
      System.Collections.Generic.List<LevelMetaDataV2> levels = this.FilterOverlappingLevels(MapGeneralLogicV2.aqkv());
      // amef becomes true as soon as one non-null level returns false from aqhd(0). With an empty
      // list, or with every level returning true, it stays false, the title branch below is taken
      // and RebuildLevelButtons creates no buttons.
      this.amef = false;
      for (int i = 0; i < levels.Count; i++) {
        if (levels[i] != null && !levels[i].aqhd(0)) {
          this.amef = true;
          break;
        }
      }
      // The old status button object is destroyed and its wrapper reference dropped before a new
      // one is instantiated, so repeated calls leave only one. amdw and amdx are cleared too but
      // are not recreated here.
      if (this.amdu) {
        this.amdv = null;
        UnityEngine.Object.Destroy(this.amdu);
      }
      if (this.amdw) {
        this.amdx = null;
        UnityEngine.Object.Destroy(this.amdw);
      }
      this.amdu = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/InsideWorldStatusButton")) as UnityEngine.GameObject);
      // The two values passed to aopq and aopr are offsets from half the screen size. For a 960 by
      // 640 screen they come out as 420 and -270.
      this.amdu.transform.aopq((float)((GlobalVars.GetScreenWidth() / 2) - 60));
      this.amdu.transform.aopr((float)(-GlobalVars.GetScreenHeight() / 2) + 50f);
      // The 100 by 100 button only sends a reward-info request for the carnival activity when
      // clicked. Nothing on screen changes here until a reply is handled elsewhere.
      this.amdv = new GeneralFunctionButtonBase(this.amdu.transform, new System.Action(this.OnCarnivalStatusButtonClick), 100, 100);
      this.RebuildLevelButtons(levels, new LevelButtonV2.OnLevel(this.ChangeToCarnivalLevelDetail));
      // With any selectable level, GeneralFG and both stage texts are scaled to zero and the basic
      // buttons get the 150 value. Without one, GeneralFG is restored from CommonMenuUIData.jkp
      // and the title shows the wys entry for zqw().
      if (this.amef) {
        UnityEngine.GameObject.Find("GeneralFG").transform.localScale = UnityEngine.Vector3.zero;
        this.transform.Find("StageTitleText").localScale = UnityEngine.Vector3.zero;
        this.transform.Find("StageActiveDespText").localScale = UnityEngine.Vector3.zero;
        this.MoveBasicButtonBack();
        this.transform.Find("StageTitleText").localScale = UnityEngine.Vector3.zero;
        this.transform.Find("StageActiveDespText").localScale = UnityEngine.Vector3.zero;
      } else {
        UnityEngine.GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.jkp;
        this.MoveBasicButtonAhead();
        this.transform.Find("StageTitleText").localScale = UnityEngine.Vector3.one * 10f;
        CommonMenuUIData.jkq(this.transform.Find("StageTitleText"), MapGeneralLogicDataV2.wys[MapGeneralLogicV2.zqw()], CommonMenuUIData.jjr, true, new System.Object[0]);
        this.transform.Find("StageActiveDespText").localScale = UnityEngine.Vector3.zero;
      }
      // amem is created only once and then kept across calls, while amen is reset on every call.
      if (this.amem == null) {
        this.amem = new Porter();
      }
      this.amen = false;
    }
    /// <summary>
    /// Only sends the request; its reply is not handled in this method.
    /// </summary>
    private void OnCarnivalStatusButtonClick() {
      MonoNetworkManagerV2.GetInstance().SendPack(new GetActivityAvailableRewardInfoWritePacket(ActivityType.CarnivalActivity));
    }
    /// <summary>
    /// The label text is indexed by GetCurMapID(), whereas InitCarnivalLevel indexes its other
    /// tables by zqw().
    /// </summary>
    private void RefreshWorldNameLabel() {
      CommonMenuUIData.jkq(this.amga.Find("Label"), MapGeneralLogicDataV2.wyt[MapGeneralLogicV2.GetCurMapID()], CommonMenuUIData.jjs, true, new System.Object[0]);
    }
    /// <summary>
    /// Passes 99.5 to aops for each of the eleven objects that is not null; amga is a Transform and
    /// is used directly. MoveBasicButtonBack works on the same eleven objects with 150, so an
    /// object added to one method needs adding to the other to keep the pair symmetric.
    /// </summary>
    public void MoveBasicButtonAhead() {
      if (this.amdl != null) {
        this.amdl.transform.aops(99.5f);
      }
      if (this.amdm != null) {
        this.amdm.transform.aops(99.5f);
      }
      if (this.amdp != null) {
        this.amdp.transform.aops(99.5f);
      }
      if (this.amea != null) {
        this.amea.transform.aops(99.5f);
      }
      if (this.amdr != null) {
        this.amdr.transform.aops(99.5f);
      }
      if (this.amdt != null) {
        this.amdt.transform.aops(99.5f);
      }
      if (this.ameb != null) {
        this.ameb.transform.aops(99.5f);
      }
      if (this.amfm != null) {
        this.amfm.transform.aops(99.5f);
      }
      if (this.amga != null) {
        this.amga.aops(99.5f);
      }
      if (this.amdu != null) {
        this.amdu.transform.aops(99.5f);
      }
      if (this.amdw != null) {
        this.amdw.transform.aops(99.5f);
      }
    }
    public void MoveBasicButtonBack() {
      if (this.amdl != null) {
        this.amdl.transform.aops(150f);
      }
      if (this.amdm != null) {
        this.amdm.transform.aops(150f);
      }
      if (this.amdp != null) {
        this.amdp.transform.aops(150f);
      }
      if (this.amea != null) {
        this.amea.transform.aops(150f);
      }
      if (this.amdr != null) {
        this.amdr.transform.aops(150f);
      }
      if (this.amdt != null) {
        this.amdt.transform.aops(150f);
      }
      if (this.ameb != null) {
        this.ameb.transform.aops(150f);
      }
      if (this.amfm != null) {
        this.amfm.transform.aops(150f);
      }
      if (this.amga != null) {
        this.amga.aops(150f);
      }
      if (this.amdu != null) {
        this.amdu.transform.aops(150f);
      }
      if (this.amdw != null) {
        this.amdw.transform.aops(150f);
      }
    }
    /// <summary>
    /// Keeps one level per map spot, running in quadratic time over the input. Each incoming level
    /// is compared with the levels kept so far, and the first one closer than 10 units counts as a
    /// collision. An empty input gives an empty list. Levels where aqhl() is true are always
    /// appended, even when they collide.
    /// </summary>
    private System.Collections.Generic.List<LevelMetaDataV2> FilterOverlappingLevels(System.Collections.Generic.List<LevelMetaDataV2> a) {
      System.Collections.Generic.List<LevelMetaDataV2> result = new System.Collections.Generic.List<LevelMetaDataV2>();
      for (int i = 0; i < a.Count; i++) {
        int num3 = 0;
        // The loop ends with num3 equal to result.Count when nothing is near. For example,
        // positions (0,0) and (6,8) are exactly 10 apart, which is not below 10, so both levels
        // are kept.
        while (num3 < result.Count) {
          if (UnityEngine.Vector2.Distance(a[i].GetPosition(), result[num3].GetPosition()) < 10f) {
            break;
          }
          num3++;
        }
        if ((num3 < result.Count) && !a[i].aqhl()) {
          // A colliding level only replaces the kept one when it has aqhf(0) or aqhg(0) set, and
          // either the kept one has neither flag or a lower GetIconId() value. Otherwise the later
          // level is dropped. For example, if the kept level has GetIconId() 3 and the newcomer has 5
          // with aqhg(0) set, the newcomer takes the slot.
          if (a[i].aqhf(0) || a[i].aqhg(0)) {
            bool flag = !result[num3].aqhf(0) && !result[num3].aqhg(0);
            // When both levels are flagged and their GetIconId() values are equal, flag and flag2
            // are both false, so the level already kept stays in place.
            bool flag2 = result[num3].GetIconId() < a[i].GetIconId();
            if (flag || flag2) {
              result[num3] = a[i];
            }
          }
        } else {
          result.Add(a[i]);
        }
      }
      return result;
    }
    /// <summary>
    /// Does nothing until amfl is set. Each button whose metadata returns false from both aqhd(0)
    /// and aqhi(0) gets a Mask child, placed 20 units up at 1.75 scale. The Find("Mask") check
    /// keeps repeated calls from stacking masks.
    /// </summary>
    public void RefreshFGWithHoles() {
      if (this.amfl == null) {
        return;
      }
      if (this.amdh != null) {
        System.Collections.Generic.List<LevelButtonV2>.Enumerator enumerator = this.amdh.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            LevelButtonV2 current = enumerator.Current;
            LevelMetaDataV2 meta = current.GetMetaData();
            if (meta != null) {
              if (!meta.aqhd(0) && !meta.aqhi(0)) {
                if (current.alpq().Find("Mask") == null) {
                  UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/InsideWorld/Masking/Mask")) as UnityEngine.GameObject;
                  gameObject.name = "Mask";
                  gameObject.transform.parent = current.alpq();
                  gameObject.transform.localPosition = UnityEngine.Vector3.zero + new UnityEngine.Vector3(0f, 20f, 0f);
                  gameObject.transform.localScale = UnityEngine.Vector3.one * 1.75f;
                }
              }
            }
          }
        } finally {
          enumerator.Dispose();
        }
      }
    }
    /// <summary>
    /// Only the first mode check that returns true is used, and it picks the detail callback given
    /// to new buttons. If none is true, the existing buttons are left untouched.
    /// </summary>
    public void RefreshLevelMap() {
      System.Collections.Generic.List<LevelMetaDataV2> list = this.FilterOverlappingLevels(MapGeneralLogicV2.aqkv());
      if (MapGeneralLogicV2.aqky()) {
        this.RebuildLevelButtons(list, new LevelButtonV2.OnLevel(this.ChangeToNormalLevelDetail));
      } else if (MapGeneralLogicV2.aqlb()) {
        this.RebuildLevelButtons(list, new LevelButtonV2.OnLevel(this.ChangeToSpecialLevelDetail));
      } else if (MapGeneralLogicV2.aqln()) {
        this.RebuildLevelButtons(list, new LevelButtonV2.OnLevel(this.ChangeToInsideLevelDetail));
        // Masks are added after the rebuild so that newly created buttons get them. When zqv() is
        // 0xcd, RebuildLevelButtons builds only the infinite button, and this step is skipped.
        if (this.amef && MapGeneralLogicV2.zqv() != 0xcd) {
          this.RefreshFGWithHoles();
        }
      } else if (MapGeneralLogicV2.aqld()) {
        this.RebuildLevelButtons(list, new LevelButtonV2.OnLevel(this.ChangeToRunRunRunLevelDetail));
      } else if (MapGeneralLogicV2.aqlh()) {
        this.RebuildLevelButtons(list, new LevelButtonV2.OnLevel(this.ChangeToFactionBattleLevelDetail));
      } else if (MapGeneralLogicV2.aqlg()) {
        this.RebuildLevelButtons(list, new LevelButtonV2.OnLevel(this.ChangeToHauntedHouseLevelDetail));
      } else if (MapGeneralLogicV2.aqlj()) {
        this.RebuildLevelButtons(list, new LevelButtonV2.OnLevel(this.ChangeToDeepSeaLevelDetail));
      } else if (MapGeneralLogicV2.aqll()) {
        this.RebuildLevelButtons(list, new LevelButtonV2.OnLevel(this.ChangeToPurchaseLevelDetail));
      } else if (MapGeneralLogicV2.aqlr()) {
        this.RebuildLevelButtons(list, new LevelButtonV2.OnLevel(this.ChangeToCarnivalLevelDetail));
      }
    }
    /// <summary>
    /// Does nothing while amdg is 0, leaving amdh and amdi as they are. Otherwise it copies the old
    /// lists into list and list2 and starts both fields empty. Matched entries are moved from the
    /// copies into the new lists, and whatever is still in a copy at the end is released by the
    /// loops at the bottom.
    /// </summary>
    private void RebuildLevelButtons(System.Collections.Generic.List<LevelMetaDataV2> a, LevelButtonV2.OnLevel b) {
      if (this.amdg != 0) {
        int num;
        SpecialLevelButtonBase current;
        int num10;
        LevelMetaDataV2 data;
        bool flag;
        int num12;
        LevelButtonV2 item;
        // Copies are needed because matched buttons are removed from them with RemoveAt, so that
        // only unmatched buttons remain for release.
        System.Collections.Generic.List<LevelButtonV2> list = new System.Collections.Generic.List<LevelButtonV2>((this.amdh != null) ? this.amdh.ToArray() : new LevelButtonV2[0]);
        System.Collections.Generic.List<SpecialLevelButtonBase> list2 = new System.Collections.Generic.List<SpecialLevelButtonBase>((this.amdi != null) ? this.amdi.ToArray() : new SpecialLevelButtonBase[0]);
        this.amdh = new System.Collections.Generic.List<LevelButtonV2>();
        this.amdi = new System.Collections.Generic.List<SpecialLevelButtonBase>();
        // When amef is false, or in the aqlb mode with GetMainWorldMapID() equal to 0x6c, no buttons are
        // created. All old buttons then fall through to disposal and the map is left empty.
        if (this.amef && (!MapGeneralLogicV2.aqlb() || (MapGeneralLogicV2.GetMainWorldMapID() != 0x6c))) {
          // In this case the level list a is ignored and two new PvP buttons are built from
          // entries 0 and 1 of wzt and wzs, with ids 1 and 2. No old button is reused, so every
          // old button of both kinds is released.
          if (MapGeneralLogicV2.aqlb() && (MapGeneralLogicV2.GetMainWorldMapID() == 0x6a)) {
            PvPLevelButton button = new PvPLevelButton(MapGeneralLogicDataV2.wzt[0], MapGeneralLogicDataV2.wzs[0], this.amee.arvq(), new OnClickPVPLevelButton(this.PvPLevelButtonCallBack), 1);
            this.amdi.Add(button);
            button = new PvPLevelButton(MapGeneralLogicDataV2.wzt[1], MapGeneralLogicDataV2.wzs[1], this.amee.arvq(), new OnClickPVPLevelButton(this.PvPLevelButtonCallBack), 2);
            this.amdi.Add(button);
          } else if (MapGeneralLogicV2.aqln() && (MapGeneralLogicV2.zqv() == 0xcd)) {
            bool flag3 = false;
            for (num = 0; num < list2.Count; num++) {
              current = list2[num];
              if ((current != null) && (current is InsideWorldInfiniteLevelButton)) {
                flag3 = true;
                this.amdi.Add(current);
                list2.RemoveAt(num);
                break;
              }
            }
            if (!flag3) {
              this.amdi.Add(new InsideWorldInfiniteLevelButton(this.amee.arvq(), new OnClickInsideWorldInfiniteLevelButton(this.ChangeToInsideLevelDetail)));
            }
          } else if (MapGeneralLogicV2.aqll()) {
            // At most one button is built, always new, from PurchasedLevelMeta and only when all
            // three purchase conditions hold. The list a is ignored, and all old level buttons are
            // released.
            if ((LevelPurchaseGeneralLogic.PurchasedLevelMeta != null) && (LevelPurchaseGeneralLogic.HasActivePurchasedLevel && !LevelPurchaseGeneralLogic.NeedContactServerWhenEnteringStage)) {
              this.amdh.Add(new LevelButtonV2(b, LevelPurchaseGeneralLogic.PurchasedLevelMeta, this.amee.arvq()));
            }
          } else {
            // Buttons are matched by zhh(), and each old button is taken at most once. For
            // example, with old buttons for 5 and 7 and a new list of 5 and 9, the 5 button is
            // kept, a 9 button is created and the 7 button is released. If a holds 5 twice, the
            // second gets a new button.
            for (num10 = 0; num10 < a.Count; num10++) {
              data = a[num10];
              if (data != null) {
                flag = false;
                num12 = 0;
                while (num12 < list.Count) {
                  item = list[num12];
                  if ((item != null) && (data.zhh() == item.GetMetaData().zhh())) {
                    flag = true;
                    this.amdh.Add(item);
                    list.RemoveAt(num12);
                    break;
                  }
                  num12++;
                }
                if (!flag) {
                  System.Collections.Generic.List<LevelButtonV2> list4 = this.amdh;
                  // Reused buttons keep their original class and callback; only newly created
                  // buttons receive b. In aqlb mode with GetMainWorldMapID() equal to 0x69, new buttons are
                  // InfiniteLevelButton.
                  LevelButtonV2 newButton = (MapGeneralLogicV2.aqlb() && (MapGeneralLogicV2.GetMainWorldMapID() == 0x69)) ? new InfiniteLevelButton(b, data, this.amee.arvq()) : new LevelButtonV2(b, data, this.amee.arvq());
                  list4.Add(newButton);
                }
              }
            }
          }
        }
        // Leftover old buttons are released only after the new lists are complete, so a button
        // that was reused is never released.
        for (int i = 0; i < list.Count; i++) {
          if (list[i] != null) {
            list[i].__n7fac881506fcb40e1779538a();
          }
        }
        for (int j = 0; j < list2.Count; j++) {
          if (list2[j] != null) {
            list2[j].__n7cb7c4547cf2653590d7a9ac();
          }
        }
      }
    }
    /// <summary>
    /// Returns false straight away while a StoryDialog exists, so Escape is ignored then. Otherwise
    /// an Escape release after the tutorial calls the account manager, and the result reports
    /// whether a QuitConfirmDialog exists.
    /// </summary>
    private bool UpdateQuitListener() {
      if (UnityEngine.GameObject.FindWithTag("StoryDialog") != null) {
        return false;
      }
      if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape) && TutorialGeneralLogic.TutorFinished()) {
        TheBaseAccountManager.la().__n9652595f37edd08c51dfa265();
      }
      return (UnityEngine.GameObject.FindWithTag("QuitConfirmDialog") != null);
    }
    /// <summary>
    /// When the level-start request has finished, the slot is reset first so the cost animation
    /// starts only once. EnterLevelScene is passed as its completion callback, and aqin() chooses
    /// the saved-cost animation over the normal one. The method returns true while either animation
    /// plays, or while the request is still in flight and some request is waiting.
    /// </summary>
    private bool UpdateStaminaCostListener() {
      if (RequestStatusManager.IsFinished(RequestStatusManager.LEVEL_START_REQUEST_ID)) {
        RequestStatusManager.ResetRequest(RequestStatusManager.LEVEL_START_REQUEST_ID);
        if (UnityEngine.GameObject.FindWithTag("PlayerProps")) {
          int num = LevelGeneralLogicV2.zou();
          if (LevelGeneralLogicV2.aqin()) {
            UnityEngine.GameObject.FindWithTag("PlayerProps").GetComponent<MonoPlayerProps>().PlayStaminaSavedCost(num, new System.Action(this.EnterLevelScene));
          } else {
            UnityEngine.GameObject.FindWithTag("PlayerProps").GetComponent<MonoPlayerProps>().PlayStaminaCost(num, new System.Action(this.EnterLevelScene));
          }
          int num2 = LevelGeneralLogicV2.zov();
          // The soft-coin animation plays only for a positive zov() value and has no callback;
          // scene entry depends on the stamina animation alone.
          if (num2 > 0) {
            UnityEngine.GameObject.FindWithTag("PlayerProps").GetComponent<MonoPlayerProps>().PlaySoftCoinCost(num2);
          }
        }
      } else if (RequestStatusManager.CheckIfFailed(RequestStatusManager.LEVEL_START_REQUEST_ID)) {
        RequestStatusManager.ResetRequest(RequestStatusManager.LEVEL_START_REQUEST_ID);
      }
      MonoPlayerProps component = UnityEngine.GameObject.FindWithTag("PlayerProps").GetComponent<MonoPlayerProps>();
      return (((component.IsStaminaCostPlaying() || component.IsStaminaSavedCostPlaying()) || (RequestStatusManager.IsRequesting(RequestStatusManager.LEVEL_START_REQUEST_ID) && RequestStatusManager.IsAnyRequestWaiting())));
    }
    /// <summary>
    /// Stops the menu music, ends the weak guide and clears the two shared collections before
    /// leaving the map.
    /// </summary>
    private void EnterLevelScene() {
      MonoFriendBoxPageManager.ResetFightCurScrollerPos();
      if (UnityEngine.GameObject.FindWithTag("MainMenuTab")) {
        UnityEngine.GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().StopAudioBGM();
      }
      WeakGuideManager.EndWeakGuide();
      MapGeneralLogicV2.zqm.Clear();
      FriendFrame.akfh.Clear();
      // The int overload of Random.Range excludes its upper bound, so 0, 1 and 2 are equally
      // likely and pick one of the three one-shot sounds.
      int num = UnityEngine.Random.Range(0, 3);
      if (num == 0) {
        UnityEngine.GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot(0x11);
      } else if (num == 1) {
        UnityEngine.GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot(0x12);
      } else {
        UnityEngine.GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot(0x13);
      }
      // The target scene name is handed to SceneGeneralLogic.aagx before the loading menu scene is
      // loaded.
      SceneGeneralLogic.aagx("GameLevelScene");
      UnityEngine.Application.LoadLevel("LoadingMenuV2");
    }
    /// <summary>
    /// Opens the invite-code dialog when none exists and IsLeadByOfficalTutor() is true. It returns
    /// true while that dialog exists, so results are handled only after it closes.
    /// </summary>
    private bool UpdateInviteCodeListener() {
      if ((UnityEngine.GameObject.FindWithTag("InviteCodeInputDialog") == null) && TutorialGeneralLogic.IsLeadByOfficalTutor()) {
        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/InviteCodeInputDialog"));
      }
      if (UnityEngine.GameObject.FindWithTag("InviteCodeInputDialog") != null) {
        return true;
      }
      string str = PlayerGeneralLogicV2.aqoy() + ",";
      string title = LocalizationGeneralLogicData.wvb(INVITE_TITLE_TEXT_ID);
      string despText = "";
      string btnName = LocalizationGeneralLogicData.wvb(10006);
      // A success shows a dialog whose button calls JumpToNotificationCallBack. A failure shows
      // one with no callback, using the over-max text when the request parameter is 2 and the
      // wrong-code text otherwise. Both dialogs get the same title and warning layout.
      if (RequestStatusManager.IsFinished(RequestStatusManager.INVITE_REQUEST_ID)) {
        RequestStatusManager.ResetRequest(RequestStatusManager.INVITE_REQUEST_ID);
        despText = LocalizationGeneralLogicData.wvb(SUCCESS_INVITE_DESP_TEXT_ID);
        UnityEngine.GameObject target = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")) as UnityEngine.GameObject;
        target.name = "SuccessDialog";
        target.GetComponent<MonoGeneralSingleButtonDialog>().Init(str, title, despText, btnName, new System.Action(this.JumpToNotificationCallBack));
        target.transform.Find("TitleText").localPosition = new UnityEngine.Vector3(-190f, 80f, -0.01f);
        target.transform.Find("TitleText").localScale = UnityEngine.Vector3.one * 6f;
        (target.transform.Find("TitleText").GetComponent("TextMesh") as UnityEngine.TextMesh).anchor = UnityEngine.TextAnchor.MiddleLeft;
        target.transform.Find("WarningText").localScale = UnityEngine.Vector3.one * 5f;
      } else if (RequestStatusManager.CheckIfFailed(RequestStatusManager.INVITE_REQUEST_ID)) {
        RequestStatusManager.ResetRequest(RequestStatusManager.INVITE_REQUEST_ID);
        if (RequestStatusManager.GetRequestParam(RequestStatusManager.INVITE_REQUEST_ID) == 2) {
          despText = LocalizationGeneralLogicData.wvb(FAIL_INVITE_OVER_MAX_DESP_TEXT_ID);
        } else {
          despText = LocalizationGeneralLogicData.wvb(FAIL_INVITE_WRONG_CODE_DESP_TEXT_ID);
        }
        UnityEngine.GameObject obj3 = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")) as UnityEngine.GameObject;
        obj3.name = "FailDialog";
        obj3.GetComponent<MonoGeneralSingleButtonDialog>().Init(str, title, despText, btnName, null);
        obj3.transform.Find("TitleText").localPosition = new UnityEngine.Vector3(-190f, 80f, -0.01f);
        obj3.transform.Find("TitleText").localScale = UnityEngine.Vector3.one * 6f;
        (obj3.transform.Find("TitleText").GetComponent("TextMesh") as UnityEngine.TextMesh).anchor = UnityEngine.TextAnchor.MiddleLeft;
        obj3.transform.Find("WarningText").localScale = UnityEngine.Vector3.one * 5f;
      }
      // Returns true until the invite slot is back to ready.
      return !RequestStatusManager.IsReady(RequestStatusManager.INVITE_REQUEST_ID);
    }
    /// <summary>
    /// Switches to tab 3, removes the friend top buttons and opens the notification box if it is
    /// not already open.
    /// </summary>
    public void JumpToNotificationCallBack() {
      if (UnityEngine.GameObject.FindWithTag("MainMenuTab")) {
        UnityEngine.GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().ChangeActiveTab(3);
      }
      if (UnityEngine.GameObject.Find("FriendTopBtnManager") != null) {
        UnityEngine.GameObject.Find("FriendTopBtnManager").GetComponent<MonoFriendTopButtonManager>().Destroy();
      }
      if (UnityEngine.GameObject.Find("NotificationBoxPageManager") == null) {
        // The object is renamed so that the Find call on the next line can locate it.
        UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/NotificationBoxPageManager")).name = "NotificationBoxPageManager";
        UnityEngine.GameObject.Find("NotificationBoxPageManager").GetComponent<MonoNotificationBoxPageManager>().Init();
      }
    }
    private void UpdateLevelEndListener() {
      // Result handling runs only when aqjp() and isMickDraging() are both true. The request slot is
      // cleared before the level-end page is created, so the page is shown once per reply.
      if (LevelGeneralLogicV2.aqjp() && this.isMickDraging()) {
        if (RequestStatusManager.IsFinished(RequestStatusManager.LEVEL_END_REQUEST_ID)) {
          int levelId = LevelGeneralLogicV2.aqhr();
          int missCount = LevelGeneralLogicV2.GetCurrentDifficultyLevel();
          bool isCleared = LevelGeneralLogicV2.aqjl();
          this.amff = isCleared;
          int num4 = LevelGeneralLogicV2.znz();
          // amew is true only for a cleared level with GetCurrentDifficultyLevel() equal to 0
          // while AreAllLevelsCleared() also holds. All these values are read before the request
          // slot is reset.
          this.amew = ((isCleared && (missCount == 0)) && this.AreAllLevelsCleared()) ? true : false;
          RequestStatusManager.ResetRequest(RequestStatusManager.LEVEL_END_REQUEST_ID);
          // amfh is true only for level type 100 when aack() is larger than zow().
          this.amfh = ((LevelGeneralLogicV2.GetCurrentLevelType() == 100) && (PlayerGeneralLogicV2.aack() > LevelGeneralLogicV2.zow())) ? true : false;
          LevelGeneralLogicV2.aqix();
          LevelGeneralLogicV2.aqip();
          if (UnityEngine.GameObject.FindWithTag("LevelEndPageManager") == null) {
            UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/LevelEndPageManager")).name = "LevelEndPageManager";
            UnityEngine.GameObject.FindWithTag("LevelEndPageManager").GetComponent<MonoLevelEndPageManager>().Init(1);
            // The hard-coin text first shows aabe() minus num4; with aabe() at 120 and num4 at 20
            // it reads 100. Then, for the first button whose zhh() equals levelId, a HardCoinMark
            // is made at zero scale and its start and target positions, scales and the 1.75 value
            // are stored, and the button's own mark is hidden.
            if (num4 > 0) {
              int num5 = PlayerGeneralLogicV2.aabe() - num4;
              this.amer = UnityEngine.GameObject.Find("PlayerProps/HardCoinText").GetComponent("TextMesh") as UnityEngine.TextMesh;
              this.amer.text = string.Empty + num5;
              if (this.amdh != null) {
                System.Collections.Generic.List<LevelButtonV2>.Enumerator enumerator = this.amdh.GetEnumerator();
                try {
                  while (enumerator.MoveNext()) {
                    LevelButtonV2 current = enumerator.Current;
                    if ((current != null) && (current.GetMetaData() != null)) {
                      if (current.GetMetaData().zhh() == levelId) {
                        this.amep = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/HardCoinMark")) as UnityEngine.GameObject;
                        this.amep.transform.localScale = UnityEngine.Vector3.zero;
                        this.amet = UnityEngine.GameObject.Find("PlayerProps/HardCoinIcon").transform.position;
                        this.ames = new UnityEngine.Vector3(current.alpq().Find("HardCoinMark").position.x, current.alpq().Find("HardCoinMark").position.y, this.amet.z);
                        this.ameu = UnityEngine.Vector3.one * 0.7f;
                        this.amev = UnityEngine.GameObject.Find("PlayerProps/HardCoinIcon").transform.localScale;
                        this.ameo = 1.75f;
                        current.alpq().Find("HardCoinMark").localScale = UnityEngine.Vector3.zero;
                        break;
                      }
                    }
                  }
                } finally {
                  enumerator.Dispose();
                }
              }
            }
          }
        } else if (RequestStatusManager.CheckIfFailed(RequestStatusManager.LEVEL_END_REQUEST_ID)) {
          RequestStatusManager.ResetRequest(RequestStatusManager.LEVEL_END_REQUEST_ID);
          LevelGeneralLogicV2.aqix();
          LevelGeneralLogicV2.aqip();
        }
      }
      // This check runs even when the condition above is false, so DoNextFunction is called
      // whenever no level-end page exists and the slot is ready.
      if ((UnityEngine.GameObject.FindWithTag("LevelEndPageManager") == null) && RequestStatusManager.IsReady(RequestStatusManager.LEVEL_END_REQUEST_ID)) {
        this.DoNextFunction();
      }
    }
    /// <summary>
    /// Returns false when amdh is null or empty, or when neither aqky() nor aqln() holds. Otherwise
    /// every button except null entries and the one whose zhh() is 0x191 must return true from
    /// aqhg(0); the first one that does not ends the loop with false.
    /// </summary>
    private bool AreAllLevelsCleared() {
      if ((this.amdh != null) && ((this.amdh.Count != 0) && (MapGeneralLogicV2.aqky() || MapGeneralLogicV2.aqln()))) {
        LevelButtonV2 current;
        bool flag = true;
        System.Collections.Generic.List<LevelButtonV2>.Enumerator enumerator = this.amdh.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            current = enumerator.Current;
            if (current != null) {
              if (current.GetMetaData().zhh() == 0x191) {
                continue;
              }
              if (current.GetMetaData() != null) {
                if (!current.GetMetaData().aqhg(0)) {
                  flag = false;
                  break;
                }
              }
            }
          }
        } finally {
          enumerator.Dispose();
        }
        return flag;
      }
      return false;
    }
    /// <summary>
    /// Moves on only when the add-friend slot is ready, neither friend-detail object exists, and
    /// the single-button dialog found by tag, if any, is not named AddFriendRstDialog.
    /// </summary>
    private void UpdateFriendDetailListener() {
      if ((RequestStatusManager.IsReady(RequestStatusManager.ADD_FRIEND_REQUEST_ID) && !UnityEngine.GameObject.FindWithTag("ViewFriendDetailDialog")) && !UnityEngine.GameObject.FindWithTag("FriendDetailPageManager")) {
        if (!UnityEngine.GameObject.FindWithTag("GeneralSingleButtonDialog") || UnityEngine.GameObject.FindWithTag("GeneralSingleButtonDialog").name != "AddFriendRstDialog") {
          this.DoNextFunction();
        }
      }
    }
    /// <summary>
    /// PictureReady is cleared as soon as the dialog is created, so each ready flag gives exactly
    /// one dialog. DoNextFunction runs once no SharePhotoDialog is found by tag.
    /// </summary>
    public void UpdateSharePhoto() {
      if (FriendGeneralLogicDataV2.PictureReady) {
        UnityEngine.GameObject obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/SocialNetwork/SharePhotoDialog")) as UnityEngine.GameObject;
        obj2.name = "SharePhotoDialog";
        FriendGeneralLogicDataV2.PictureReady = false;
      }
      if (!UnityEngine.GameObject.FindWithTag("SharePhotoDialog")) {
        this.DoNextFunction();
      }
    }
    /// <summary>
    /// Counts amek down by frame time and returns true while it is positive. After it runs out,
    /// amel is invoked once if amej is set, then amej is cleared so the callback does not repeat.
    /// </summary>
    public bool UpdateInsideWorldChangeEffect() {
      if (this.amek > 0f) {
        this.amek -= UnityEngine.Time.deltaTime;
        return true;
      }
      if (this.amej > 0) {
        if (this.amel != null) {
          this.amel();
        }
        this.amej = 0;
      }
      return false;
    }
    /// <summary>
    /// On a finished 0x13 request, resets the slot and drops ameh, destroying that object only when
    /// a SelectWorldLineManager exists, then starts the effect and returns true. Otherwise it
    /// counts down _insideworldChangeUnTouchTime and returns true while that is still positive.
    /// </summary>
    public bool UpdateInsideWorldListener() {
      if (RequestStatusManager.IsFinished(0x13)) {
        RequestStatusManager.ResetRequest(0x13);
        if (this.ameh) {
          if (UnityEngine.GameObject.FindWithTag("SelectWorldLineManager")) {
            UnityEngine.Object.Destroy(this.ameh);
          }
          this.ameh = null;
        }
        this.PlayInsideWorldChangeEffect();
        return true;
      }
      if (this._insideworldChangeUnTouchTime > 0f) {
        this._insideworldChangeUnTouchTime -= UnityEngine.Time.deltaTime;
      }
      if (this._insideworldChangeUnTouchTime > 0f) {
        return true;
      }
      return false;
    }
    /// <summary>
    /// Removes any ink effect already present, then arms the timers. amek at 0.7 makes
    /// UpdateInsideWorldChangeEffect invoke amel after about 0.7 seconds, while
    /// _insideworldChangeUnTouchTime at 2 keeps UpdateInsideWorldListener returning true for about
    /// 2 seconds.
    /// </summary>
    public void PlayInsideWorldChangeEffect() {
      UnityEngine.GameObject a = UnityEngine.GameObject.FindWithTag("ChineseInk");
      if (a != null) {
        UnityEngine.Object.Destroy(a);
        this.amek = 0f;
        this._insideworldChangeUnTouchTime = 0f;
      }
      this.amek = 0.7f;
      this._insideworldChangeUnTouchTime = 2f;
      this.amej = 1;
      UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/ChineseInk") as UnityEngine.GameObject) as UnityEngine.GameObject;
      gameObject.transform.localPosition = UnityEngine.Vector3.zero;
      gameObject.transform.aops(100f);
      gameObject.name = "ChineseInk";
    }
  }
}
