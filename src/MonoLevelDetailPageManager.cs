using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Detail page of a level chosen on the map: title, drops and level buff, a fight button that
    /// goes on to the helper choice, and a back button to the map. Init type 1 is a level of the
    /// normal map; any other type is a special level.
    /// </summary>
    public class MonoLevelDetailPageManager : MonoBehaviour
    {
        public const int OK_TEXT_ID = 10006;
        public const int FIGHT_TEXT_ID = 10042;
        public const int DROP_TEXT_ID = 10860;

        protected const float FRAME_X_START = -180f;
        protected const float FRAME_X_DISTANCE = 120f;
        private const float HIDE_BEHIND_FG_Z = 150f;
        private const int NORMAL_LEVEL_TYPE = 1;

        protected LevelMetaDataV2 _level;
        protected int _levelMode;
        protected bool _useSavedStamina;
        protected byte _hardLevel;
        protected int _initType;
        protected List<EquipmentOnlyIconFrame> _frames;
        protected FightButton _fightButton;

        private BackButton _backButton;
        private int _staminaBeforeCharge = -1;
        private float _backupZ;
        private float _backupBackButtonZ;

        public void Init(int type, LevelMetaDataV2 level, int levelMode, bool useSavedStamina = false, byte hardLevel = 0)
        {
            _initType = type;
            _level = level;
            _levelMode = levelMode;
            _useSavedStamina = useSavedStamina && CanUseStaminaSaved(level, levelMode);
            _hardLevel = hardLevel;
            if (transform.Find("FightButton") != null)
            {
                _fightButton = new FightButton(transform.Find("FightButton"), new Action(FightCallBack));
            }
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), new Action(BackCallBack));
            }
            if (type == NORMAL_LEVEL_TYPE)
            {
                InitForNormalLevel();
            }
            else
            {
                InitForSpecialLevel();
            }
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("ChargeStaminaPageManager") != null ||
                RequestStatusManager.IsAnyRequestWaiting())
            {
                return;
            }
            // A stamina charge answered by the server shows as a change of the player's stamina.
            if (_staminaBeforeCharge >= 0 && PlayerGeneralLogicV2.aabc() != _staminaBeforeCharge)
            {
                _staminaBeforeCharge = -1;
                RefreshAfterCharge();
            }
            if (_fightButton != null)
            {
                _fightButton.Update();
            }
            if (_backButton != null)
            {
                _backButton.Update();
            }
        }

        protected virtual void InitForNormalLevel()
        {
            SetupTitle();
            SetupStaminaContext();
            SetupEventMark();
            SetupDropList();
            SetupLevelBuffContext();
        }

        protected virtual void InitForSpecialLevel()
        {
            SetupTitle();
            SetupStaminaContext();
            SetupEventMark();
            SetupDropList();
            SetupLevelBuffContext();
        }

        protected void SetupTitle()
        {
            CommonMenuUIData.SetupText(transform.Find("TitleText"), LocalizationGeneralLogicData.GetText(_level.GetNameTextMapHash()),
                CommonMenuUIData.TEXT_SIZE_1, true);
        }

        protected void SetupStaminaContext()
        {
            CommonMenuUIData.SetupText(transform.Find("StaminaText"), string.Empty + PlayerGeneralLogicV2.aabc(),
                CommonMenuUIData.TEXT_SIZE_1, true);
        }

        /// <summary>
        /// The event mark is shown only while the level's stage is active.
        /// </summary>
        protected void SetupEventMark()
        {
            Transform mark = transform.Find("EventMark");
            bool active = GameObject.FindWithTag("MapPageManager") != null &&
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().IsCurrentStageActive();
            mark.localScale = active ? Vector3.one : Vector3.zero;
        }

        protected virtual void SetupDropList()
        {
            if (_frames == null)
            {
                _frames = new List<EquipmentOnlyIconFrame>();
            }
            transform.Find("EquipmentText").localScale = Vector3.zero;
        }

        protected virtual void SetupLevelBuffContext()
        {
            transform.Find("BuffText").localScale = Vector3.zero;
        }

        protected virtual void RefreshAfterCharge()
        {
            SetupStaminaContext();
        }

        /// <summary>
        /// Saved stamina may be spent on any level of this page; subclasses narrow it.
        /// </summary>
        public virtual bool CanUseStaminaSaved(LevelMetaDataV2 level, int levelMode)
        {
            return true;
        }

        /// <summary>
        /// The survive mode is the level's endless challenge.
        /// </summary>
        public bool IsSurviveModeAvailable()
        {
            return _level != null && _level.IsInfinityChallenge();
        }

        public void SetStaminaBeforeCharge(int stamina)
        {
            _staminaBeforeCharge = stamina;
        }

        /// <summary>
        /// A level that costs more stamina than the player has opens the stamina charge page over
        /// this page instead; its charge shows here as the player's new stamina. A pet in battle
        /// that is not fully synced is first offered a full sync by the pet sync dialog, whose
        /// enter button fights anyway (and clears the pet's sync-ready flag, so it is not offered
        /// again until the flag is re-armed).
        /// </summary>
        public virtual void FightCallBack()
        {
            if (!_useSavedStamina && PlayerGeneralLogicV2.aabc() < MapGeneralLogicV2.CalculateLevelHPMaxNormalEvent(_level, _levelMode))
            {
                if (GameObject.FindWithTag("ChargeStaminaPageManager") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(CommonMenuUIData.ChargeStaminaDialog)).name = "ChargeStaminaPageManager";
                    GameObject.FindWithTag("ChargeStaminaPageManager").GetComponent<MonoChargeStaminaPageManager>().Init(MonoChargeStaminaPageManager.FROM_LEVEL_DETAIL);
                }
                return;
            }
            PetMeta pet = PetGeneralLogic.GetPetInBattleMeta();
            if (pet != null && pet.GetLevel() < pet.GetMaxLevel() && PetGeneralLogic.GetPetHomePasserMGFlag())
            {
                CommonMenuUIData.jkr("MenusV2/Pet/PetSynNotEnoughDialog", "PetSynNotEnoughDialog").GetComponent<MonoPetSynNotEnoughDialog>().Init();
                return;
            }
            DoFightCallBack();
        }

        /// <summary>
        /// Closes this page and opens the helper choice for the level; the friend box hands the
        /// level on to the fight.
        /// </summary>
        public void DoFightCallBack()
        {
            Destroy();
            if (GameObject.Find("FriendBoxPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/FriendBoxPageManager")).name = "FriendBoxPageManager";
                GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(MonoFriendBoxPageManager.CHOOSE_FIGHT_FRIEND_BOX);
                GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().SetLevel(_level, _levelMode, _useSavedStamina, _hardLevel);
            }
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.ZERO_SCALE;
        }

        public void BackCallBack()
        {
            Destroy();
        }

        public virtual void EquipmentFrameButtonCallBack(EquipmentMetaBase equipBase)
        {
            Destroy();
            if (GameObject.FindWithTag("MapPageManager"))
            {
                GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
            }
            if (GameObject.Find("EquipmentDetailPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipBase, 29);
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().SetLevel(_level, _levelMode, _useSavedStamina, _hardLevel);
            }
        }

        /// <summary>
        /// Pushes the page behind the foreground while a dialog is over it; UnHideBehindFG puts it
        /// back, so each hide needs its restore before the next hide.
        /// </summary>
        public void HideBehindFG()
        {
            _backupZ = transform.position.z;
            transform.SetPosZ(HIDE_BEHIND_FG_Z);
            if (_backButton != null)
            {
                _backupBackButtonZ = _backButton.GetPrefabRoot().position.z;
                _backButton.GetPrefabRoot().SetPosZ(HIDE_BEHIND_FG_Z);
            }
        }

        public void UnHideBehindFG()
        {
            transform.SetPosZ(_backupZ);
            if (_backButton != null)
            {
                _backButton.GetPrefabRoot().SetPosZ(_backupBackButtonZ);
            }
        }

        /// <summary>
        /// The drop frames are not children of the page, so they go first.
        /// </summary>
        public void Destroy()
        {
            if (_frames != null)
            {
                for (int i = 0; i < _frames.Count; i++)
                {
                    _frames[i].Destroy();
                }
                _frames.Clear();
            }
            if (_backButton != null)
            {
                _backButton.Destroy();
                _backButton = null;
            }
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
