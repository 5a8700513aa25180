using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A level's button on the map: the "MenusV2/Map/MapLevelButton" prefab at the level's map
    /// position under the map, titled with the level's name. A tap hands the level to OnLevel.
    /// </summary>
    public class LevelButtonV2 : SimpleRectButtonBase
    {
        public delegate void OnLevel(LevelMetaDataV2 levelMetaData);

        private const int ICON_WIDTH = 120;
        private const int ICON_HEIGHT = 120;

        protected OnLevel onLevel_;
        protected LevelMetaDataV2 levelMetaData_;
        protected GameObject mapObj_;

        protected LevelButtonV2()
        {
        }

        public LevelButtonV2(OnLevel onLevel, LevelMetaDataV2 levelMetaData, Transform parent)
        {
            Init(onLevel, levelMetaData, parent);
        }

        protected void Init(OnLevel onLevel, LevelMetaDataV2 levelMetaData, Transform parent)
        {
            this.onLevel_ = onLevel;
            this.levelMetaData_ = levelMetaData;
            this.mapObj_ = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Map/MapLevelButton")) as GameObject;
            this.mapObj_.transform.parent = parent;
            Vector2 position = levelMetaData.GetPosition();
            this.mapObj_.transform.localPosition = new Vector3(position.x, position.y, -1.5f);
            base.CommonInit(this.mapObj_.transform, this.mapObj_.transform, ICON_WIDTH, ICON_HEIGHT);
            UpdateInfo();
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        /// <summary>
        /// Shows the level's name on the button; the kinds of level button add their own state.
        /// </summary>
        public virtual void UpdateInfo()
        {
            string title = LocalizationGeneralLogicData.GetContentById(this.levelMetaData_.GetNameTextMapHash());
            CommonMenuUIData.SetLabelText(this.mapObj_.transform.Find("TitleText"), title);
            CommonMenuUIData.SetLabelText(this.mapObj_.transform.Find("TitleTextBk"), title);
        }

        /// <summary>
        /// The entry animation of a button that has just appeared; plain buttons have none.
        /// </summary>
        public virtual void DoInMoveAnimation()
        {
        }

        /// <summary>
        /// Stops what the button runs on its own, before the map moves away from it.
        /// </summary>
        public virtual void Stop()
        {
        }

        /// <summary>
        /// Whether a tap counts now; kinds that animate refuse taps while they move.
        /// </summary>
        protected virtual bool getIsFunctionalGesture()
        {
            return true;
        }

        public override void OnTap()
        {
            if (getIsFunctionalGesture() && this.onLevel_ != null)
            {
                this.onLevel_(this.levelMetaData_);
            }
        }

        public override void OnPress()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot(0);
            }
        }

        public LevelMetaDataV2 GetMetaData()
        {
            return this.levelMetaData_;
        }

        public Transform alpq()
        {
            return this.mapObj_.transform;
        }

        public Transform GetDisplayPanel()
        {
            return this.mapObj_.transform;
        }

        public override void Destroy()
        {
            if (this.mapObj_ != null)
            {
                UnityEngine.Object.Destroy(this.mapObj_);
            }
        }

        public void __n7fac881506fcb40e1779538a()
        {
            Destroy();
        }
    }
}
