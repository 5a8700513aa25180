/*
 * Defines two stage-scaled flying enemies that fire missiles: NPC_270 launches one per volley and
 * NPC_280 reuses all of its behaviour with two. The constructor fills stats, calls nzn, applies
 * special-variant overrides, sets animation state names and then runs the reset routine. That
 * routine zeroes the attack timers and creates the GunFirer. Three engine flames are created when
 * missing, pulsed and turned to the facing each tick, and destroyed on teardown. Attacks run as a
 * cycle: aiming starts, the body turns toward the target and the aim point is tracked until the
 * last targetLockTime seconds. When the aim timer hits zero a volley fires and nzd is set back to
 * attackInterval.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_270 : BaseFlyNPC
    {
        protected const float engineFlickerPeriod = 0.1f;
        protected const float engineScaleMin = 1.0f;
        protected const float engineScaleMax = 1.1f;
        protected const int fireSoundIndex = 5;

        protected int resId;

        /// <summary>
        /// Muzzle position relative to the body. The x part is added or subtracted according to
        /// facing, and special variants scale the whole vector by 1.3.
        /// </summary>
        protected Vector3 muzzleOffset = new Vector3(-25.0f, 161.0f, -1.0f);
        protected Vector3 flashOffset = new Vector3(115.0f, 171.0f, 0.0f);

        protected float attackInterval;
        protected float aimDuration;
        protected float minFireRange;
        protected float maxFireRange;
        /// <summary>
        /// Held as a float but used as a loop bound against an int index, so 1.0 fires one missile
        /// and 2.0 fires two.
        /// </summary>
        protected float missileCount;
        protected float missileSpacing;
        protected float nearTargetOffset;
        protected float spareValue;

        protected Transform frontEngineFlame1;
        protected Transform frontEngineFlame2;
        protected Transform backEngineFlame;

        protected float engineTimer;

        /// <summary>
        /// Static, so the first instance to reset instantiates the gun effect and every later
        /// NPC_270 or NPC_280 reuses that same object for its own GunFirer.
        /// </summary>
        protected static GameObject gunEffectPrefab;

        protected GunFirer gunFirer;

        protected Vector3 lockedTargetPosition;
        /// <summary>
        /// The aim point is copied from the target only while more than targetLockTime seconds of
        /// aiming remain. The volley then lands where the target stood at that moment.
        /// </summary>
        protected float targetLockTime;

        public NPC_270(
        GameObject NPCModel, int entityId, int Level, bool _born,int _deadeffect, List<int> resID, List<int> animID, List<int> latestID, List<int> forgeID, List<int> drawing
        ,bool _animatorenable, bool _rotate180, int _NPCWeapid
        )
        {
            int stageID = MonoBasicLevel.levelManager.aroz();

            this.resId = 805313024;

            obb = NPC_270_Data.dmb(stageID);
            obm = NPC_270_Data.apeb(stageID);
            oba = 60;
            obc = 100;
            obd = 500f;
            obe = 450f;
            obf = 120f;
            obg = 1f;
            obh = 866f;

            nzf = 300f;
            nzg = 600f;

            odn = NPC_270_Data.dme(stageID);
            odm = NPC_270_Data.dmd(stageID);
            nzk = NPC_270_Data.dmc(stageID);

            nzl = 1f;

            nzm = 100f;

            attackInterval = 2.0f;

            aimDuration = 1.08f;

            minFireRange = 300f;

            maxFireRange = 600f;

            missileCount = 1.0f;

            missileSpacing = 200f;
            nearTargetOffset = 200f;

            targetLockTime = 0.4f;

            ode = 0.8f;

            this.nzn(
                NPCModel, resId, entityId, Level, _deadeffect, resID, animID, latestID, forgeID, drawing,
                _animatorenable, _rotate180, _NPCWeapid
            );

            // Runs after nzn but before the reset routine, which copies attackInterval into nzd. A
            // special variant's iwq interval is therefore in force from the first cycle. nzk takes
            // the stage attack value before odm is replaced.
            if (this.__nd06c8c4e25bc1b0d9a54de5e())
            {
                nzk = odm;
                odm = UniqueNPCData.GetAttack(ofb);
                attackInterval = UniqueNPCData.iwq[ofb];
                muzzleOffset *= 1.3f;
            }

            odo = new float[] { 0.6f, 0f, 1.84f, 3.4f, 3.4f, 3.4f };
            oht = "BaseLayer.NPC_270Born";
            ohu = "BaseLayer.NPC_270Run";
            ohv = "BaseLayer.NPC_270Attack";
            ohw = "BaseLayer.NPC_270Die_1";
            ohx = "BaseLayer.NPC_270Die_2";

            this.__naf6e7a8f6997348343d9e0e7(_born);

            AudioSource audio1 = (GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/RPGFire")) as GameObject).GetComponent<AudioSource>();
            audio1.loop = false;
            oax.Add(audio1);
        }

        /// <summary>
        /// Lets NPC_280 chain to this type without running the NPC_270 stat setup, so the subclass
        /// fills every field itself.
        /// </summary>
        protected NPC_270()
        {
        }

        /// <summary>
        /// Gives subclasses access to nzn with their own resource id, since they bypass the NPC_270
        /// constructor.
        /// </summary>
        protected void InitFlyNPC(
        GameObject NPCModel, int resId, int entityId, int Level, int _deadeffect, List<int> resID, List<int> animID, List<int> latestID, List<int> forgeID, List<int> drawing
        ,bool _animatorenable, bool _rotate180, int _NPCWeapid
        )
        {
            this.nzn(
                NPCModel, resId, entityId, Level, _deadeffect, resID, animID, latestID, forgeID, drawing,
                _animatorenable, _rotate180, _NPCWeapid
            );
        }

        /// <summary>
        /// Clears the aim state (odh, odg) and the other timers and sets nzd to attackInterval
        /// before the base reset runs. A fresh GunFirer replaces any earlier one on every call.
        /// </summary>
        protected override void __naf6e7a8f6997348343d9e0e7(bool animatorEnabled)
        {
            odt = 0f;
            odu = 0f;
            odg = 0f;
            odh = false;

            odr = 0f;
            ods = 0f;
            nzd = attackInterval;

            base.__naf6e7a8f6997348343d9e0e7(animatorEnabled);

            if (gunEffectPrefab == null)
            {
                gunEffectPrefab = GameObject.Instantiate(AssetBundleManager.abl().apbh("Effect/GunFire/GunEffect_04")) as GameObject;
            }
            gunFirer = new GunFirer(2, gunEffectPrefab, 0, this);
        }

        /// <summary>
        /// Each flame is created only while its field is null, so repeated calls add no duplicates.
        /// The engine transform's scale is set back to one because teardown shrinks it to zero.
        /// Each flame sits 0.5 units behind its engine at z.
        /// </summary>
        protected override void __n1b74f2257e81bd9d3a82c574()
        {
            engineTimer = 0f;

            if (frontEngineFlame1 == null)
            {
                frontEngineFlame1 = MonoBasicLevel.levelManager.arns().apah();

                frontEngineFlame1.particleEmitter.worldVelocity = new Vector3(200f, 0f, 0f);
                frontEngineFlame1.particleEmitter.rndVelocity = new Vector3(0f, 100f, 0f);
                frontEngineFlame1.particleEmitter.minEmission = 400f;
                frontEngineFlame1.particleEmitter.maxEmission = 400f;

                Transform engine1 = oar.Find("Body/UpBody/Wing/FrontWing/FrontEngine1");
                engine1.localScale = Vector3.one;

                frontEngineFlame1.parent = engine1;
                frontEngineFlame1.localPosition = new Vector3(0f, 0f, -0.5f);
                frontEngineFlame1.localScale = Vector3.one;
            }

            if (frontEngineFlame2 == null)
            {
                frontEngineFlame2 = MonoBasicLevel.levelManager.arns().apag();

                frontEngineFlame2.particleEmitter.worldVelocity = new Vector3(200f, -200f, 0f);
                frontEngineFlame2.particleEmitter.rndVelocity = new Vector3(200f, 100f, 0f);
                frontEngineFlame2.particleEmitter.minEmission = 200f;
                frontEngineFlame2.particleEmitter.maxEmission = 200f;

                Transform engine2 = oar.Find("Body/UpBody/Wing/FrontWing/FrontEngine2");
                engine2.localScale = Vector3.one;

                frontEngineFlame2.parent = engine2;
                frontEngineFlame2.localPosition = new Vector3(0f, 0f, -0.5f);
                frontEngineFlame2.localScale = Vector3.one;
            }

            if (backEngineFlame == null)
            {
                backEngineFlame = MonoBasicLevel.levelManager.arns().apag();

                backEngineFlame.particleEmitter.worldVelocity = new Vector3(50f, 200f, 0f);
                backEngineFlame.particleEmitter.rndVelocity = new Vector3(100f, 0f, 0f);
                backEngineFlame.particleEmitter.minEmission = 200f;
                backEngineFlame.particleEmitter.maxEmission = 200f;

                Transform engine = oar.Find("Body/UpBody/Wing/BackWing/BackEngine");
                engine.localScale = Vector3.one;

                backEngineFlame.parent = engine;
                backEngineFlame.localPosition = new Vector3(0f, 0f, -0.5f);
                backEngineFlame.localScale = Vector3.one;
            }
        }

        protected override void __nada78395561e5ee056522d60()
        {
            engineTimer += Time.deltaTime;

            float customEnginefactor;

            // The pulse repeats every 0.1 s. At 0.025 s the first half lerps 1.0→1.1 with t = 0.5,
            // giving 1.05. At 0.075 s the second half lerps 1.1→1.0 with t = 0.5, also 1.05. Past
            // 0.1 s the timer resets and the scale returns to 1.0.
            if (engineTimer > engineFlickerPeriod)
            {
                engineTimer = 0f;

                customEnginefactor = engineScaleMin;
            }
            else if (engineTimer > engineFlickerPeriod * 0.5f)
            {
                customEnginefactor = Mathf.Lerp(engineScaleMax, engineScaleMin, engineTimer * 2 / engineFlickerPeriod - 1);
            }
            else
            {
                customEnginefactor = Mathf.Lerp(engineScaleMin, engineScaleMax, engineTimer / engineFlickerPeriod * 2);
            }

            if (frontEngineFlame1)
            {
                // The pulse scales the engine transform, not the flame itself. Only the first
                // front flame is also rotated, by +45 or −45 with facing.
                frontEngineFlame1.parent.localScale = Vector3.one * customEnginefactor;

                TransformExtension.aoqt(frontEngineFlame1, this.__n1f18d650d205d71d934c3646() ? 45 : -45);

                Vector3 velocity = frontEngineFlame1.particleEmitter.worldVelocity;
                // Keeps the magnitude of the x velocity and takes its sign from the facing check,
                // so the exhaust flips with the body.
                velocity.x = (this.__n1f18d650d205d71d934c3646() ? 1 : -1) * Mathf.Abs(frontEngineFlame1.particleEmitter.worldVelocity.x);
                frontEngineFlame1.particleEmitter.worldVelocity = velocity;
            }

            if (frontEngineFlame2)
            {
                frontEngineFlame2.parent.localScale = Vector3.one * customEnginefactor;

                Vector3 velocity = frontEngineFlame2.particleEmitter.worldVelocity;
                velocity.x = (this.__n1f18d650d205d71d934c3646() ? 1 : -1) * Mathf.Abs(frontEngineFlame2.particleEmitter.worldVelocity.x);
                frontEngineFlame2.particleEmitter.worldVelocity = velocity;
            }

            if (backEngineFlame)
            {
                backEngineFlame.parent.localScale = Vector3.one * customEnginefactor;

                Vector3 velocity = backEngineFlame.particleEmitter.worldVelocity;
                velocity.x = (this.__n1f18d650d205d71d934c3646() ? 1 : -1) * Mathf.Abs(backEngineFlame.particleEmitter.worldVelocity.x);
                backEngineFlame.particleEmitter.worldVelocity = velocity;
            }
        }

        /// <summary>
        /// The engine is hidden by zeroing its scale, then the flame is destroyed and its field set
        /// to null, so the creation method will build a new one.
        /// </summary>
        protected override void __nd9ed4910d9606dc2eba9e140()
        {
            if (frontEngineFlame1)
            {
                frontEngineFlame1.parent.localScale = Vector3.zero;
                GameObject.Destroy(frontEngineFlame1.gameObject);
                frontEngineFlame1 = null;
            }

            if (frontEngineFlame2)
            {
                frontEngineFlame2.parent.localScale = Vector3.zero;
                GameObject.Destroy(frontEngineFlame2.gameObject);
                frontEngineFlame2 = null;
            }

            if (backEngineFlame)
            {
                backEngineFlame.parent.localScale = Vector3.zero;
                GameObject.Destroy(backEngineFlame.gameObject);
                backEngineFlame = null;
            }
        }

        /// <summary>
        /// Depends on gunFirer, which exists only after the reset routine has run; both
        /// constructors call it.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
            base.__nca6c6588fa01171b20074034();
            gunFirer.Update();
        }

        protected override void __nbbd1748549b34a7a5d455ebf()
        {
            if (!this.HasMoveTarget())
            {
                return;
            }

            Vector3 targetPosition = odv.__nbd4fc42a21f1f860a1030e6e();

            // While aiming, the body is turned whenever the sign of localScale.x and the side the
            // target is on don't match. A positive scale with the target at larger x, for example,
            // triggers the turn.
            if (odh)
            {
                float move = targetPosition.x - oar.position.x;
                if (move > 0 && oar.localScale.x > 0)
                {
                    TransformExtension.aoqi(oar, -oar.localScale.z);
                }
                else if (move < 0 && oar.localScale.x < 0)
                {
                    TransformExtension.aoqi(oar, oar.localScale.z);
                }

                odg -= Time.deltaTime;

                if (odg > targetLockTime)
                {
                    lockedTargetPosition = targetPosition;
                }

                // At the end of aiming the volley fires, aiming stops and nzd is set back to
                // attackInterval.
                if (odg <= 0)
                {
                    __n1151f11ed415c0ac26da23db();

                    odh = false;
                    odg = 0f;

                    nzd = attackInterval;
                }
            }
            else if (nzd != attackInterval)
            {
                odh = true;

                odg = aimDuration;

                nzd = 0f;
            }
        }

        protected override void __n1151f11ed415c0ac26da23db()
        {
            float bulX = 0;
            float bulY = 0;
            float bulZ = 0;

            // The first missile's x offset centres the volley on the locked point. For one missile
            // it is 0. For two at 200 spacing it is −100, giving offsets −100 and +100.
            float squareRootemMissilesCount = 0f - (missileCount - 1f) / 2f * missileSpacing;

            for (int i = 0; i < missileCount; i++)
            {
                Vector3 targetPosEmissMissile = lockedTargetPosition + new Vector3(squareRootemMissilesCount + i * missileSpacing, 0f, 0f);

                if (oar.localScale.x > 0)
                {
                    bulX = oar.position.x + muzzleOffset.x;
                    bulY = oar.position.y + muzzleOffset.y;
                    bulZ = oar.position.z + muzzleOffset.z;

                    // Positive scale faces −x. A locked target more than nearTargetOffset (200)
                    // units on that side is hit with the spread offsets; otherwise missiles go to
                    // a point 200 units ahead at the enemy's own z. The else branch mirrors this.
                    if (lockedTargetPosition.x - oar.position.x + nearTargetOffset < 0)
                    {
                        MonoBasicLevel.levelManager.arnr().agvv(
                            bulX, muzzleOffset.y, bulZ,
                            (int)targetPosEmissMissile.x, (int)targetPosEmissMissile.z,
                            odm, (float)obq, this, oam
                        );
                    }
                    else
                    {
                        MonoBasicLevel.levelManager.arnr().agvv(bulX, muzzleOffset.y, bulZ,
                            (int)(oar.position.x - nearTargetOffset + squareRootemMissilesCount + i * missileSpacing),
                            (int)oar.position.z, odm, (float)obq, this, oam);
                    }
                }
                else
                {
                    bulX = oar.position.x - muzzleOffset.x;
                    bulY = oar.position.y + muzzleOffset.y;
                    bulZ = oar.position.z + muzzleOffset.z;

                    if (lockedTargetPosition.x - oar.position.x - nearTargetOffset > 0)
                    {
                        MonoBasicLevel.levelManager.arnr().agvv(
                            bulX, muzzleOffset.y, bulZ,
                            (int)targetPosEmissMissile.x, (int)targetPosEmissMissile.z,
                            odm, (float)obq, this, oam
                        );
                    }
                    else
                    {
                        MonoBasicLevel.levelManager.arnr().agvv(
                            bulX, muzzleOffset.y, bulZ,
                            (int)(oar.position.x + nearTargetOffset + squareRootemMissilesCount + i * missileSpacing),
                            (int)oar.position.z,
                            odm, (float)obq, this, oam
                        );
                    }
                }
            }

            // After the loop, bulX, bulY and bulZ hold the last missile's muzzle point, which the
            // gun effect and the flash position use.
            gunFirer.nl(bulX, bulY, bulZ, __n1f18d650d205d71d934c3646());

            MonoBasicLevel.levelManager.arns().pv(new Vector3(oar.position.x + (__n1f18d650d205d71d934c3646() ? 1 : -1) * flashOffset.x,
                oar.position.y + flashOffset.y, oar.position.z + flashOffset.z + 1f), __n1f18d650d205d71d934c3646());

            // The fire sound is started only when it is not already playing, so quick volleys
            // don't restart it mid-clip.
            if (!oax[fireSoundIndex].isPlaying)
            {
                __n8f6314042f2a1bd8faa382a8(fireSoundIndex, false);
            }
        }

        /// <summary>
        /// An attack is allowed only with a move target and when the check on
        /// __n430c0c4e4652189800774c57 is false. The horizontal distance must also lie strictly
        /// between 300 and 600, so exactly 300 or 600 returns false.
        /// </summary>
        protected override bool __na3dd7964fff3953d5db8b671()
        {
            if (!this.HasMoveTarget() || __n430c0c4e4652189800774c57())
            {
                return false;
            }

            Vector3 targetPosition = odv.__nbd4fc42a21f1f860a1030e6e();

            float distance = Mathf.Abs(targetPosition.x - oar.position.x);

            if (distance < maxFireRange && distance > minFireRange)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Same behaviour as NPC_270; it differs only in its stage data, its animation names, a longer
    /// aim-to-lock window and a two-missile volley.
    /// </summary>
    public class NPC_280 : NPC_270
    {
        public NPC_280(
        GameObject NPCModel, int entityId, int Level, bool _born,int _deadeffect, List<int> resID, List<int> animID, List<int> latestID, List<int> forgeID, List<int> drawing
        ,bool _animatorenable, bool _rotate180, int _NPCWeapid
        ) :
            base()
        {
            int stageID = MonoBasicLevel.levelManager.aroz();

            this.resId = 805313280;

            obb = NPC_280_Data.dny(stageID);
            obm = NPC_280_Data.apec(stageID);
            oba = 60;
            obc = 100;
            obd = 500f;
            obe = 480f;
            obf = 120f;
            obg = 1f;
            obh = 866f;

            nzf = 300f;
            nzg = 600f;

            odn = NPC_280_Data.dob(stageID);
            odm = NPC_280_Data.doa(stageID);
            nzk = NPC_280_Data.dnz(stageID);

            nzl = 1.0f;

            nzm = 100f;

            attackInterval = 2.0f;

            aimDuration = 1.0f;

            minFireRange = 300f;

            maxFireRange = 600f;

            // With two missiles 200 apart, each volley lands at −100 and +100 x around the locked
            // point.
            missileCount = 2.0f;

            missileSpacing = 200f;

            nearTargetOffset = 200f;

            targetLockTime = 0.4f;

            ode = 0.8f;

            // Uses the NPC_280 resource id, which matches resId set above.
            this.InitFlyNPC(
                NPCModel, 805313280, entityId, Level, _deadeffect, resID, animID, latestID, forgeID, drawing,
                _animatorenable, _rotate180, _NPCWeapid
            );

            if (this.__nd06c8c4e25bc1b0d9a54de5e())
            {
                nzk = odm;
                odm = UniqueNPCData.GetAttack(ofb);
                attackInterval = UniqueNPCData.iwq[ofb];
                muzzleOffset *= 1.3f;
            }

            odo = new float[] { 0.6f, 0f, 1.84f, 3.4f, 3.4f, 3.4f };
            oht = "BaseLayer.NPC_280Born";
            ohu = "BaseLayer.NPC_280Run";
            ohv = "BaseLayer.NPC_280Attack";
            ohw = "BaseLayer.NPC_280Die_1";
            ohx = "BaseLayer.NPC_280Die_2";

            this.__naf6e7a8f6997348343d9e0e7(_born);

            AudioSource audio1 = (GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/RPGFire")) as GameObject).GetComponent<AudioSource>();
            audio1.loop = false;
            oax.Add(audio1);
        }
    }
}
