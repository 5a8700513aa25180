/*
 * Burns the player for atkDuration. Every half second, the player is hit with fire damage
 * attributed to the pendent entity, while a burn particle follows the hips and the body skin
 * flashes. Begin creates the particle and starts the flasher, so it must run before OnUpdate. The
 * buff removes itself once the player is dead. End only stops the particle's emission and does not
 * destroy it.
 */
using UnityEngine;

namespace QuavaVan
{
    public class FireBuff : BasePlayerBuff
    {
        protected const float ATTACK_IVAL = 0.5f;

        protected const float FLASH_LEAD = 0.2f;

        protected const float FLASH_OUT = 0.2f;

        protected const int PANDENT_ENTITY = 1;

        protected static readonly Color FLASH_COLOR = new Color(1f, 0.3137255f, 0f, 1f) * 5f;

        protected float damagePerSec;

        protected BasicPlayer pendentPlayer;

        protected float atkTimer;

        protected Transform burnParticlebd;

        protected Flasher flasher;

        public FireBuff(BasicPlayer player, float damagePerSec, float atkDuration, int pendentEntityId) : base(atkDuration, player, 8)
        {
            this.damagePerSec = damagePerSec;
            // The pendent id is looked up among teammates when the burned player is an ally, and
            // through GetPlayer1ByID otherwise.
            pendentPlayer = ((!this.player.IsAlly()) ? MonoBasicLevel.levelManager.GetLevelState().GetPlayer1ByID(pendentEntityId) : MonoBasicLevel.levelManager.GetLevelState().GetTeammateByID(pendentEntityId));
            // The middle time argument is atkDuration minus FLASH_LEAD and FLASH_OUT. For example,
            // a 3 s burn gives 2.6.
            flasher = new Flasher(player.GetPLBodySkin(), FLASH_COLOR, 0.2f, atkDuration - 0.2f - 0.2f, 0.2f, 2);
        }

        public override void Begin()
        {
            // Starting at zero means the first damage tick happens on the first update.
            atkTimer = 0f;
            GameObject gameObject = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/BurnParticle")) as GameObject;
            gameObject.renderer.materials[0].renderQueue = 3100;
            burnParticlebd = gameObject.transform;
            flasher.OnBegin(1);
        }

        protected override void OnUpdate()
        {
            if (player.IsDead())
            {
                Remove();
                flasher.OnEnd();
                return;
            }
            flasher.OnUpdate();
            atkTimer -= Time.deltaTime;
            if (atkTimer < 0f)
            {
                // Each tick deals damagePerSec times ATTACK_IVAL. For example, 40 per second gives
                // 20 per tick, at two ticks per second.
                atkTimer = 0.5f;
                bool attackSucceed = player.AttackWithoutSkill(pendentPlayer, DataLogicV2.GenAttackData(new AttackData(pendentPlayer, damagePerSec * ATTACK_IVAL, false == player.IsOnSpriteLeft(), false, 0f, 0f, AttackData.AttackFeature.FIRE, AttackData.AttackType.SLASH, AttackData.AttackSource.FIREARROW, AttackData.AttackRange.MIDDLE, AttackData.AttackMode.FIGHT, AttackData.AttackLevel.HEAVY)));
            }
            if (burnParticlebd != null)
            {
                // The particle is placed 120 units above the hips and pulled 5 units toward
                // negative z.
                burnParticlebd.position = player.GetPLHips().position + new Vector3(0f, 120f, -5f);
            }
        }

        public override void End()
        {
            if (burnParticlebd != null)
            {
                burnParticlebd.gameObject.particleEmitter.emit = false;
            }
        }
    }
}
