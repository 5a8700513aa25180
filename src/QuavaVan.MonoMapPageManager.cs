/*
 * Drives a Unity map screen that builds, pages through and tears down several kinds of level map.
 * Each map kind keeps its current page in MapGeneralLogicV2 as an absolute id with its own offset
 * (300, 400, 500, 600, 650 or 700). Arrow callbacks turn the stored id into a 1-based page, step
 * it with wrap-around, store it back, rebuild the page through the matching Init*Level method and
 * queue moves for the old and new page roots on amem. Each Switch method runs ClearMapPage first,
 * which destroys or hides the page objects held in fields and resets the button lists. Other
 * helpers build the infinite-stage point panels, the PvP log box and the weekly event panel under
 * the page root that amee.arvq() returns.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
  public partial class MonoMapPageManager : MonoBehaviour
  {
    /// <summary>
    /// Runs only when amem is set and its arvx() returns false; otherwise a press does nothing.
    /// </summary>
    public void DeepSeaMapLeftArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        // The stored value is an absolute id offset by 600, so id 600 is page 1. The left arrow
        // wraps from page 1 to the last page returned by GetPageCount(): with 3 pages, page 1 goes to 3.
        int levelId = MapGeneralLogicV2.zqs() - 600 + 1;
        int num2 = levelId - 1;
        int num3 = this.GetPageCount();
        int num4 = (num2 >= 1) ? num2 : num3;
        // The page is read through zqs but written back through zqr, again offset by 600, so page
        // 2 is stored as 601.
        MapGeneralLogicV2.zqr((num4 + 600) - 1);
        // curPage is read before InitDeepSeaLevel runs, so it keeps the page that was showing,
        // while the arvq() calls after it return whatever root that call leaves in place.
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitDeepSeaLevel();
        // The new page is passed the old page's x minus 1136, and each page gets a target 1136
        // units right of where it stands, with 0.5 passed to AddPort; the last argument is 1 for
        // the outgoing page and 0 for the incoming one.
        this.amee.arvq().aopq(curPage.transform.position.x - 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position + new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position + new Vector3(1136f, 0f, 0f), 0);
        // The flasher kept in amfi is passed to mp and dropped; RefreshInfiniteRankInfo makes a
        // new one only when it creates the PointInfoPanel.
        if (this.amfi != null)
        {
          this.amfi.mp();
          this.amfi = null;
        }
      }
    }

    /// <summary>
    /// Mirrors the left arrow: the page steps forward and wraps past the last page to 1, so with 3
    /// pages the stored 602 (page 3) becomes 600 (page 1).
    /// </summary>
    public void DeepSeaMapRightArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int num = MapGeneralLogicV2.zqs() - 600 + 1;
        int num2 = num + 1;
        int num3 = this.GetPageCount();
        int num4 = (num2 > num3) ? 1 : num2;
        MapGeneralLogicV2.zqr((num4 + 600) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitDeepSeaLevel();
        // Here the new page is passed the old x plus 1136 and both targets lie 1136 units to the
        // left, the reverse of the left-arrow move.
        this.amee.arvq().aopq(curPage.transform.position.x + 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position - new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position - new Vector3(1136f, 0f, 0f), 0);
        if (this.amfi != null)
        {
          this.amfi.mp();
          this.amfi = null;
        }
      }
    }

    /// <summary>
    /// Clears the page first, then destroys this object; Unity carries out Object.Destroy at the
    /// end of the frame, so the remaining steps still run on this instance.
    /// </summary>
    public void Destroy()
    {
      this.ClearMapPage();
      UnityEngine.Object.Destroy(this.gameObject);
      if (this.ameb)
      {
        UnityEngine.Object.Destroy(this.ameb);
      }
      if (this.amfk != null)
      {
        this.amfk.altb();
      }
      if (this.amga != null)
      {
        UnityEngine.Object.Destroy(this.amga.gameObject);
        this.amga = null;
      }
    }

    /// <summary>
    /// Tears down the current map page so another map can be built. The if (field) checks on Unity
    /// objects use Unity's null test, which is also false for objects already destroyed. Most
    /// branches null the field after destroying it, so a second call skips them.
    /// </summary>
    private void ClearMapPage()
    {
      if (this.amdh != null)
      {
        foreach (LevelButtonV2 mapv2 in this.amdh)
        {
          if (mapv2 != null)
          {
            mapv2.__n7fac881506fcb40e1779538a();
          }
        }
      }
      // Each button gets its teardown call, then the list is replaced by a new empty one, so after
      // this method the lists are never null and the next page starts from empty.
      this.amdh = new List<LevelButtonV2>();
      if (this.amdi != null)
      {
        foreach (SpecialLevelButtonBase base2 in this.amdi)
        {
          if (base2 != null)
          {
            base2.__n7cb7c4547cf2653590d7a9ac();
          }
        }
      }
      this.amdi = new List<SpecialLevelButtonBase>();
      if (this.ameg != null)
      {
        this.ameg.Clear();
      }
      if (this.amee != null)
      {
        this.amee.DestroyFigure();
      }
      // Paired fields such as amdn with amdl and amdo with amdm are nulled in the same branch as
      // the object destroyed beside them, so no reference to that destroyed object stays behind.
      if (this.amdl)
      {
        this.amdn = null;
        UnityEngine.Object.Destroy(this.amdl);
        this.amdl = null;
      }
      if (this.amdm)
      {
        this.amdo = null;
        UnityEngine.Object.Destroy(this.amdm);
        this.amdm = null;
      }
      if (this.amdp)
      {
        UnityEngine.Object.Destroy(this.amdp);
        this.amdp = null;
      }
      if (this.amea)
      {
        this.amdz = null;
        UnityEngine.Object.Destroy(this.amea);
        this.amea = null;
      }
      if (this.amdr)
      {
        this.amdq = null;
        UnityEngine.Object.Destroy(this.amdr);
        this.amdr = null;
      }
      if (this.amdt)
      {
        this.amds = null;
        UnityEngine.Object.Destroy(this.amdt);
        this.amdt = null;
      }
      if (this.amga != null)
      {
        UnityEngine.Object.Destroy(this.amga.gameObject);
        this.amga = null;
      }
      if (this.amdu)
      {
        this.amdv = null;
        UnityEngine.Object.Destroy(this.amdu);
        this.amdu = null;
      }
      if (this.amdw)
      {
        this.amdx = null;
        UnityEngine.Object.Destroy(this.amdw);
        this.amdw = null;
      }
      if (this.amdy)
      {
        this.amdy.Destroy();
        this.amdy = null;
      }
      if (this.amfp != null)
      {
        this.amfp = null;
      }
      if (this.amfl != null)
      {
        this.amfl.transform.localScale = UnityEngine.Vector3.zero;
      }
      // amem has __HandleAllPortEntitys called before it is dropped; once it is null the arrow
      // callbacks do nothing.
      if (this.amem != null)
      {
        this.amem.__HandleAllPortEntitys();
        this.amem = null;
      }
      if (this.amep)
      {
        UnityEngine.Object.Destroy(this.amep);
        this.amep = null;
      }
      if (this.amfi != null)
      {
        this.amfi.mp();
        this.amfi = null;
      }
      if (this.ameh)
      {
        UnityEngine.Object.Destroy(this.ameh);
        this.ameh = null;
      }
      if (this.amei)
      {
        UnityEngine.Object.Destroy(this.amei);
        this.amei = null;
      }
      // These shared screen pieces are hidden rather than destroyed: GeneralFG and the two title
      // texts are scaled to zero, and aops(101f) is applied to GeneralFG. ShowBefallMask later
      // clones StageActiveDespText, so it has to remain.
      GameObject.Find("GeneralFG").transform.localScale = UnityEngine.Vector3.zero;
      GameObject.Find("GeneralFG").transform.aops(101f);
      this.transform.Find("StageTitleText").localScale = UnityEngine.Vector3.zero;
      this.transform.Find("StageActiveDespText").localScale = UnityEngine.Vector3.zero;
      this.amec = null;
      this.amed = null;
      if (this.amfm != null)
      {
        UnityEngine.Object.Destroy(this.amfm);
        this.amfm = null;
        this.amfn = null;
      }
      this.amfp = null;
      if (this.amfz != null)
      {
        UnityEngine.Object.Destroy(this.amfz);
        this.amfz = null;
      }
      if (this.amex != null)
      {
        this.amex.mp();
        this.amex = null;
      }
      if (this.amfk != null)
      {
        this.amfk.altb();
      }
      // The world boss page is torn down through its own Destroy method, and amgb is left as it
      // is.
      if (this.amgb != null)
      {
        this.amgb.GetComponent<MonoWorldBossPageManager>().Destroy();
      }
      if (this.amdk != null)
      {
        this.amdk.ahsd();
        this.amdk = null;
      }
      if (this.amdj != null)
      {
        UnityEngine.Object.Destroy(this.amdj);
      }
    }

    /// <summary>
    /// Faction battle pages use offset 500, read through zqu and written through zqt, with a page
    /// count of 1, so left from page 1 falls back to page 1.
    /// </summary>
    public void FactionBattleMapLeftArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int levelId = MapGeneralLogicV2.zqu() - 500 + 1;
        int num2 = levelId - 1;
        int num3 = 1;
        int num4 = (num2 >= 1) ? num2 : num3;
        MapGeneralLogicV2.zqt((num4 + 500) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitFactionBattleLevel();
        this.amee.arvq().aopq(curPage.transform.position.x - 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position + new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position + new Vector3(1136f, 0f, 0f), 0);
        if (this.amfi != null)
        {
          this.amfi.mp();
          this.amfi = null;
        }
      }
    }

    /// <summary>
    /// With a page count of 1 the right arrow also lands on page 1: from stored 500 the next page
    /// is 2, which is more than 1, so 500 is stored again.
    /// </summary>
    public void FactionBattleMapRightArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int num = MapGeneralLogicV2.zqu() - 500 + 1;
        int num2 = num + 1;
        int num3 = 1;
        int num4 = (num2 > num3) ? 1 : num2;
        MapGeneralLogicV2.zqt((num4 + 500) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitFactionBattleLevel();
        this.amee.arvq().aopq(curPage.transform.position.x + 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position - new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position - new Vector3(1136f, 0f, 0f), 0);
        if (this.amfi != null)
        {
          this.amfi.mp();
          this.amfi = null;
        }
      }
    }

    /// <summary>
    /// Shown only while aqpm() is below wyx; the mask is parented to the page root and offset -0.01
    /// on z from it.
    /// </summary>
    private void ShowBefallMask()
    {
      if (PlayerGeneralLogicV2.aqpm() < MapGeneralLogicDataV2.wyx)
      {
        GameObject go = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/Befall/BefallMask")) as GameObject;
        Transform maskTrans = go.transform;
        maskTrans.parent = this.amee.arvq();
        maskTrans.localPosition = new Vector3(0f, 0f, -0.01f);
        // Localized text 10416 is fetched with "#1" and wyx as arguments and shown on a clone of
        // StageActiveDespText under the mask. The clone's scale is set explicitly because
        // ClearMapPage may have scaled the original to zero.
        string desp = LocalizationGeneralLogicData.wve(10416, new object[] { "#1", MapGeneralLogicDataV2.wyx });
        GameObject despText = UnityEngine.Object.Instantiate(this.transform.Find("StageActiveDespText").gameObject) as GameObject;
        Transform despTextTransform = despText.transform;
        despTextTransform.parent = maskTrans;
        despTextTransform.localPosition = new Vector3(160f, 95f, -0.01f);
        despTextTransform.localScale = UnityEngine.Vector3.one * 6f;
        CommonMenuUIData.jkq(despTextTransform, desp, CommonMenuUIData.jjr, true);
      }
    }

    /// <summary>
    /// Haunted house pages use offset 400, read through zqr and written through zqq, over 2 pages,
    /// so left from page 1 goes to page 2 (stored 401).
    /// </summary>
    public void HauntedHouseMapLeftArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int levelId = MapGeneralLogicV2.zqr() - 400 + 1;
        int num2 = levelId - 1;
        int num3 = 2;
        int num4 = (num2 >= 1) ? num2 : num3;
        MapGeneralLogicV2.zqq((num4 + 400) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitHauntedHouseLevel();
        this.amee.arvq().aopq(curPage.transform.position.x - 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position + new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position + new Vector3(1136f, 0f, 0f), 0);
        if (this.amfi != null)
        {
          this.amfi.mp();
          this.amfi = null;
        }
      }
    }

    /// <summary>
    /// Right from page 2 gives 3, which is more than 2, so it wraps to page 1 and 400 is stored.
    /// </summary>
    public void HauntedHouseMapRightArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int num = MapGeneralLogicV2.zqr() - 400 + 1;
        int num2 = num + 1;
        int num3 = 2;
        int num4 = (num2 > num3) ? 1 : num2;
        MapGeneralLogicV2.zqq((num4 + 400) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitHauntedHouseLevel();
        this.amee.arvq().aopq(curPage.transform.position.x + 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position - new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position - new Vector3(1136f, 0f, 0f), 0);
        if (this.amfi != null)
        {
          this.amfi.mp();
          this.amfi = null;
        }
      }
    }

    /// <summary>
    /// Purchase level pages use offset 700, read through zqt and written through zqs, with one
    /// page, so the left arrow stays on page 1 (stored 700).
    /// </summary>
    public void PurchaseLevelMapLeftArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int levelId = MapGeneralLogicV2.zqt() - 700 + 1;
        int num2 = levelId - 1;
        int num3 = 1;
        int num4 = (num2 >= 1) ? num2 : num3;
        MapGeneralLogicV2.zqs((num4 + 700) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitFactionBattleLevel();
        this.amee.arvq().aopq(curPage.transform.position.x - 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position + new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position + new Vector3(1136f, 0f, 0f), 0);
      }
    }

    /// <summary>
    /// The right arrow likewise always stores 700 for a page count of 1, because any step forward
    /// exceeds it.
    /// </summary>
    public void PurchaseLevelMapRightArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int num = MapGeneralLogicV2.zqt() - 700 + 1;
        int num2 = num + 1;
        int num3 = 1;
        int num4 = (num2 > num3) ? 1 : num2;
        MapGeneralLogicV2.zqs((num4 + 700) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitFactionBattleLevel();
        this.amee.arvq().aopq(curPage.transform.position.x + 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position - new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position - new Vector3(1136f, 0f, 0f), 0);
      }
    }

    /// <summary>
    /// Each of the three panels is looked up by name with GameObject.Find and built from its asset
    /// only if not found, so repeated calls update the existing panels. Find returns only active
    /// objects, so an inactive panel would be built again.
    /// </summary>
    public void RefreshInfiniteRankInfo()
    {
      GameObject infoPanel = GameObject.Find("OverallPointInfoPanel");
      if (infoPanel == null)
      {
        infoPanel = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/InfiniteStage/OverallPointInfoPanel")) as GameObject;
        infoPanel.name = "OverallPointInfoPanel";
        infoPanel.transform.parent = this.amee.arvq();
      }
      // Every number is shown with the POINT_UNIT_TEXT_ID text appended, so 350 points reads as
      // 350 followed by that unit.
      string points = LocalizationGeneralLogicData.wvb(POINT_UNIT_TEXT_ID);
      int maxPoint = PlayerGeneralLogicV2.aacj();
      CommonMenuUIData.jkq(infoPanel.transform.Find("MaxPointText"), MAX_POINT_TEXT_ID, CommonMenuUIData.jjs, true, new object[0]);
      CommonMenuUIData.jkq(infoPanel.transform.Find("MaxPointNumText"), maxPoint + points, CommonMenuUIData.jjs, true);
      GameObject panel = GameObject.Find("PointInfoPanel");
      if (panel == null)
      {
        panel = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/InfiniteStage/PointInfoPanel")) as GameObject;
        panel.name = "PointInfoPanel";
        panel.transform.parent = this.amee.arvq();
        // The flasher on the weekly max text is made only when the PointInfoPanel is created. It
        // is kept in amfi so the arrow callbacks and ClearMapPage can pass it to mp.
        MeshRenderer renderer = panel.transform.Find("MaxPointNumText").GetComponent<MeshRenderer>();
        Flasher slot1 = new Flasher(renderer, amfj, 0.1f, 0.05f, 0.1f, 2, CommonMenuUIData.jjs, 0f, true);
        this.amfi = slot1;
      }
      int weekPoint = PlayerGeneralLogicV2.aaci();
      int weekMax = PlayerGeneralLogicV2.aack();
      // The weekly max shown is never below the current weekly points: 120 points with a stored
      // max of 100 displays 120.
      if (weekMax < weekPoint)
      {
        weekMax = weekPoint;
      }
      CommonMenuUIData.jkq(panel.transform.Find("CurrentPointText"), CURRENT_POINT_TEXT_ID, CommonMenuUIData.jjs, true, new object[0]);
      CommonMenuUIData.jkq(panel.transform.Find("MaxPointText"), WEEK_MAX_POINT_TEXT_ID, CommonMenuUIData.jjs, true, new object[0]);
      CommonMenuUIData.jkq(panel.transform.Find("CurrentPointNumText"), weekPoint + points, CommonMenuUIData.jjs, true);
      CommonMenuUIData.jkq(panel.transform.Find("MaxPointNumText"), weekMax + points, CommonMenuUIData.jjs, true);
      GameObject rankBox = GameObject.Find("FriendRankBox");
      if (rankBox == null)
      {
        rankBox = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/InfiniteStage/FriendRankBox")) as GameObject;
        rankBox.name = "FriendRankBox";
        rankBox.transform.parent = this.amee.arvq();
      }
      CommonMenuUIData.jkq(rankBox.transform.Find("TitleText"), FRIEND_RANK_TITLE_TEXT_ID, CommonMenuUIData.jjp, true, new object[0]);
      // The friend rank scroller is initialised on every call, including when the box already
      // existed.
      rankBox.transform.Find("FriendRankBoxScroller").GetComponent<MonoFriendRankBoxManager>().Init();
    }

    /// <summary>
    /// Run pages use offset 300, read through zqq and written through zqp, with a page count of 1,
    /// so right from page 1 gives 2, which wraps back to page 1 (stored 300).
    /// </summary>
    public void RunRunRunMapRightArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int levelId = MapGeneralLogicV2.zqq() - 300 + 1;
        int num2 = levelId + 1;
        int num3 = 1;
        int num4 = (num2 > num3) ? 1 : num2;
        MapGeneralLogicV2.zqp((num4 + 300) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitTravellingLevel();
        this.amee.arvq().aopq(curPage.transform.position.x + 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position - new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position - new Vector3(1136f, 0f, 0f), 0);
        if (this.amfi != null)
        {
          this.amfi.mp();
          this.amfi = null;
        }
      }
    }

    /// <summary>
    /// The dialog's button runs RefreshInfiniteLevelButtons. aqqs is called straight after the
    /// dialog is built, not when the button is pressed.
    /// </summary>
    private void ShowInfiniteLevelHintDialog()
    {
      GameObject dialog = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
      dialog.name = "InfiniteLevelHintDialog";
      dialog.GetComponent<MonoGeneralSingleButtonDialog>().Init(INFINITE_STAGE_HINT_TITLE_TEXT_ID, INFINITE_STAGE_HINT_DESP_TEXT_ID, new Action(this.RefreshInfiniteLevelButtons));
      PlayerGeneralLogicV2.aqqs();
    }

    /// <summary>
    /// The reset request carries zhh() from the first button's metadata; with no buttons nothing is
    /// sent.
    /// </summary>
    private void SendResetInfiniteLevel()
    {
      if (this.amdh != null && this.amdh.Count > 0)
      {
        ResetInfiniteLevelWritePacket writePacket = new ResetInfiniteLevelWritePacket(this.amdh[0].GetMetaData().zhh());
        MonoNetworkManagerV2.GetInstance().SendPack(writePacket);
      }
    }

    /// <summary>
    /// When aqpz() is false, each non-null button's alpq() result is passed 9999 through aopq; when
    /// it is true, the rank panels are built or updated instead.
    /// </summary>
    private void RefreshInfiniteLevelButtons()
    {
      if (!PlayerGeneralLogicV2.aqpz())
      {
        if (this.amdh != null)
        {
          for (int i = 0; i < this.amdh.Count; i++)
          {
            if (this.amdh[i] != null)
            {
              this.amdh[i].alpq().aopq(9999f);
            }
          }
        }
      }
      else
      {
        this.RefreshInfiniteRankInfo();
      }
    }

    /// <summary>
    /// The axe is created once and found by name afterwards, while a new log box is instantiated on
    /// every call.
    /// </summary>
    private void InitPvPLevel()
    {
      if (GameObject.Find("PvPAxe") == null)
      {
        GameObject axe = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/PvP/PvPAxe")) as GameObject;
        axe.name = "PvPAxe";
        axe.transform.parent = this.amee.arvq();
        if (GlobalVars.aut() == 2)
        {
          axe.transform.position = new Vector3(0f, 115f, 200f);
        }
        else if (GlobalVars.aut() == 3)
        {
          axe.transform.position = new Vector3(0f, 115f, 200f);
        }
        else
        {
          axe.transform.position = new Vector3(0f, 115f, 200f);
        }
      }
      GameObject pvpLogBox = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/PvP/PvPLogBox")) as GameObject;
      pvpLogBox.transform.parent = this.amee.arvq();
      CommonMenuUIData.jkq(pvpLogBox.transform.Find("TitleText"), PVP_LOG_TITLE_TEXT_ID, CommonMenuUIData.jjs, true, new object[0]);
      pvpLogBox.transform.Find("PvPLogBoxScroller").GetComponent<MonoPvPLogBoxManager>().Init();
      // Log requests are limited to one per 300 seconds from the aqrd stamp, which is updated
      // before sending. With a stamp of 1000, a call at 1250 sends nothing, while a call at 1301
      // stores 1301 and sends.
      int serverSec = GlobalVars.GetCurrentUnixTimestamp();
      if ((serverSec - PvPGeneralLogic.aqrd()) > 300)
      {
        PvPGeneralLogic.aaeq(serverSec);
        GetPvPLogWritePacket packet = new GetPvPLogWritePacket();
        bool flag = MonoNetworkManagerV2.GetInstance().SendPack(packet);
      }
    }

    /// <summary>
    /// Button type 1 opens the friend box with Init(4) and any other value uses Init(5). An
    /// existing FriendBoxPageManager is reused without calling Init, but GeneralFG is scaled to jkp
    /// in both cases.
    /// </summary>
    public void PvPLevelButtonCallBack(int buttonType)
    {
      if (buttonType == 1)
      {
        if (GameObject.Find("FriendBoxPageManager") == null)
        {
          UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/FriendBoxPageManager")).name = "FriendBoxPageManager";
          GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(4);
        }
        GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.jkp;
      }
      else
      {
        if (GameObject.Find("FriendBoxPageManager") == null)
        {
          UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/FriendBoxPageManager")).name = "FriendBoxPageManager";
          GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(5);
        }
        GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.jkp;
      }
    }

    /// <summary>
    /// Each Switch method clears the old page before calling MapGeneralLogicV2 and the matching
    /// Init method, so the new map starts without the previous page's objects; SwitchToSelectLevel
    /// skips the MapGeneralLogicV2 step.
    /// </summary>
    public void SwitchToCarnivalPage()
    {
      this.ClearMapPage();
      MapGeneralLogicV2.zra();
      this.InitForCarnivalMap();
    }

    public void SwitchToDeepSeaMap()
    {
      this.ClearMapPage();
      MapGeneralLogicV2.aqlq();
      this.InitForDeepSeaMap();
    }

    public void SwitchToFactionBattleMap()
    {
      this.ClearMapPage();
      MapGeneralLogicV2.zqx();
      this.InitForFactionBattleMap();
    }

    public void SwitchToHauntedHouseMap()
    {
      this.ClearMapPage();
      MapGeneralLogicV2.aqlo();
      this.InitForHauntedHouseMap();
    }

    public void SwitchToInsideWorldMap()
    {
      this.ClearMapPage();
      MapGeneralLogicV2.zqy();
      this.InitForInsideWorldMap();
    }

    public void SwitchToNormalMap()
    {
      this.ClearMapPage();
      MapGeneralLogicV2.aqli();
      this.InitForNormalMap();
    }

    public void SwitchToPurchaseLevelPage()
    {
      this.ClearMapPage();
      MapGeneralLogicV2.aqls();
      this.InitForPurchaseLevelMap();
    }

    public void SwitchToRunRunRunMap()
    {
      this.ClearMapPage();
      MapGeneralLogicV2.aqlm();
      this.InitForRunRunRunMap();
    }

    public void SwitchToSelectLevel()
    {
      this.ClearMapPage();
      this.InitForSelectLevel();
    }

    public void SwitchToSpecialMap()
    {
      this.ClearMapPage();
      MapGeneralLogicV2.aqlk();
      this.InitForSpecialMap();
    }

    /// <summary>
    /// Runs only when amem is set and arvx() returns false; the id is read through zqw and written
    /// through zqu.
    /// </summary>
    public void CarnivalLeftArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int levelId = MapGeneralLogicV2.zqw() - 650 + 1;
        int num2 = levelId - 1;
        // The page count is the carnival stage count. Left from page 1 wraps to the last page. The offset is
        // 650.
        int num3 = CarnivalGeneralLogic.GetTotalStages();
        int num4 = (num2 >= 1) ? num2 : num3;
        MapGeneralLogicV2.zqu((num4 + 650) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitCarnivalLevel();
        this.amee.arvq().aopq(curPage.transform.position.x - 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position + new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position + new Vector3(1136f, 0f, 0f), 0);
      }
    }

    /// <summary>
    /// With 4 stages, stored 653 is page 4; page 5 exceeds 4, so page 1 is chosen and 650 is
    /// stored.
    /// </summary>
    public void CarnivalRightArrowCallBack()
    {
      if (this.amem != null && !this.amem.arvx())
      {
        int num = MapGeneralLogicV2.zqw() - 650 + 1;
        int num2 = num + 1;
        int num3 = CarnivalGeneralLogic.GetTotalStages();
        int num4 = (num2 > num3) ? 1 : num2;
        MapGeneralLogicV2.zqu((num4 + 650) - 1);
        GameObject curPage = this.amee.arvq().gameObject;
        this.InitCarnivalLevel();
        this.amee.arvq().aopq(curPage.transform.position.x + 1136f);
        this.amem.AddPort(curPage, 0.5f, curPage.transform.position - new Vector3(1136f, 0f, 0f), 1);
        this.amem.AddPort(this.amee.arvq().gameObject, 0.5f, this.amee.arvq().position - new Vector3(1136f, 0f, 0f), 0);
      }
    }

    /// <summary>
    /// Builds the weekly event panel under the page root and then writes a highlighted text into
    /// the entry for the active day.
    /// </summary>
    private void InitEventInfoPanel()
    {
      GameObject info = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Map/EventInfoPanel")) as GameObject;
      // All five icons get the same MapIcons0 material; zqn then sets each icon from its level id.
      info.transform.Find("Icon1").renderer.material = AssetBundleManager.abl().apbh("MenusV2/Map/MapIcons/MapIcons0") as Material;
      info.transform.Find("Icon2").renderer.material = AssetBundleManager.abl().apbh("MenusV2/Map/MapIcons/MapIcons0") as Material;
      info.transform.Find("Icon3").renderer.material = AssetBundleManager.abl().apbh("MenusV2/Map/MapIcons/MapIcons0") as Material;
      info.transform.Find("Icon4").renderer.material = AssetBundleManager.abl().apbh("MenusV2/Map/MapIcons/MapIcons0") as Material;
      info.transform.Find("Icon5").renderer.material = AssetBundleManager.abl().apbh("MenusV2/Map/MapIcons/MapIcons0") as Material;
      info.transform.parent = this.amee.arvq();
      // The panel's x is set through aopq: -370 when GlobalVars.aut() is 3 and -340 otherwise.
      if (GlobalVars.aut() == 3)
      {
        info.transform.aopq(-370f);
      }
      else
      {
        info.transform.aopq(-340f);
      }
      // DateTime.Now is the device's local time, and the day mapping for map 103 below depends on
      // it.
      DateTime now = System.DateTime.Now;
      int day = (int) now.DayOfWeek;
      int[] weekDays = null;
      int[] levelIds = null;
      int activeDay = 0;
      string multiStr = string.Empty;
      int num6 = 0;
      Regex regexCountDays = new Regex("#1");
      // Maps 103 and 104 each have their own pair of arrays, one for the day texts and one for the
      // level ids.
      if (MapGeneralLogicV2.GetMainWorldMapID() == 103)
      {
        weekDays = amfa;
        levelIds = amez;
      }
      else if (MapGeneralLogicV2.GetMainWorldMapID() == 104)
      {
        weekDays = amfc;
        levelIds = amfb;
      }
      // Entries 1 to 5 are read, so index 0 of each array is never shown and each array needs at
      // least six elements.
      for (int i = 1; i <= 5; i++)
      {
        CommonMenuUIData.jkq(info.transform.Find("EventText" + i), weekDays[i], CommonMenuUIData.jjp, true, new object[0]);
        MapGeneralLogicV2.zqn(levelIds[i], info.transform.Find("Icon" + i), levelIds[i] == 42);
        if (MapGeneralLogicV2.GetMainWorldMapID() == 103)
        {
          // Only map 103 registers a 96 by 96 touch listener on each icon that calls
          // OnTouchWeekInfo; ameg holds these listeners so ClearMapPage can clear them.
          this.ameg.Add(new TouchEventListener(info.transform.Find("Icon" + i), 0x60, 0x60, null, new TouchEventListener.OnTouchCallBack(this.OnTouchWeekInfo)));
        }
      }
      if (this.amdh != null)
      {
        if (this.amdh.Count > 0)
        {
          LevelMetaDataV2 levelData = this.amdh[0].GetMetaData();
          if (levelData != null)
          {
            if (MapGeneralLogicV2.GetMainWorldMapID() == 103)
            {
              // For map 103, Sunday maps to 5 and any other day to its DayOfWeek value minus one:
              // Tuesday (2) gives 1, Saturday (6) gives 5 and Monday gives 0.
              DayOfWeek weekday = now.DayOfWeek;
              if (weekday == DayOfWeek.Sunday)
              {
                activeDay = 5;
              }
              else
              {
                activeDay = day - 1;
              }
              TimeSpan leftDays = levelData.GetLastChallengeLeftTime();
              // Map 103 uses only the Hours part of the remaining time plus one, so 3 hours 20
              // minutes left shows 4.
              num6 = leftDays.Hours + 1;
              multiStr = LocalizationGeneralLogicData.wvb(10173);
            }
            else if (MapGeneralLogicV2.GetMainWorldMapID() == 104)
            {
              // For map 104 the active entry comes from zhi(): 21 gives 1, 22 gives 2, 25 gives 3,
              // 26 gives 4 and 27 gives 5; any other value leaves 0.
              switch (levelData.zhi())
              {
                case 0x15:
                  activeDay = 1;
                  break;

                case 0x16:
                  activeDay = 2;
                  break;

                case 0x19:
                  activeDay = 3;
                  break;

                case 0x1a:
                  activeDay = 4;
                  break;

                case 0x1b:
                  activeDay = 5;
                  break;
              }
              // Map 104 counts whole days plus one instead, so 2 days 5 hours left shows 3.
              num6 = levelData.GetLastChallengeLeftTime().Days + 1;
              multiStr = LocalizationGeneralLogicData.wvb(10174);
            }
          }
          // The #1 placeholder in the chosen text is replaced with num6; if neither map branch
          // ran, the text stays empty.
          if (regexCountDays.IsMatch(multiStr))
          {
            multiStr = regexCountDays.Replace(multiStr, string.Empty + num6);
          }
          // The highlighted text is written only when a child named EventText plus activeDay
          // exists, so 0 or any missing index leaves the panel unchanged.
          if (info.transform.Find("EventText" + activeDay))
          {
            CommonMenuUIData.jkq(info.transform.Find("EventText" + activeDay), multiStr, CommonMenuUIData.jjs, true);
          }
        }
      }
    }
  }
}
