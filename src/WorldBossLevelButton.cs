using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// One of the world boss page's two boss buttons, on a button object of the page: it shows
    /// the current boss's level while a boss is up, and a tap hands that level to the callback.
    /// </summary>
    public class WorldBossLevelButton : SpecialLevelButtonBase
    {
        private const int ICON_WIDTH = 200;
        private const int ICON_HEIGHT = 200;

        private OnClickWorldBossLevelButton _onClick;
        private GameObject _button;
        private int _bossIndex;
        private LevelMetaDataV2 _levelMeta;

        public WorldBossLevelButton(OnClickWorldBossLevelButton onClick, GameObject button, int bossIndex)
        {
            this._onClick = onClick;
            this._button = button;
            this._bossIndex = bossIndex;
            updateIcon(button.transform, button.transform, ICON_WIDTH, ICON_HEIGHT);
        }

        /// <summary>
        /// With no boss item the button shows its closed state and takes no taps.
        /// </summary>
        public void SetWorldBossLevelInfo(MonoWorldBossPageManager page, BossItem bossItem)
        {
            if (bossItem == null || !bossItem.IsOpen())
            {
                this._levelMeta = null;
                this._button.transform.Find("ClosedMark").localScale = Vector3.one;
                SetCantProcess();
                return;
            }
            // The boss's levels as the world boss design knows them: 1501-1503 the fox's, 1511-1513 the mirror's.
            this._levelMeta = MapGeneralLogicV2.GetLevelMetaData((short)(1500 + this._bossIndex * 10 + bossItem.GetBossLevel()));
            this._button.transform.Find("ClosedMark").localScale = Vector3.zero;
            SetCanProcess();
        }

        public Transform GetTrans()
        {
            return this._button.transform;
        }

        /// <summary>
        /// Shows the boss's picture for the map's state (true) or its other picture (false).
        /// </summary>
        public void SetPic(bool isShown)
        {
            this._button.transform.Find("Pic").localScale = isShown ? Vector3.one : Vector3.zero;
            this._button.transform.Find("PicOther").localScale = isShown ? Vector3.zero : Vector3.one;
        }

        public override void oriButtonCall()
        {
            if (this._levelMeta != null && this._onClick != null)
            {
                this._onClick(this._levelMeta);
            }
        }

        public override void if_mouse_over()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot(0);
            }
        }
    }
}
