using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The box of the player's roles, opened from the team editor; the equipment tab closes it. It
    /// lists the roles in the bag, one frame each, the role leading the team marked; a tap on another
    /// role makes it lead the team and returns to the team editor, whose back sends the changed team.
    /// The back button returns to the team editor unchanged.
    /// </summary>
    public class MonoRoleBoxPageManager : MonoBehaviour
    {
        private const int FRAME_Y_INTERVAL = 140;
        private const int TOP_RESTRICT = 200;
        private const int BOTTOM_OFFSET = 20;
        private static readonly int[] ROLE_TYPE_ARRAY = new int[] { 5 };

        private int _scanior;
        private VerticalScrollerBase _menuScroller;
        private List<EquipmentFrame> _roleFrameList = new List<EquipmentFrame>();
        private BackButton _backButton;

        public void Init(int scanior)
        {
            _scanior = scanior;
            _menuScroller = new VerticalScrollerBase(transform, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT, -GlobalVars.GetScreenHeight() / 2 + BOTTOM_OFFSET, 1f);
            GameObject buttonObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/BackButton")) as GameObject;
            _backButton = new BackButton(buttonObject.transform, new Action(BackCallBack));
            List<EquipmentMetaBase> roles = EquipmentGeneralLogic.GetEquipmentMetaListByEquipTypes(ROLE_TYPE_ARRAY);
            for (int i = 0; i < roles.Count; i++)
            {
                EquipmentFrame frame = new EquipmentFrame(new OnClickEquipmentFrame(ChooseRoleCallBack), roles[i].GetUID(), roles[i]);
                if (roles[i].GetUID() == PlayerGeneralLogicV2.aabn())
                {
                    frame.TurnSelectedSprite();
                }
                else
                {
                    frame.ResetSelectStateSelf();
                }
                _roleFrameList.Add(frame);
                _menuScroller.AddFrame(frame, new Vector3(0f, (float)(i * FRAME_Y_INTERVAL), 0f));
            }
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsAnyRequestWaiting() || _menuScroller == null)
            {
                return;
            }
            _backButton.TouchDetection();
            _menuScroller.OnUpdate();
            if (!_menuScroller.IsPullDownIn() && _menuScroller.PointerWasClicked())
            {
                for (int i = 0; i < _roleFrameList.Count; i++)
                {
                    _roleFrameList[i].TouchDetection();
                }
            }
        }

        /// <summary>Makes the role tapped lead the team, unless it leads it already, and returns to the team editor.</summary>
        public void ChooseRoleCallBack(int roleUID)
        {
            if (roleUID != PlayerGeneralLogicV2.aabn() && PlayerGeneralLogicV2.aabn() != 0)
            {
                PlayerGeneralLogicV2.aaay(EquipmentGeneralLogic.GetEquipment(PlayerGeneralLogicV2.aabn()), roleUID);
                PlayerGeneralLogicV2.aabo(EquipmentGeneralLogic._TransfromToExcelSuitId(PlayerGeneralLogicV2.aabw()));
            }
            BackCallBack();
        }

        public void BackCallBack()
        {
            Destroy();
            if (GameObject.Find("EquipmentEditTeamPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/EquipmentEditTeamPageManager")).name = "EquipmentEditTeamPageManager";
                GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Init(MonoEquipmentEditTeamPageManager.FROM_TOP_TO_EDIT_TEAM);
            }
        }

        public void Destroy()
        {
            for (int i = 0; i < _roleFrameList.Count; i++)
            {
                _roleFrameList[i].Dispose();
            }
            _roleFrameList.Clear();
            if (_backButton != null)
            {
                _backButton.DestroyBackButton();
                _backButton = null;
            }
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
