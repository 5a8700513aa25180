/*
 * Shows the player level-up page. Init builds the player figure once and writes each stat's old
 * value, taken at levelBefore, and new value, taken at the current level. It records in statusObjs
 * the level line plus every stat whose value changed. A coroutine then hides all lines and reveals
 * the recorded ones at 0.5 s intervals, stacked below the level line. Update closes the page when
 * the last touch ends and ticks the figure each frame. levelBefore must be set before Init.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using QuavaVan.Config;

namespace QuavaVan
{
    public class MonoPlayerLevelUpPageManager : MonoBehaviour
    {
        const int localTxtIdLv = 10968;
        const int localTxtIdStamina = 10969;
        const int localTxtIdWeight = 10970;
        const int localTxtIdHP = 10971;
        const int localTxtIdFriend = 10972;

        /// <summary>
        /// Layout example: entry 1 appears at the level position plus (0, -130), entry 2 at (0,
        /// -220) and entry 3 at (0, -310).
        /// </summary>
        const float statusInterval = 0.5f;
        static readonly Vector3 displacement = new Vector3(0f, -90f, 0f);
        static readonly Vector3 jumpStatus = new Vector3(0f, -130f, 0f);

        private PlayerFigureV2 mPlayerFigure;
        private List<Transform> statusObjs;
        /// <summary>
        /// Static, so callers set it before Init. It indexes the per-level stat lists and fills the
        /// old-level text.
        /// </summary>
        static public int levelBefore = 0;
        /// <summary>
        /// Static and overwritten on every Init. The coroutine places the level line back here.
        /// </summary>
        static private Vector3 originalLvPos;

        public MonoPlayerLevelUpPageManager()
        {
        }

        public void Init()
        {
            if (mPlayerFigure == null)
            {
                mPlayerFigure = new PlayerFigureV2(EquipmentGeneralLogic.GetCostumeMID(PlayerGeneralLogicV2.aabn()), EquipmentGeneralLogic.GetWeaponMIDs(PlayerGeneralLogicV2.GetWeaponPosUIDs()), EquipmentGeneralLogic.GetCostumeMID(PlayerGeneralLogicV2.GetCostumeUID()), PetGeneralLogic.CurrentPet);
                float scaleMod = mPlayerFigure.SetPositionZ(85f);
            }
            statusObjs = new List<Transform>();

            ShowText(base.transform.Find("LvText"), localTxtIdLv, levelBefore.ToString(), PlayerGeneralLogicV2.GetPlayerLevel().ToString());
            // The level line is always added first, so it is revealed first.
            statusObjs.Add(base.transform.Find("LvText"));
            originalLvPos = base.transform.Find("LvText").localPosition;

            // Each stat uses two overloads. The first writes its text; the second adds it to
            // statusObjs only if the value changed. This call order (stamina, weight, friend, HP)
            // sets the reveal order.
            ShowText(base.transform.Find("StaminaText"), localTxtIdStamina, PlayerGeneralLogicDataV2.levelVigorList);
            ShowText(base.transform.Find("StaminaText"), PlayerGeneralLogicDataV2.levelVigorList);

            ShowText(base.transform.Find("WeightText"), localTxtIdWeight, PlayerGeneralLogicDataV2.levelWeightList);
            ShowText(base.transform.Find("WeightText"), PlayerGeneralLogicDataV2.levelWeightList);

            ShowText(base.transform.Find("FriendText"), localTxtIdFriend, PlayerGeneralLogicDataV2.levelFriendshipList);
            ShowText(base.transform.Find("FriendText"), PlayerGeneralLogicDataV2.levelFriendshipList);

            ShowText(base.transform.Find("HPText"), localTxtIdHP, PlayerGeneralLogicDataV2.levelHPList);
            ShowText(base.transform.Find("HPText"), PlayerGeneralLogicDataV2.levelHPList);

            base.transform.position = Vector3.zero;

            Coroutine coro = StartCoroutine(ShowLevelUpDesp());
        }

        public IEnumerator ShowLevelUpDesp()
        {
            // All five lines are hidden, including unchanged stats, which stay hidden because they
            // are not in statusObjs.
            transform.Find("LvText").gameObject.SetActive(false);
            transform.Find("StaminaText").gameObject.SetActive(false);
            transform.Find("WeightText").gameObject.SetActive(false);
            transform.Find("FriendText").gameObject.SetActive(false);
            transform.Find("HPText").gameObject.SetActive(false);
            yield return new WaitForSeconds(statusInterval);

            statusObjs[0].localPosition = originalLvPos;
            statusObjs[0].gameObject.SetActive(true);
            for (int i = 1; i < statusObjs.Count; i++)
            {
                yield return new WaitForSeconds(statusInterval);
                // i - 1 makes the first revealed stat sit exactly one jump below the level line.
                // Each later stat sits a further 90 units down.
                statusObjs[i].localPosition = originalLvPos + displacement * (i - 1) + jumpStatus;
                statusObjs[i].gameObject.SetActive(true);
            }
        }

        private void Update()
        {
            // Only the last touch is checked, so a finger lifting while others stay down closes
            // the page only if it is the last touch.
            if ((Input.touchCount != 0) && (Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Ended))
            {
                Destroy();
            }
            if (mPlayerFigure != null)
            {
                mPlayerFigure.__nbd4fc42a21f1f860a1030e6e();
            }
        }

        /// <summary>
        /// Unity destroys the object at the end of the frame, so the figure is still released in
        /// this call.
        /// </summary>
        public void Destroy()
        {
            Destroy(base.gameObject);
            if (mPlayerFigure != null)
            {
                mPlayerFigure.Release();
                mPlayerFigure = null;
            }
        }

        /// <summary>
        /// Puts the old value into #1 and the new value into an optional UpText child.
        /// </summary>
        private void ShowText(Transform t, int localId, string and, string and2)
        {
            string text = LocalizationGeneralLogicData.GetTextById(localId);
            text = text.Replace("#1", and);
            CommonMenuUIData.ChangeTransformText(t, text, CommonMenuUIData.ButtonTextType.BUTTON);
            if (t.Find("UpText") != null)
            {
                CommonMenuUIData.ChangeTransformText(t.Find("UpText"), and2, CommonMenuUIData.ButtonTextType.NORMAL);
            }
        }

        /// <summary>
        /// Indexes the list by levelBefore and by the current level. Both levels must be within the
        /// list.
        /// </summary>
        private void ShowText(Transform t, int localId, SafeList<int> and)
        {
            string text = LocalizationGeneralLogicData.GetTextById(localId);
            text = text.Replace("#1", and[levelBefore].ToString());
            CommonMenuUIData.ChangeTransformText(t, text, CommonMenuUIData.ButtonTextType.BUTTON);
            if (t.Find("UpText") != null)
            {
                CommonMenuUIData.ChangeTransformText(t.Find("UpText"), and[PlayerGeneralLogicV2.GetPlayerLevel()].ToString(), CommonMenuUIData.ButtonTextType.NORMAL);
            }
        }

        private void ShowText(Transform t, SafeList<int> and)
        {
            // Unchanged values are left out of the reveal sequence.
            if (and[levelBefore] != and[PlayerGeneralLogicV2.GetPlayerLevel()])
            {
                statusObjs.Add(t);
            }
        }
    }
}
