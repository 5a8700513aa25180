/*
 * Thin per-pet wrappers whose public methods each forward to the matching Pet_NN object held in
 * the inherited _basePet, sometimes with a fixed or stored argument. Each class reads _basePet
 * through an as-cast property, so _basePet must be that pet type or a subclass of it. If it is
 * not, the cast yields null and the forwarded call throws a NullReferenceException.
 * MonoPet09Scripts and MonoPet10Scripts also keep a weapon id and loop over six indices.
 * MonoPet17BigCatScripts also creates and removes shadow particles on child transforms.
 */
namespace QuavaVan
{
    /// <summary>
    /// Maps three public calls to three area calculations on Pet_06; the method names here do not
    /// match the names called on the pet.
    /// </summary>
    public class MonoPet06Scripts : MonoBasePetScripts
    {
        /// <summary>
        /// The as-cast is evaluated on every access, so replacing _basePet takes effect
        /// immediately; a non-Pet_06 value gives null here.
        /// </summary>
        Pet_06 _myPet { get { return _basePet as Pet_06; } }

        public void Lightning()
        {
            _myPet.CalcNormalPowderAreaTime();
        }

        public void SuperPower()
        {
            _myPet.CalcSuperZoneAreaV2();
        }

        public void LightBall()
        {
            _myPet.CalcSuperThunderArea();
        }
    }

    public class MonoPet07Scripts : MonoBasePetScripts
    {
        /// <summary>
        /// Same shape as MonoPet08Scripts, but this cast requires a Pet_07.
        /// </summary>
        Pet_07 _myPet { get { return _basePet as Pet_07; } }

        public void Fire()
        {
            _myPet.sfb();
        }

        public void Spear()
        {
            _myPet.sfc();
        }
    }

    public class MonoPet08Scripts : MonoBasePetScripts
    {
        /// <summary>
        /// Same shape as MonoPet07Scripts, but this cast requires a Pet_08.
        /// </summary>
        Pet_08 _myPet { get { return _basePet as Pet_08; } }

        public void Fire()
        {
            _myPet.sfb();
        }

        public void Spear()
        {
            _myPet.sfc();
        }
    }

    /// <summary>
    /// Holds a weapon id set from outside and maps trail, flash and fly calls onto Pet_09's indexed
    /// attack methods.
    /// </summary>
    public class MonoPet09Scripts : MonoBasePetScripts
    {
        /// <summary>
        /// Stays 0, the int default, until SetWId is called, so Fire called first passes 0.
        /// </summary>
        private int _weaponId;
        Pet_09 _myPet { get { return _basePet as Pet_09; } }

        /// <summary>
        /// Only stores the id; nothing happens on the pet until Fire reads it.
        /// </summary>
        public void SetWId(int wId)
        {
            _weaponId = wId;
        }

        public void Claw()
        {
            _myPet.OnAtk_Claw();
        }

        public void Cut()
        {
            _myPet.OnAtk_Hit();
        }

        /// <summary>
        /// Passes the last stored id, e.g. SetWId(3) then Fire() calls OnAtk_Fire(3).
        /// </summary>
        public void Fire()
        {
            _myPet.OnAtk_Fire(_weaponId);
        }

        public void Hit()
        {
        }

        public void HitEx()
        {
        }

        /// <summary>
        /// The fly index goes to OnAtk_Hit, not to a method named for flying.
        /// </summary>
        public void SingleFly(int fid)
        {
            _myPet.OnAtk_Hit(fid);
        }

        /// <summary>
        /// The fly index goes to OnAtk_Claw, so ending a fly reaches a different pet method from
        /// starting one.
        /// </summary>
        public void OffSingleFly(int fid)
        {
            _myPet.OnAtk_Claw(fid);
        }

        public void StartSuperMove()
        {
            _myPet.OnAtk_SuperActionIn();
        }

        public void EndSuperMove()
        {
            _myPet.OnAtk_SuperActionOut();
        }

        /// <summary>
        /// Uses the two-argument OnAtk_Fire overload; true here and false in EndTrail form the
        /// on/off pair for one index.
        /// </summary>
        public void StartTrail(int fid)
        {
            _myPet.OnAtk_Fire(fid, true);
        }

        /// <summary>
        /// Turns on one trail, then calls OnAtk_Hit(false); StartTrailAllAndSpHit passes true
        /// instead.
        /// </summary>
        public void StartTrailAndSpHit(int fid)
        {
            _myPet.OnAtk_Fire(fid, true);
            _myPet.OnAtk_Hit(false);
        }

        public void EndTrail(int fid)
        {
            _myPet.OnAtk_Fire(fid, false);
        }

        /// <summary>
        /// Covers indices 1 through 6 inclusive, so six calls; a trail outside that range is not
        /// touched.
        /// </summary>
        public void StartTrailAll()
        {
            for (int i = 1; i <= 6; i++)
            {
                _myPet.OnAtk_Fire(i, true);
            }
        }

        /// <summary>
        /// The hit call runs once, after all six trails are started, not once per trail.
        /// </summary>
        public void StartTrailAllAndSpHit()
        {
            for (int i = 1; i <= 6; i++)
            {
                _myPet.OnAtk_Fire(i, true);
            }
            _myPet.OnAtk_Hit(true);
        }

        /// <summary>
        /// Mirrors StartTrailAll with false over the same six indices 1 to 6.
        /// </summary>
        public void EndTrailAll()
        {
            for (int i = 1; i <= 6; i++)
            {
                _myPet.OnAtk_Fire(i, false);
            }
        }

        /// <summary>
        /// Sends one index to OnAtk_Bomb; SuperPower uses the overload with no argument.
        /// </summary>
        public void FlashEff(int fid)
        {
            _myPet.OnAtk_Bomb(fid);
        }

        /// <summary>
        /// Six OnAtk_Bomb calls, for i = 1, 2, 3, 4, 5, 6.
        /// </summary>
        public void FlashEffAll()
        {
            for (int i = 1; i <= 6; i++)
            {
                _myPet.OnAtk_Bomb(i);
            }
        }

        public void SuperPower()
        {
            _myPet.OnAtk_Bomb();
        }

        public void PlayCutSound()
        {
            // Passes fixed arguments 11 and 0f to PlaySound.
            _myPet.PlaySound(11, 0f);
        }
    }

    /// <summary>
    /// Same behaviour as MonoPet09Scripts, but it casts to Pet_10 and keeps its own _weaponId.
    /// </summary>
    public class MonoPet10Scripts : MonoBasePetScripts
    {
        /// <summary>
        /// Defaults to 0 until SetWId runs; it is not shared with MonoPet09Scripts.
        /// </summary>
        private int _weaponId;
        Pet_10 _myPet { get { return _basePet as Pet_10; } }

        public void SetWId(int wId)
        {
            _weaponId = wId;
        }

        public void Claw()
        {
            _myPet.OnAtk_Claw();
        }

        public void Cut()
        {
            _myPet.OnAtk_Hit();
        }

        public void Fire()
        {
            _myPet.OnAtk_Fire(_weaponId);
        }

        public void Hit()
        {
        }

        public void HitEx()
        {
        }

        /// <summary>
        /// As in MonoPet09Scripts, the fly index is routed to OnAtk_Hit.
        /// </summary>
        public void SingleFly(int fid)
        {
            _myPet.OnAtk_Hit(fid);
        }

        public void OffSingleFly(int fid)
        {
            _myPet.OnAtk_Claw(fid);
        }

        public void StartSuperMove()
        {
            _myPet.OnAtk_SuperActionIn();
        }

        public void EndSuperMove()
        {
            _myPet.OnAtk_SuperActionOut();
        }

        public void StartTrail(int fid)
        {
            _myPet.OnAtk_Fire(fid, true);
        }

        public void StartTrailAndSpHit(int fid)
        {
            _myPet.OnAtk_Fire(fid, true);
            _myPet.OnAtk_Hit(false);
        }

        public void EndTrail(int fid)
        {
            _myPet.OnAtk_Fire(fid, false);
        }

        /// <summary>
        /// Starts trails 1 to 6 with six calls in increasing order.
        /// </summary>
        public void StartTrailAll()
        {
            for (int i = 1; i <= 6; i++)
            {
                _myPet.OnAtk_Fire(i, true);
            }
        }

        /// <summary>
        /// Calls OnAtk_Hit(true) after the loop; the single-trail variant passes false.
        /// </summary>
        public void StartTrailAllAndSpHit()
        {
            for (int i = 1; i <= 6; i++)
            {
                _myPet.OnAtk_Fire(i, true);
            }
            _myPet.OnAtk_Hit(true);
        }

        public void EndTrailAll()
        {
            for (int i = 1; i <= 6; i++)
            {
                _myPet.OnAtk_Fire(i, false);
            }
        }

        public void FlashEff(int fid)
        {
            _myPet.OnAtk_Bomb(fid);
        }

        public void FlashEffAll()
        {
            // Fires OnAtk_Bomb for indices 1 to 6 inclusive.
            for (int i = 1; i <= 6; i++)
            {
                _myPet.OnAtk_Bomb(i);
            }
        }

        public void SuperPower()
        {
            _myPet.OnAtk_Bomb();
        }

        public void PlayCutSound()
        {
            _myPet.PlaySound(11, 0f);
        }
    }

    /// <summary>
    /// Forwards four feather actions to the Fetch family of methods on Pet_11.
    /// </summary>
    public class MonoPet11Scripts : MonoBasePetScripts
    {
        Pet_11 _myPet { get { return _basePet as Pet_11; } }

        public void Feather()
        {
            _myPet.OnAtk_Fetch();
        }

        public void DarkFeather()
        {
            _myPet.OnAtk_FetchEx();
        }

        public void FeatherGather()
        {
            _myPet.OnAtk_FetchGather();
        }

        public void FeatherTornado()
        {
            _myPet.OnAtk_FetchStorm();
        }
    }

    /// <summary>
    /// Same mapping as MonoPet11Scripts, but the cast requires a Pet_12.
    /// </summary>
    public class MonoPet12Scripts : MonoBasePetScripts
    {
        Pet_12 _myPet { get { return _basePet as Pet_12; } }

        public void Feather()
        {
            _myPet.OnAtk_Fetch();
        }

        public void DarkFeather()
        {
            _myPet.OnAtk_FetchEx();
        }

        public void FeatherGather()
        {
            _myPet.OnAtk_FetchGather();
        }

        public void FeatherTornado()
        {
            _myPet.OnAtk_FetchStorm();
        }
    }

    /// <summary>
    /// Maps three named actions to numbered attacks: Bite to 01, Min to 02, TimeStop to 03.
    /// </summary>
    public class MonoPet13Scripts : MonoBasePetScripts
    {
        Pet_13 _myPet { get { return _basePet as Pet_13; } }

        public void Bite()
        {
            _myPet.OnAtk_attack_01();
        }

        public void Min()
        {
            _myPet.OnAtk_attack_02();
        }

        public void TimeStop()
        {
            _myPet.OnAtk_attack_03();
        }
    }

    /// <summary>
    /// Same numbered mapping as MonoPet13Scripts, but the cast requires a Pet_14.
    /// </summary>
    public class MonoPet14Scripts : MonoBasePetScripts
    {
        Pet_14 _myPet { get { return _basePet as Pet_14; } }

        public void Bite()
        {
            _myPet.OnAtk_attack_01();
        }

        public void Min()
        {
            _myPet.OnAtk_attack_02();
        }

        public void TimeStop()
        {
            _myPet.OnAtk_attack_03();
        }
    }

    public class MonoPet15Scripts : MonoBasePetScripts
    {
        Pet_15 _myPet { get { return _basePet as Pet_15; } }

        public void SuperPower()
        {
            _myPet.StartSuperSkill();
        }

        public void AddDeathMark()
        {
            _myPet.CastDeathMark();
        }
    }

    /// <summary>
    /// Adds nothing, so its inherited _myPet still casts to Pet_15, and the pet it drives must be a
    /// Pet_15 or a subclass.
    /// </summary>
    public class MonoPet16Scripts : MonoPet15Scripts
    {

    }


    public class MonoPet17Scripts : MonoBasePetScripts
    {
        Pet_17 _myPet { get { return _basePet as Pet_17; } }

        /// <summary>
        /// The face id is read from the static Pet_17_Data.faceID at call time, not passed in by
        /// the caller.
        /// </summary>
        public void SuperFace()
        {
            _myPet.AddSkl_SuperFace(Pet_17_Data.faceID);
        }

        public void ThrowGift()
        {
            _myPet.DoGiftBoxAttack();
        }
    }

    /// <summary>
    /// One-line forwards to Pet_18; NormalEnd and SuperEnd both reach the same EndActionBase call.
    /// </summary>
    public class MonoPet18Scripts : MonoBasePetScripts
    {
        Pet_18 _myPet { get { return _basePet as Pet_18; } }

        public void NormalStrike() { _myPet.OnAtk_Normal_Strike(); }
        public void NormalBackJump() { _myPet.OnAtk_Normal_BackJump(); }
        public void SuperStrike() { _myPet.OnAtk_Super_Strike(); }
        public void SuperEffect() { _myPet.OnAtk_Super_Effect(); }
        public void NormalEnd() { _myPet.EndActionBase(); }
        public void CheckFace() { _myPet.OnAtk_CheckSkill(); }
        public void SuperEnd() { _myPet.EndActionBase(); }
        public void Combo() { _myPet.OnAtk_Combo(); }
        public void Wave() { _myPet.Sound_Wave(); }
        public void SuperEndSound() { _myPet.Sound_Super_End(); }
    }

    /// <summary>
    /// Same forwards as MonoPet18Scripts, but the cast requires a Pet_19.
    /// </summary>
    public class MonoPet19Scripts : MonoBasePetScripts
    {
        Pet_19 _myPet { get { return _basePet as Pet_19; } }

        public void NormalStrike() { _myPet.OnAtk_Normal_Strike(); }
        public void NormalBackJump() { _myPet.OnAtk_Normal_BackJump(); }
        public void SuperStrike() { _myPet.OnAtk_Super_Strike(); }
        public void SuperEffect() { _myPet.OnAtk_Super_Effect(); }
        public void NormalEnd() { _myPet.EndActionBase(); }
        public void CheckFace() { _myPet.OnAtk_CheckSkill(); }
        public void SuperEnd() { _myPet.EndActionBase(); }
        public void Combo() { _myPet.OnAtk_Combo(); }
        public void Wave() { _myPet.Sound_Wave(); }
        public void SuperEndSound() { _myPet.Sound_Super_End(); }
    }

    /// <summary>
    /// Forwards throw, start and end of Pet_20's super attack; Start and End are separate calls, so
    /// both must be made for a full sequence.
    /// </summary>
    public class MonoPet20Scripts : MonoBasePetScripts
    {
        Pet_20 _myPet { get { return _basePet as Pet_20; } }

        public void ThrowSerpent()
        {
            _myPet.On_SuperAttack_Throw();
        }

        public void StayNightBegin()
        {
            _myPet.On_SuperAttack_Start();
        }

        public void StayNightEnd()
        {
            _myPet.On_SuperAttack_End();
        }
    }

    /// <summary>
    /// Empty subclass, so its _basePet must be a Pet_20 or a subclass for the inherited cast to
    /// work.
    /// </summary>
    public class MonoPet21Scripts : MonoPet20Scripts
    {

    }

    /// <summary>
    /// Forwards fire, wind buff and hand fire to Pet_22.
    /// </summary>
    public class MonoPet22Scripts : MonoBasePetScripts
    {
        Pet_22 _myPet { get { return _basePet as Pet_22; } }

        public void Fire()
        {
            _myPet.OnAtk_Fire();
        }

        public void AddWindBuff()
        {
            _myPet.OnSkl_AddWindBuff();
        }

        public void HandFire()
        {
            _myPet.OnAtk_HandFire();
        }
    }

    /// <summary>
    /// Same forwards as MonoPet22Scripts, but the cast requires a Pet_23.
    /// </summary>
    public class MonoPet23Scripts : MonoBasePetScripts
    {
        Pet_23 _myPet { get { return _basePet as Pet_23; } }

        public void Fire()
        {
            _myPet.OnAtk_Fire();
        }

        public void AddWindBuff()
        {
            _myPet.OnSkl_AddWindBuff();
        }

        public void HandFire()
        {
            _myPet.OnAtk_HandFire();
        }
    }

    /// <summary>
    /// Drives Pet_17's super-attack sound and delayed function, and pairs each registered shadow
    /// with a later call that destroys it.
    /// </summary>
    public class MonoPet17BigCatScripts : MonoBasePetScripts
    {
        /// <summary>
        /// Set by MeatComeOut and cleared by DoSuperAttack after destroying it.
        /// </summary>
        protected ShadowParticle _shadowMeat;
        /// <summary>
        /// Set by NuanSuperAnim and cleared by Hidden after destroying it.
        /// </summary>
        protected ShadowParticle _shadowBigCat;
        /// <summary>
        /// Looked up once by name and cached; if Find returns null, the lookup is retried on the
        /// next call.
        /// </summary>
        protected UnityEngine.Transform _meatTranform;
        protected UnityEngine.Transform _bigCatTransform;

        Pet_17 _myPet { get { return _basePet as Pet_17; } }

        /// <summary>
        /// Plays the sound first, then registers the body shadow; Hidden removes that shadow.
        /// </summary>
        public void NuanSuperAnim()
        {
            _myPet.DoSuperAttackSound();
            if (_bigCatTransform == null)
            {
                // Cached so later calls skip the hierarchy search; the path is relative to this
                // component's transform.
                _bigCatTransform = transform.Find("Root/BodyRoot");
            }
            _shadowBigCat = MonoBasicLevel.levelManager.GetShadowParticlesManager().Register(_bigCatTransform, 1, false, 1, 0, 2);
        }

        public void DoSuperAttack()
        {
            // The pet function runs whether or not a meat shadow exists; the shadow is removed
            // only if MeatComeOut created one.
            _myPet.DoSuperFunctionWithDelay();
            if (_shadowMeat != null)
            {
                _shadowMeat.Destroy();
                // Clearing the field after Destroy means a repeated call skips the block instead
                // of destroying the same shadow twice.
                _shadowMeat = null;
            }
        }

        public void MeatComeOut()
        {
            if (_meatTranform == null)
            {
                _meatTranform = transform.Find("MeatRoot");
            }
            // Each call stores a new registration in _shadowMeat; DoSuperAttack destroys whichever
            // one is stored.
            _shadowMeat = MonoBasicLevel.levelManager.GetShadowParticlesManager().Register(_meatTranform, 1, false, 1, 0, 2);
        }

        /// <summary>
        /// Only removes the body shadow; it does nothing if NuanSuperAnim never ran or the shadow
        /// is already cleared.
        /// </summary>
        public void Hidden()
        {
            if (_shadowBigCat != null)
            {
                _shadowBigCat.Destroy();
                _shadowBigCat = null;
            }
        }
    }
}
