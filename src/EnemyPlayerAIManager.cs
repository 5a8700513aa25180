/*
 * Drives an enemy-controlled player against the level's player through an EnemyPlayerController,
 * choosing among three weapon slots, steering and firing. Each slot has a WeaponAIStrategy
 * supplying ranges and timings, and slots are numbered 1 to 3, so array accesses subtract one.
 * Every frame, Update runs chooseWeapon, calculateAim and doFire in that order, then counts down
 * the shared fire interval; it does nothing while the target or controller is null. chooseWeapon
 * sets currentWeapon, which calculateAim and doFire read, and changeWeapon is the one place that
 * equips a slot on the controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{

    public class EnemyPlayerAIManager
    {

        protected BasicPlayer targetPlayer;
        protected EnemyPlayerController playerController;

        /// <summary>
        /// Movement passed to agentMove every frame. Only x and z are used, and each keeps its last
        /// value until a later decision overwrites it.
        /// </summary>
        private Vector3 moveDir = Vector3.zero;
        private int aimState = STATE_RANDOM_MOVE;

        private const float StateChangeTime = 0.5f;
        private const float startInterval = 0.1f;
        private const float holdWeaponDuration = 2f;
        private const float firstWeaponHoldTime = 3f;
        private const float changeWeaponCD = 4f;
        private const float blendSpeartime = 1f;

        /// <summary>
        /// Seconds left before the normal rotation between slot 1 and slots 2/3. changeWeapon
        /// resets it and chooseWeapon caps it.
        /// </summary>
        private float holdWeaponRestTime = 2f;
        private float changeInnerTime;

        /// <summary>
        /// Countdown to the next fire attempt. It is decremented at the end of Update and reset to
        /// the weapon's loopInterval when doFire acts.
        /// </summary>
        private float interval;
        private float holdWeaponTime;
        /// <summary>
        /// Countdown for a charged shot: set to the weapon's fireDelayTime when the charge starts,
        /// with fireWeapon called once it reaches zero.
        /// </summary>
        private float fireDelayRestTime;
        /// <summary>
        /// Countdown before switching to a type-2 weapon while the target is not in fire; starts at
        /// 5 s.
        /// </summary>
        private float changeWeaponTime = 5f;

        private int currentWeaponIndex = 1;
        private WeaponAIStrategy[] weaponStrategies;
        private WeaponAIStrategy currentWeapon;

        private const int STATE_NORMAL_ATTACK = 0;
        private const int STATE_RANDOM_MOVE = 1;
        public void Update()
        {
            if (targetPlayer == null || playerController == null)
                return;

            chooseWeapon();
            calculateAim();
            doFire();

            // Runs after doFire, so an interval that doFire sets this frame is already reduced on
            // the same frame.
            interval -= Time.deltaTime;
        }

        /// <summary>
        /// Both end as a slot number from 1 to 3, chosen by sortWeaponStrategy.
        /// </summary>
        private int nearestWeaponIndex;
        private int farthestWeaponIndex;
        /// <summary>
        /// Slot numbers, 1-based, grouped by weapon kind. Each slot lands in at most one list.
        /// Empty slots keep type 0 and no type strings, so they land in none.
        /// </summary>
        private List<int> sprayWeaponIndexes;
        private List<int> weaponCarryOverloadIndex;
        private List<int> weaponNoFireDistance;
        public EnemyPlayerAIManager(EnemyPlayerController control)
        {
            // The target is read once here; a later change of the level's player is not picked up.
            targetPlayer = MonoBasicLevel.levelManager.getPlayer();
            playerController = control;
            aimState = STATE_NORMAL_ATTACK;
            holdWeaponTime = holdWeaponDuration;


            // Strategies are built for all three slots, empty ones included, so every index 0 to 2
            // is valid. The controller's equipment array must have at least three entries.
            weaponStrategies = new WeaponAIStrategy[3];
            BasePlayerState[] states = playerController.getCharacterState().getEquipWeapon();
            // The starting slot is one plus the number of empty or item-0 slots, capped at 3.
            // Three equipped weapons give slot 1, one empty slot gives slot 2, and two or three
            // give slot 3.
            int availableWeaponNum = 1;
            for (int i = 0; i < 3; i++)
            {
                weaponStrategies[i] = new WeaponAIStrategy(states[i]);
                if (states[i] == null || states[i].getItemID() == 0)
                {
                    availableWeaponNum++;
                }
            }
            // changeWeapon runs before sortWeaponStrategy; it uses only weaponStrategies, so the
            // lists need not exist yet.
            changeWeapon(Mathf.Min(availableWeaponNum, 3));
            sortWeaponStrategy();
            interval = startInterval;
            fireDelayRestTime = 0;
            lastPlayerX = playerController.getCharacterState().getPosition().x;
        }

        /// <summary>
        /// Scans the three slots once. It finds the slot with the largest maxRecognisitionDistance,
        /// where ties keep the earlier slot, and groups slots by kind. Stored values are slot
        /// numbers, hence the -1 when indexing.
        /// </summary>
        private void sortWeaponStrategy()
        {
            nearestWeaponIndex = 1;
            farthestWeaponIndex = 1;
            sprayWeaponIndexes = new List<int>();
            weaponCarryOverloadIndex = new List<int>();
            weaponNoFireDistance = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                if (weaponStrategies[i].maxRecognisitionDistance >
                    weaponStrategies[nearestWeaponIndex - 1].maxRecognisitionDistance)
                    nearestWeaponIndex = i + 1;
                // A slot replaces the current one only when its maximum is below the current
                // slot's minimum. With slot 1 at 600/20 and slot 2 at 200/0, nothing changes,
                // since 200 is not below 20.
                if (weaponStrategies[i].maxRecognisitionDistance <
                    weaponStrategies[farthestWeaponIndex - 1].minRecognisitionDistance)
                    farthestWeaponIndex = i + 1;
                if (weaponStrategies[i].isSprayWeapon() || weaponStrategies[i].weaponType == 3)
                {
                    sprayWeaponIndexes.Add(i + 1);
                }
                else if (weaponStrategies[i].weaponType == 1)
                {
                    weaponCarryOverloadIndex.Add(i + 1);
                }
                else if (weaponStrategies[i].weaponType == 2)
                {
                    weaponNoFireDistance.Add(i + 1);
                }
            }
        }

        /// <summary>
        /// Decides which slot to hold this frame, in priority order. Low health forces a spray or
        /// type-3 slot; next, a type-1/type-2 pair reacts to whether the target is in fire;
        /// otherwise slots rotate on holdWeaponRestTime. Each branch that switches returns at once,
        /// so at most one switch happens per frame.
        /// </summary>
        public void chooseWeapon()
        {
            if (!MonoBasicLevel.levelManager.isStarted())
                return;

            holdWeaponRestTime -= Time.deltaTime;
            // An unusable weapon, or an attack box reporting no enemy ID above 0, cuts the
            // remaining hold time to at most 0.5 s, so the rotation below comes soon.
            if (!currentWeapon.getExtractResult() || playerController.getCharacterState().getAttackBox().getEnemyID() <= 0)
            {
                if (holdWeaponRestTime > StateChangeTime)
                    holdWeaponRestTime = StateChangeTime;
            }

            //switch to shortDistance weapon
            int n;
            // StateChangeTime doubles as the health threshold. At 40 of 100 HP the ratio 0.4 is
            // below 0.5, so a random spray or type-3 slot is taken unless one is already held.
            if (sprayWeaponIndexes.Count > 0 &&
                playerController.getCharacterState().getCurHP() / playerController.getCharacterState().getMaxHP() <
                StateChangeTime && !sprayWeaponIndexes.Contains(currentWeaponIndex))
            {
                n = sprayWeaponIndexes[UnityEngine.Random.Range(0, sprayWeaponIndexes.Count)];
                changeWeapon(n);
                return;
            }

            //player add carry overload buff
            if (weaponCarryOverloadIndex.Count > 0)
            {
                // This branch acts only when the slots include both a type-1 and a type-2 weapon.
                if (weaponNoFireDistance.Count > 0)
                {
                    if (targetPlayer.getInFire())
                    {
                        if (currentWeapon.weaponType != 1)
                        {
                            n = weaponCarryOverloadIndex[UnityEngine.Random.Range(0, weaponCarryOverloadIndex.Count)];
                            changeWeapon(n);
                            // Zeroing the timer means that on the first frame after the target
                            // leaves fire, a type-2 weapon can be taken.
                            changeWeaponTime = 0;
                            return;
                        }
                    }
                    else
                    {
                        changeWeaponTime -= Time.deltaTime;
                        if (currentWeapon.weaponType != 2 && changeWeaponTime <= 0)
                        {
                            n = weaponNoFireDistance[UnityEngine.Random.Range(0, weaponNoFireDistance.Count)];
                            changeWeapon(n);
                            // After this switch, the next type-2 switch needs another 20 s,
                            // counted only on frames when the target is out of fire.
                            changeWeaponTime = 20;
                            return;
                        }
                    }
                }
            }

            if (holdWeaponRestTime <= 0)
            {
                if (currentWeaponIndex == 1)
                {
                    // Random.Range with int arguments excludes the upper bound, so this yields
                    // slot 2 or 3. From slot 2 or 3 the rotation always returns to slot 1.
                    n = UnityEngine.Random.Range(2, 4);
                }
                else
                    n = 1;
                changeWeapon(n);
            }
        }

        /// <summary>
        /// Makes slot n (1 to 3) current even when its strategy failed extraction. Only a usable
        /// weapon gets a new hold time, a near-immediate fire attempt (interval 0.01) and the
        /// useWeapon call. An unusable slot leaves holdWeaponRestTime unchanged, and chooseWeapon
        /// caps it at 0.5 s, so the AI moves off that slot within about half a second.
        /// </summary>
        private void changeWeapon(int n)
        {
            currentWeaponIndex = n;
            currentWeapon = weaponStrategies[n - 1];
            if (currentWeapon.getExtractResult())
            {
                if (n == 1)
                {
                    holdWeaponRestTime = firstWeaponHoldTime;
                }
                else
                    holdWeaponRestTime = changeWeaponCD;
                interval = 0.01f;
                playerController.useWeapon(currentWeaponIndex);
            }

        }

        /// <summary>
        /// Picks movement from the current weapon's ranges and from the horizontal (x) and depth
        /// (z) distance to the target, then sends it to agentMove every frame.
        /// </summary>
        public void calculateAim()
        {
            float idealMaxD = currentWeapon.maxRecognisitionDistance;
            float idealMinD = currentWeapon.minRecognisitionDistance;
            float idealMaxZ = currentWeapon.maxAimableHeightDis;
            Vector3 sourcePos = playerController.getCharacterState().getPosition();
            Vector3 offset = targetPlayer.getPosition() - sourcePos;
            float distX = Mathf.Abs(offset.x);
            float distZ = Mathf.Abs(offset.z);

            // Counted down every frame in both states; only the random-move branch resets it.
            holdWeaponTime -= Time.deltaTime;

            switch (aimState)
            {
                case STATE_NORMAL_ATTACK:
                    changeInnerTime -= Time.deltaTime;
                    // Decisions are made every 0.15 s; between them, the last moveDir keeps being
                    // sent.
                    if (changeInnerTime <= 0)
                    {
                        changeInnerTime = 0.15f;
                        // The raw offset moves toward the target and its negation moves away. With
                        // a pistol (600/20), a target 400 away exceeds 300 and is approached. One
                        // 10 away is backed off from, and between 20 and 300 the random roll
                        // decides.
                        if (distX > idealMaxD / 2)
                            moveDir.x = offset.x;
                        else if (distX < idealMinD)
                            moveDir.x = -offset.x;
                        else
                        {
                            // A roll above 0.8 (about 20%) approaches and 0.7 to 0.8 (about 10%)
                            // retreats. In the remaining 70%, the AI moves toward the target only
                            // when getOrient() differs from (offset.x < 0), the same comparison
                            // doFire needs to match before firing; otherwise it stands still on x.
                            float rand = UnityEngine.Random.value;
                            if (rand > 0.8f)
                                moveDir.x = offset.x;
                            else if (rand > 0.7f)
                                moveDir.x = -offset.x;
                            else
                            {
                                if (playerController.getCharacterState().getOrient() != (offset.x < 0))
                                    moveDir.x = offset.x;
                                else
                                    moveDir.x = 0;
                            }
                        }
                        // lastPlayerX holds the previous frame's x, so an unchanged x while ubw()
                        // is false adds 0.15 to blendTime. Nothing else reduces it, so seven such
                        // decisions (1.05) exceed 1.
                        if (playerController.getCharacterState().getPosition().x == lastPlayerX)
                        {
                            if (!playerController.getCharacterState().ubw())
                            {
                                blendTime = blendTime + 0.15f;
                            }
                        }
                        // Once blendTime passes 1, z gets a random direction between -1 and 1 and
                        // the counter restarts. Otherwise, z heads toward the target only when the
                        // depth gap exceeds the weapon's maxAimableHeightDis.
                        if (blendTime > blendSpeartime)
                        {
                            moveDir.z = UnityEngine.Random.value * 2f - 1f;
                            blendTime = 0;
                        }
                        else if (distZ > idealMaxZ)
                            moveDir.z = offset.z;

                    }

                    break;
                case STATE_RANDOM_MOVE:
                    changeInnerTime -= Time.deltaTime;
                    if (changeInnerTime <= 0f)
                    {
                        // Random.Range for floats returns a value between the two bounds in either
                        // order, here 0.5 to 1 s. x and z are each drawn from -100 to 100.
                        changeInnerTime = UnityEngine.Random.Range(1f, 0.5f);
                        moveDir = new Vector3(UnityEngine.Random.value * 200 - 100, 0, UnityEngine.Random.value * 200 - 100);
                    }
                    if (holdWeaponTime <= 0)
                    {
                        aimState = STATE_NORMAL_ATTACK;
                        holdWeaponTime = holdWeaponDuration;
                    }

                    break;
            }
            // Recorded every frame, not only at decisions, so the stuck check compares against the
            // frame before.
            lastPlayerX = playerController.getCharacterState().getPosition().x;
            playerController.agentMove(moveDir.x, moveDir.z);
        }
        float lastPlayerX;
        float blendTime;

        /// <summary>
        /// Tries to attack with the current weapon when it is usable, the level has started and,
        /// unless the weapon allows crouch aiming, the target is in range and faced. Weapons with
        /// fireDelayTime above 0 charge first and release later; others call useWeapon once per
        /// loopInterval.
        /// </summary>
        public void doFire()
        {
            if (!currentWeapon.getExtractResult())
                return;

            if (!MonoBasicLevel.levelManager.isStarted())
                return;
            float idealMaxD = currentWeapon.maxRecognisitionDistance;
            float idealMinD = currentWeapon.minRecognisitionDistance;
            float idealMaxZ = currentWeapon.maxAimableHeightDis;
            float fireTime = currentWeapon.fireDelayTime;
            Vector3 sourcePos = playerController.getCharacterState().getPosition();
            Vector3 tarFireDelay = targetPlayer.getPosition() - sourcePos;
            float distX = Mathf.Abs(tarFireDelay.x);
            float distZ = Mathf.Abs(tarFireDelay.z);

            fireDelayRestTime -= Time.deltaTime;
            if (!currentWeapon.croucheAim)
            {
                // All of these must hold: minimum < x distance < maximum, depth gap below
                // maxAimableHeightDis, getOrient() matching (offset.x < 0), and a non-zero x
                // offset. A sniper (200/1000, 30) fires at a target 500 away and 10 deep, but not
                // at one 150 away.
                if (!(distX < idealMaxD && distX > idealMinD &&
                      distZ < idealMaxZ && (playerController.getCharacterState().getOrient() == (tarFireDelay.x < 0)) &&
                      tarFireDelay.x != 0))
                {
                    return;
                }
            }

            // Release step: once the charge has run out its fireDelayRestTime and the controller
            // reports pose state 2 for this slot, fireWeapon is called and no new attempt starts
            // this frame.
            if (fireTime > 0 && fireDelayRestTime <= 0)
            {
                if (playerController.getPlayerPoseState(currentWeaponIndex) == 2)
                {
                    playerController.fireWeapon();
                    return;
                }
            }

            if (interval <= 0)
            {
                interval = currentWeapon.loopInterval;
                // Charge step: useWeapon gets 1.2 times the delay, so a sniper's 1.2 s becomes
                // 1.44 s. The release is checked after the plain delay, so it comes due before the
                // longer time passes.
                if (fireTime > 0)
                {
                    if (playerController.getPlayerPoseState(currentWeaponIndex) != 2)
                    {
                        playerController.useWeapon(
                            currentWeaponIndex,
                            fireTime * 1.2f);
                        fireDelayRestTime = fireTime;
                    }
                }
                else
                {
                    // With loopInterval 0, as in the built-in autogun values, interval resets to 0
                    // and Update pushes it below zero. useWeapon is then called every frame the
                    // target stays in range.
                    playerController.useWeapon(currentWeaponIndex);
                }
            }
        }
    }
}
