/*
 * A dialog that offers a store purchase during a level. Awake fills in the localized title and
 * button texts, plus a description whose #1 shows the price entry chosen by
 * LevelGeneralLogicV2.zpb(), and wraps both buttons. Update polls the buttons only while no
 * connection or error dialog is up and the level manager's aroo() holds. OK starts the purchase
 * for the matching store item and calls znh(true). If no item matches, or a matching item's price
 * fails to parse, OK calls ahbc() like Cancel; both then destroy the dialog.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
  public class MonoBuyHCDialog : MonoDialogBase
  {
    private const int s_TITLE_TEXT_ID = 10470;
    private const int s_DESP_TEXT_ID = 10780;
    private const int s_YES_TEXT_ID = 10006;
    private const int s_NO_TEXT_ID = 10012;
    private InLevelShortButton m_OKButton;
    private InLevelShortButton m_CancelButton;

    public override void Awake()
    {
      base.Awake();
      CommonMenuUIData.jkq(this.transform.Find("TitleText"), s_TITLE_TEXT_ID, CommonMenuUIData.jjp, true, new object[0]);
      CommonMenuUIData.jkq(this.transform.Find("OkButton").Find("ButtonText"), s_YES_TEXT_ID, CommonMenuUIData.jjr, true, new object[0]);
      CommonMenuUIData.jkq(this.transform.Find("CancelButton").Find("ButtonText"), s_NO_TEXT_ID, CommonMenuUIData.jjr, true, new object[0]);
      string text = LocalizationGeneralLogicData.wvb(s_DESP_TEXT_ID);
      Regex regex = new Regex("#1");
      // Every #1 in the text is replaced by the price table entry at index zpb(); text without it
      // is used as is.
      if (regex.IsMatch(text))
        text = regex.Replace(text, string.Empty + BankGeneralLogicData.aprl()[LevelGeneralLogicV2.zpb()]);
      CommonMenuUIData.jkq(this.transform.Find("DespText"), text, CommonMenuUIData.jjp, true);
      this.m_OKButton = new InLevelShortButton(this.transform.Find("OkButton"), new System.Action(this.OkCallBack));
      this.m_CancelButton = new InLevelShortButton(this.transform.Find("CancelButton"), new System.Action(this.CancelCallBack));
    }

    protected override void InTweenFinished()
    {
    }

    public override void Start()
    {
      base.Start();
    }

    public override void Update()
    {
      // While a connection or error dialog exists, even base.Update is skipped, so this dialog
      // stays frozen.
      if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null)
        return;
      base.Update();
      if (!MonoBasicLevel.levelManager.aroo())
        return;
      MonoBasicLevel.levelManager.arnj().ShowPauseBG();
      if (this.m_OKButton != null)
        this.m_OKButton.__n452ba1ddef80246c48be7690();
      if (this.m_CancelButton == null)
        return;
      this.m_CancelButton.__n452ba1ddef80246c48be7690();
    }

    public override void Destroy()
    {
      base.Destroy();
    }

    public void OkCallBack()
    {
      int index = LevelGeneralLogicV2.zpb();
      foreach (StoreItem current in BankGeneralLogicV2.apwf())
      {
        // The same zpb() index picks the product id here as picked the shown price in Awake.
        if (current.GetProductID() == BankGeneralLogicData.GetProductIds()[index])
        {
          float result;
          // float.TryParse uses the current culture, so a price with a currency sign or a
          // different decimal mark fails and the loop moves on to the next item.
          if (float.TryParse(current.GetPrice(), out result))
          {
            TheBaseAccountManager.la().__n68aa2e2ee5dff96e3355e6c7(current.GetProductID(), current.GetItemName(), result);
            LevelGeneralLogicV2.znh(true);
            this.Destroy();
            return;
          }
        }
      }
      MonoBasicLevel.levelManager.ahbc();
      this.Destroy();
    }

    public void CancelCallBack()
    {
      MonoBasicLevel.levelManager.ahbc();
      this.Destroy();
    }
  }
}
