/*
 * Freezes the player for continueTime. Begin calls SetInAirFloating and Mobilize, and every update
 * sets a cold emission tint on the skin until death removes the buff. End calls arns().po with the
 * player's position, calls Mobilize again and sets a grey emission.
 */
using UnityEngine;

namespace QuavaVan
{
    public class FreezeBuff : BasePlayerBuff
    {
        protected const float UNFREEZE_CHECK_INTERVAL = 1f;

        protected const float UNFREEZE_MAX_TIME = 10f;

        private const float IMPACT_AMT = 0.96f;

        protected Transform frozenTowerbd;

        public FreezeBuff(BasicPlayer player, float continueTime) : base(continueTime, player, 3)
        {
        }

        public override void Begin()
        {
            player.SetInAirFloating();
            player.Mobilize();
        }

        protected override void OnUpdate()
        {
            if (player.IsDead())
            {
                Remove();
                return;
            }
            // The tint is reapplied every frame, so it holds for the whole freeze even if the
            // emission is changed elsewhere meanwhile.
            player.GetPLBody().transform.Find("Player_Skin").GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Emission", new Color(0.15294118f, 0.29411766f, 0.36862746f, 1f));
        }

        public override void End()
        {
            MonoBasicLevel.levelManager.arns().po(player.GetPosition(), player.__n1f18d650d205d71d934c3646());
            player.Mobilize();
            player.GetPLBody().transform.Find("Player_Skin").GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Emission", new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f));
        }
    }
}
