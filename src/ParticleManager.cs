/*
 * Pools visual effects for a level in two tables: template effect objects loaded from asset
 * bundles, indexed by prefab id 1..51, and ParticleRepository pools indexed by particle id 1..63.
 * EnsureRepository is the single gate to both: it maps a particle id to its prefab id through
 * ParticleData.hmi, loads that template once, then builds the pool once. The constructor
 * pre-creates a fixed base set of pools, plus the pools that the player's and hero's equipped
 * weapons, costume and passives can call on. Each spawn method ensures its pools, takes a particle
 * with GetParticle, places and starts it, and quietly does nothing when the pool hands back null.
 * Particles go back through pl(int, BaseParticle) or its aliases, and pn() tears everything down
 * and must come last.
 */
namespace QuavaVan {
    using System.Collections.Generic;
    using UnityEngine;
    /// <summary>
    /// Everything lives in the two instance arrays, so each instance loads its own templates and
    /// pools. The many overloads of pl, pm, pn and the like differ only in parameter types, so the
    /// static types of the arguments decide which effect a call makes.
    /// </summary>
    public class ParticleManager {
        /// <summary>
        /// Template instances indexed directly by prefab id, with slot 0 left empty so ids 1..51
        /// need no offset. An entry stays null until LoadPrefab fills it, and EnsureRepository
        /// reads null as "not loaded yet".
        /// </summary>
        private GameObject[] effectPrefabs;
        /// <summary>
        /// One pool per particle id, with slot 0 left empty. An entry is null until
        /// EnsureRepository creates it. Several entries can share one template when
        /// ParticleData.hmi maps their ids to the same prefab id.
        /// </summary>
        private ParticleRepository[] repositories;
        public ParticleManager() {
            effectPrefabs = new GameObject[52];
            for (int index = 1; index <= 51; index++) {
                effectPrefabs[index] = null;
            }
            // 64 slots give indices 0..63, which covers the highest particle id requested below,
            // 63 in apas.
            repositories = new ParticleRepository[64];
            for (int index = 1; index <= 63; index++) {
                repositories[index] = null;
            }
            // Pools every level gets whatever the loadout. 11 feeds the shadow overload of pl; 3,
            // 2 and 1 feed pl(Vector3, bool) and pl(Vector3); 4 and 5 feed pm(Vector3, bool); 7
            // feeds pn(Vector3, bool); 8 and 6 feed pn(Vector3). EnsureRepository does nothing for
            // a pool that already exists, so later requests for these ids cost only null checks.
            EnsureRepository(11);
            EnsureRepository(3);
            EnsureRepository(1);
            EnsureRepository(2);
            EnsureRepository(4);
            EnsureRepository(5);
            EnsureRepository(7);
            EnsureRepository(8);
            EnsureRepository(6);
            // Three id lists, one per equipment kind, and one list of attribute names gathered
            // from all of them. Ids from the player's equipment and from the level's hero are
            // simply appended, so an item equipped in both appears twice. That is harmless,
            // because every later step ends in EnsureRepository.
            List<int> weaponIds = new List<int>();
            List<int> costumeIds = new List<int>();
            List<int> passiveIds = new List<int>();
            List<string> effectNames = new List<string>();
            // Each id goes through _TransfromToExcelSuitIds or _TransfromToExcelSuitId before use,
            // and the tables read below are indexed by the converted values. The player's loadout
            // is read first, then the hero's from LevelGeneralLogicV2.
            weaponIds.AddRange(EquipmentGeneralLogic._TransfromToExcelSuitIds(PlayerGeneralLogicV2.GetEquippedWeaponIdsInList()));
            costumeIds.Add(EquipmentGeneralLogic._TransfromToExcelSuitId(PlayerGeneralLogicV2.aabp()));
            passiveIds.AddRange(EquipmentGeneralLogic._TransfromToExcelSuitIds(PlayerGeneralLogicV2.GetEquippedMachineIdsInList()));
            weaponIds.AddRange(EquipmentGeneralLogic._TransfromToExcelSuitIds(LevelGeneralLogicV2.GetHeroWeaponIDs()));
            costumeIds.Add(EquipmentGeneralLogic._TransfromToExcelSuitId(LevelGeneralLogicV2.znu()));
            passiveIds.AddRange(EquipmentGeneralLogic._TransfromToExcelSuitIds(LevelGeneralLogicV2.GetHeroPossiveIDs()));
            // For each weapon, aaqo[id] is a count and aaqp[id] holds that many attribute ids,
            // each turned into a name by GetAttributeName for the last switch. Ids of 0 or below,
            // or not below aaqo's length, are skipped, so such an id adds nothing instead of
            // indexing past the table. Example: if aaqo[7] is 2, both aaqp[7][0] and aaqp[7][1]
            // are looked up.
            for (int index = 0; index < weaponIds.Count; index++) {
                if (weaponIds[index] > 0) {
                    if (weaponIds[index] < WeaponGeneralLogicV2.aaqo.length) {
                        for (int j = 0; j < WeaponGeneralLogicV2.aaqo[weaponIds[index]]; j++) {
                            effectNames.Add(EquipmentGeneralLogicData.GetAttributeName(WeaponGeneralLogicV2.aaqp[weaponIds[index]][j]));
                        }
                    }
                }
            }
            // Same walk for the costume ids, reading the count from yng and the attribute ids from
            // ynh, bounded by yng's length.
            for (int index = 0; index < costumeIds.Count; index++) {
                if (costumeIds[index] > 0) {
                    if (costumeIds[index] < CostumeGeneralLogicV2.yng.length) {
                        for (int j = 0; j < CostumeGeneralLogicV2.yng[costumeIds[index]]; j++) {
                            effectNames.Add(EquipmentGeneralLogicData.GetAttributeName(CostumeGeneralLogicV2.ynh[costumeIds[index]][j]));
                        }
                    }
                }
            }
            // Same walk for the passive ids, through aade and aadf.
            for (int index = 0; index < passiveIds.Count; index++) {
                if (passiveIds[index] > 0) {
                    if (passiveIds[index] < PossiveGeneralLogicV2.aade.length) {
                        for (int j = 0; j < PossiveGeneralLogicV2.aade[passiveIds[index]]; j++) {
                            effectNames.Add(EquipmentGeneralLogicData.GetAttributeName(PossiveGeneralLogicV2.aadf[passiveIds[index]][j]));
                        }
                    }
                }
            }
            // Second pass over the weapons. aapc[id] is matched against weapon kind strings and
            // aapf[id] against special strings, and each match pre-creates the pools that kind
            // uses. Only aapc's length is checked, and both lookups rely on it.
            for (int index = 0; index < weaponIds.Count; index++) {
                if (weaponIds[index] > 0) {
                    if (weaponIds[index] < WeaponGeneralLogicV2.aapc.length) {
                        switch (WeaponGeneralLogicV2.aapc[weaponIds[index]]) {
                            // Pool 10 is the one pp(Vector3, bool) takes RPG smoke from, and pool
                            // 9 is the one the bomb methods take explosions from.
                            case "rpg_1" : {
                                EnsureRepository(10);
                                EnsureRepository(9);
                                break;
                            }

                            case "throw_1" : {
                                EnsureRepository(9);
                                break;
                            }

                            case "pistol_1" : 
                            case "pistol_2" : 
                            case "shotgun_1" : 
                            case "autogun_1" : 
                            case "autogun_2" : 
                            // These kinds all share pool 12, the one ps(Vector3, bool, ...) takes
                            // shells from.
                            case "sniper_1" : {
                                EnsureRepository(12);
                                break;
                            }
                        }
                        switch (WeaponGeneralLogicV2.aapf[weaponIds[index]]) {
                            // Pools 15, 13 and 14 are the ones the freeze burst, shard and freeze
                            // smoke methods (pt, po, pm(Vector3), pq and pr) take from.
                            case "freeze_arrow_1" : {
                                EnsureRepository(15);
                                EnsureRepository(13);
                                EnsureRepository(14);
                                break;
                            }

                            // The induce_ and induce_summon_ cases here use the same
                            // string-to-pool map as the switch in pl(Vector3, string). An equipped
                            // induce weapon therefore has its pool ready before that method first
                            // runs.
                            case "induce_1" : {
                                EnsureRepository(18);
                                break;
                            }

                            case "induce_2" : {
                                EnsureRepository(33);
                                break;
                            }

                            case "induce_3" : {
                                EnsureRepository(34);
                                break;
                            }

                            case "induce_4" : {
                                EnsureRepository(45);
                                break;
                            }

                            case "induce_5" : {
                                EnsureRepository(46);
                                break;
                            }

                            case "induce_6" : {
                                EnsureRepository(47);
                                break;
                            }

                            case "induce_summon_1" : {
                                EnsureRepository(28);
                                break;
                            }

                            case "induce_summon_2" : {
                                EnsureRepository(29);
                                break;
                            }

                            case "elect_shot_1" : {
                                EnsureRepository(27);
                                break;
                            }

                            // Pool 19 is the one pq, pr and ps(Vector3) take
                            // NPCBombExplodeEffectParticle from.
                            case "bomb_heal_1" : 
                            case "bomb_heal_2" : 
                            case "bomb_heal_3" : {
                                EnsureRepository(19);
                                break;
                            }

                            // Pool 17 feeds the tesla half of po(Vector3).
                            case "bomb_tesla_1" : 
                            case "bomb_tesla_2" : 
                            case "trap_tesla_1" : {
                                EnsureRepository(17);
                                break;
                            }

                            // Same pools as rpg_1: 10 for smoke and 9 for the bomb.
                            case "place_rpg_battery_1" : 
                            case "place_rpg_battery_2" : {
                                EnsureRepository(10);
                                EnsureRepository(9);
                                break;
                            }

                            case "place_autogun_battery_1" : 
                            case "place_autogun_battery_2" : 
                            case "place_autogun_battery_3" : 
                            case "place_autogun_battery_4" : 
                            case "place_autogun_battery_5" : 
                            case "place_autogun_battery_6" : 
                            case "place_autogun_battery_7" : 
                            case "place_autogun_battery_8" : 
                            case "place_autogun_battery_9" : 
                            case "place_autogun_battery_10" : 
                            case "place_autogun_battery_11" : 
                            case "place_autogun_battery_12" : {
                                EnsureRepository(12);
                                break;
                            }

                            // These strings match a case but create no pool, so they fall into
                            // neither the default path nor any other case.
                            case "place_field_battery_1" : 
                            case "place_field_battery_2" : 
                            case "place_field_battery_3" : 
                            case "place_field_battery_4" : 
                            case "place_field_battery_5" : 
                            case "place_field_battery_6" : 
                            case "place_field_battery_7" : {
                                break;
                            }

                            // spray_1..spray_3 map to pools 16, 43 and 44, as in pl(Vector3, bool,
                            // string). spray_4's pool 48 is not listed here, so it is created on
                            // its first use instead.
                            case "spray_1" : {
                                EnsureRepository(16);
                                break;
                            }

                            case "spray_2" : {
                                EnsureRepository(43);
                                break;
                            }

                            case "spray_3" : {
                                EnsureRepository(44);
                                break;
                            }
                        }
                    }
                }
            }
            // Attribute names from weapons, costume and passives share this one switch. A name
            // with no case is ignored.
            for (int index = 0; index < effectNames.Count; index++) {
                switch (effectNames[index]) {
                    // freeze and ice_shield get the same three pools as freeze_arrow_1.
                    case "freeze" : 
                    case "ice_shield" : {
                        EnsureRepository(15);
                        EnsureRepository(13);
                        EnsureRepository(14);
                        break;
                    }

                    // Pool 23 is the one pl(Transform) takes BossPlayerElectEffectParticle from.
                    case "immobilize" : {
                        EnsureRepository(23);
                        break;
                    }

                    // Pool 30 feeds apau's summoned marker.
                    case "summon" : 
                    case "induce_summon" : 
                    case "behit_summon" : {
                        EnsureRepository(30);
                        break;
                    }

                    // Pool 32 feeds apaj.
                    case "instant_kill" : {
                        EnsureRepository(32);
                        break;
                    }

                    // Pool 40 feeds apai.
                    case "decapitate" : {
                        EnsureRepository(40);
                        break;
                    }

                    // Pool 35 feeds apak, and pool 9 the bomb methods.
                    case "kill_explode" : {
                        EnsureRepository(35);
                        EnsureRepository(9);
                        break;
                    }

                    // Pool 31 feeds apav's blind marker.
                    case "blind" : {
                        EnsureRepository(31);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Instantiates the bundle asset named by ParticleData.hmh[prefabId] and keeps that
        /// instance, not the asset itself, as the template handed to pools. Ids outside 1..51 are
        /// ignored, and a filled slot is left alone, so a second call loads nothing. The inner cast
        /// gives Instantiate a GameObject, and the outer cast turns its Object result back into
        /// one. Right after creation the instance is passed -10000 through aops.
        /// </summary>
        private void LoadPrefab(int prefabId) {
            if (1 <= prefabId) {
                if (prefabId <= 51) {
                    if (effectPrefabs[prefabId] == null) {
                        GameObject prefab = Object.Instantiate(AssetBundleManager.abl().apbh(ParticleData.hmh[prefabId])
                            as GameObject)
                            as GameObject;
                        effectPrefabs[prefabId] = prefab;
                        effectPrefabs[prefabId].transform.aops(-10000f);
                    }
                }
            }
        }

        /// <summary>
        /// Two-step lazy setup keyed by particle id. ParticleData.hmi gives the prefab id. The
        /// template loads only if its slot is empty, and the pool is built only if its slot is
        /// empty, so repeated calls are cheap and ids sharing a prefab share one template. The
        /// prefab id must fall within 0..51 and the particle id within 0..63, or the array index
        /// throws.
        /// </summary>
        private void EnsureRepository(int particleId) {
            if (effectPrefabs[ParticleData.hmi[particleId]] == null) {
                LoadPrefab(ParticleData.hmi[particleId]);
                // When the template just loaded is prefab 1, the material on its BornEffect/Ground
                // child gets the shader found by that name. This sits inside the first-load
                // branch, so it runs once per template. The child must exist, because Find returns
                // null otherwise.
                if (ParticleData.hmi[particleId] == 1) {
                    effectPrefabs[1].transform.Find("BornEffect/Ground"
                    ).renderer.material.shader = Shader.Find(
                        "lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
                }
            }
            // The pool is built around the template slot that the prefab id points at, so this
            // must run after the load above.
            if (repositories[particleId] == null) {
                repositories[particleId] = new ParticleRepository(particleId, effectPrefabs[ParticleData.hmi[particleId]]);
            }
        }

        /// <summary>
        /// Public entry to EnsureRepository, so callers can warm a pool before its first spawn.
        /// </summary>
        public void pn(int particleId) {
            EnsureRepository(particleId);
        }

        /// <summary>
        /// Calls RecycleAll, which calls qh() on every pool created so far. Unlike pn(), it keeps
        /// both the pools and the templates.
        /// </summary>
        public void pl() {
            RecycleAll();
        }

        private void RecycleAll() {
            // Empty slots are skipped, so pools that were never requested are not created here.
            for (int index = 1; index <= 63; index++) {
                if (repositories[index] != null) {
                    repositories[index].qh();
                }
            }
        }

        /// <summary>
        /// Final teardown. Each pool is cleared and dropped, the pool array itself is set to null,
        /// and every loaded template is destroyed. Any later call that reads repositories,
        /// EnsureRepository included, then hits the null array, so this must be the last call made
        /// on the manager.
        /// </summary>
        public void pn() {
            for (int index = 1; index <= 63; index++) {
                if (repositories[index] != null) {
                    repositories[index].Clear();
                    repositories[index] = null;
                }
            }
            repositories = null;
            // Object.Destroy in Unity takes effect at the end of the current frame, not at once.
            for (int index = 1; index <= 51; index++) {
                if (effectPrefabs[index] != null) {
                    Object.Destroy(effectPrefabs[index]);
                }
            }
        }

        /// <summary>
        /// Calls UpdateAll on one pool. It does not call EnsureRepository, so the pool must already
        /// exist, from the constructor or an earlier spawn; otherwise the null slot throws.
        /// </summary>
        public void po(int particleId) {
            repositories[particleId].UpdateAll();
        }

        /// <summary>
        /// Returns a particle to the pool for particleId through qh. The id must be that of the
        /// pool the particle came from, and that pool must exist. Most recycle aliases at the end
        /// of the class come here.
        /// </summary>
        public void pl(int particleId, BaseParticle particle) {
            repositories[particleId].qh(particle);
        }

        /// <summary>
        /// Takes a ShadowParticle from pool 11 and hands it the target transform and the five
        /// tuning values through ze. Returns null when the pool gives nothing, so callers must
        /// handle null.
        /// </summary>
        public ShadowParticle pl(
            Transform target,
            float scale = 1f,
            bool flag = false,
            float intensity = 1f,
            float offset = 0f,
            float range = 2f
        ) {
            EnsureRepository(11);
            BaseParticle particle = repositories[11].GetParticle();
            if (particle != null) {
                ShadowParticle shadow = particle as ShadowParticle;
                shadow.ze(
                    target,
                    scale,
                    flag,
                    intensity,
                    offset,
                    range
                );
                return shadow;
            }
            return null;
        }

        /// <summary>
        /// Spawns pool 3's effect at the position, then a few drops from pool 1 that share the
        /// caller's facing and use modes 1 and 0. No drops are spawned when the main effect was not
        /// available.
        /// </summary>
        public void pl(
            Vector3 position,
            bool
                facing
        ) {
            EnsureRepository(
                3
            );
            EnsureRepository(
                1
            );
            BaseParticle
                particle = repositories[3]
                    .GetParticle();
            if (particle != null) {
                BasePreAnimatedParticle
                    effect =
                        particle as BasePreAnimatedParticle;
                effect.__nca358758f6d27e6cf4527293(
                    position,
                    facing
                );
                // The count is rolled once, in the loop's initializer. Random.Range with floats
                // returns a value in [0, 2.4], and the cast truncates it: below 1 gives no drops,
                // 1 up to 2 gives one, and 2 or more gives two, about one call in six.
                for (int count = (int)
                    Random.Range(0f, 2.4f), k = 0; k < count; k++) {
                    particle = repositories[1].GetParticle();
                    if (particle != null) {
                        BaseLiquidParticle drop = particle as BaseLiquidParticle;
                        drop.Launch(position, facing, 1, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Same shape as pl(Vector3, bool), but with pool 2 and no facing argument. The main effect
        /// faces a random way, and each of the 0 to 2 drops rolls its own facing, so drops can
        /// point opposite the effect. Random.value &gt; 0.5 is true about half the time, and drops
        /// use modes 1 and 1.
        /// </summary>
        public void pl(Vector3 position) {
            EnsureRepository(2);
            EnsureRepository(1);
            BaseParticle particle = repositories[2].GetParticle();
            if (particle != null) {
                bool facing = false;
                if (Random.value > 0.5) {
                    facing = true;
                }
                BasePreAnimatedParticle effect = particle as BasePreAnimatedParticle;
                effect.__nca358758f6d27e6cf4527293(position, facing);
                for (int count = (int)Random.Range(0f, 2.4f), k = 0; k < count; k++) {
                    particle = repositories[1].GetParticle();
                    if (particle != null) {
                        facing = false;
                        if (Random.value > 0.5) {
                            facing = true;
                        }
                        BaseLiquidParticle drop = particle as BaseLiquidParticle;
                        drop.Launch(position, facing, 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Largest splash: pool 2's effect, then three bursts that are drawn only if that effect
        /// was available. Every particle shares the caller's facing. Pools 4 and 5 are ensured here
        /// even though the constructor already creates them.
        /// </summary>
        public void pm(Vector3 position, bool facing) {
            EnsureRepository(2);
            EnsureRepository(1);
            EnsureRepository(4);
            EnsureRepository(5);
            BaseParticle particle = repositories[2].GetParticle();
            if (particle != null) {
                BasePreAnimatedParticle effect = particle as BasePreAnimatedParticle;
                effect.__nca358758f6d27e6cf4527293(position, facing);
                // Counts come from truncated rolls. 6.2..14.2 gives 6 to 14 drops from pool 1,
                // with 14 only when the roll reaches 14.0. The next loop's 4.2..8.6 gives 4 to 8
                // splashes from pool 4. The last loop's 3.6..4.4 gives 3 or 4 solid pieces from
                // pool 5, about half the time each.
                for (int dropCount = (int)Random.Range(6.2f, 14.2f), k = 0; k < dropCount; k++) {
                    particle = repositories[1].GetParticle();
                    if (particle != null) {
                        BaseLiquidParticle drop = particle as BaseLiquidParticle;
                        drop.Launch(position, facing, 2, 2);
                    }
                }
                for (int splashCount = (int)Random.Range(4.2f, 8.6f), k = 0; k < splashCount; k++) {
                    particle = repositories[4].GetParticle();
                    if (particle != null) {
                        BaseLiquidParticle splash = particle as BaseLiquidParticle;
                        splash.Launch(position, facing, 2, 2);
                    }
                }
                for (int pieceCount = (int)Random.Range(3.6f, 4.4f), k = 0; k < pieceCount; k++) {
                    particle = repositories[5].GetParticle();
                    if (particle != null) {
                        BaseSolidParticle piece = particle as BaseSolidParticle;
                        piece.aaf(position, facing, 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Takes a BornEffectParticle from pool 7 and starts it with SpawnWithEmission at z - 1,
        /// passing true and the caller's facing.
        /// </summary>
        public void pn(Vector3 position, bool facing) {
            EnsureRepository(7);
            BaseParticle particle = repositories[7].GetParticle();
            if (particle != null) {
                BornEffectParticle effect = particle as BornEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 1f);
                effect.SpawnWithEmission(spawnPosition, true, facing);
            }
        }

        /// <summary>
        /// Smaller freeze burst: pool 15's effect is resized to 0.7 and given the opposite of the
        /// caller's facing, followed by shards from pool 13.
        /// </summary>
        public void po(
            Vector3 position,
            bool
                facing
        ) {
            EnsureRepository(
                15
            );
            EnsureRepository(
                13
            );
            BaseParticle
                particle =
                    repositories[15]
                        .GetParticle();
            if (particle != null) {
                FreezeExplodeEffectParticle effect = particle as FreezeExplodeEffectParticle;
                // y comes from depth, not from position.y. With position.z = 30, z becomes 20 and
                // y becomes 20 times LevelConstants.agxh.
                Vector3 spawnPosition = new Vector3(position.x, (position.z - 10f) * LevelConstants.agxh, position.z - 10f);
                effect.ResizeScale(0.7f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, !facing);
            }
            // The 3 or 4 shards use the original position and the caller's facing with modes 2 and
            // 2. This loop sits outside the null check, so shards appear even when no freeze
            // effect was available.
            for (int count = (int)Random.Range(3.6f, 4.4f), k = 0; k < count; k++) {
                particle = repositories[13].GetParticle();
                if (particle != null) {
                    BaseSolidParticle piece = particle as BaseSolidParticle;
                    piece.aaf(
                        position,
                        facing,
                        2,
                        2
                    );
                }
            }
        }

        /// <summary>
        /// Shards only, from pool 13. Vector3 is a struct, so raising y by 110 changes only this
        /// copy, not the caller's value. Each of the 3 or 4 shards rolls its own facing and uses
        /// modes 0 and 0.
        /// </summary>
        public void pm(Vector3 position) {
            EnsureRepository(13);
            position.y += 110f;
            for (int count = (int)Random.Range(3.6f, 4.4f), k = 0; k < count; k++) {
                BaseParticle particle = repositories[13].GetParticle();
                if (particle != null) {
                    bool facing = false;
                    if (Random.value > 0.5) {
                        facing = true;
                    }
                    BaseSolidParticle piece = particle as BaseSolidParticle;
                    piece.aaf(position, facing, 0, 0);
                }
            }
        }

        /// <summary>
        /// Container explosion from pool 8 at z - 10, started with true, then pieces from pool 6
        /// raised 110 in y, each with its own random facing. The 3.2..5.2 roll truncates to 3 below
        /// 4.0 (40%), 4 below 5.0 (50%) and 5 otherwise (10%). Pieces come only when the explosion
        /// itself was obtained.
        /// </summary>
        public void pn(Vector3 position) {
            EnsureRepository(8);
            EnsureRepository(6);
            BaseParticle particle = repositories[8].GetParticle();
            if (particle != null) {
                ContainerExplodeEffectParticle effect = particle as ContainerExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
                position.y += 110f;
                for (int count = (int)Random.Range(3.2f, 5.2f), k = 0; k < count; k++) {
                    // The as cast comes before the null test, so a null from GetParticle and a
                    // particle of another type are both skipped.
                    BaseSolidParticle piece = repositories[6].GetParticle() as BaseSolidParticle;
                    if (piece != null) {
                        bool facing = false;
                        if (Random.value > 0.5f) {
                            facing = true;
                        }
                        piece.aaf(position, facing, 1, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Tesla bomb: a pool 9 bomb with color 2 at full scale at z - 8, then a
        /// TeslaExplodeEffectParticle from pool 17 at z - 10, two units further along negative z
        /// than the bomb. The tesla part is added only when the bomb was obtained.
        /// </summary>
        public void po(
            Vector3 position
        ) {
            EnsureRepository(
                9
            );
            EnsureRepository(
                17
            );
            BaseParticle
                particle =
                    repositories[9]
                        .GetParticle();
            if (particle != null) {
                BombExplodeEffectParticle bomb = particle as BombExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 8f);
                bomb.SetEffectColor(2);
                bomb.SetEffectScale(1f);
                bomb.__nca358758f6d27e6cf4527293(spawnPosition, true);
                TeslaExplodeEffectParticle tesla = repositories[17].GetParticle() as TeslaExplodeEffectParticle;
                if (tesla != null) {
                    spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                    tesla.__nca358758f6d27e6cf4527293(spawnPosition, true);
                }
            }
        }

        /// <summary>
        /// Induce bomb: a small pool 9 bomb (color 1, scale 0.3), then the effect the induce type
        /// names. The string-to-pool map matches the constructor's, and EnsureRepository covers any
        /// pool not made yet. An unknown type throws MoleExceptions.InvalidStateException after the
        /// bomb has already started. The switch runs only when the bomb was obtained, so with
        /// nothing from pool 9 even an unknown type returns quietly.
        /// </summary>
        public void pl(Vector3 position, string induceType) {
            EnsureRepository(9);
            BaseParticle particle = repositories[9].GetParticle();
            if (particle != null) {
                BombExplodeEffectParticle bomb = particle as BombExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 8f);
                bomb.SetEffectColor(1);
                bomb.SetEffectScale(0.3f);
                bomb.__nca358758f6d27e6cf4527293(spawnPosition, true);
                int particleId;
                switch (induceType) {
                    case "induce_1" : {
                        particleId = 18;
                        break;
                    }

                    case "induce_2" : {
                        particleId = 33;
                        break;
                    }

                    case "induce_3" : {
                        particleId = 34;
                        break;
                    }

                    case "induce_4" : {
                        particleId = 45;
                        break;
                    }

                    case "induce_5" : {
                        particleId = 46;
                        break;
                    }

                    case "induce_6" : {
                        particleId = 47;
                        break;
                    }

                    case "induce_summon_1" : {
                        particleId = 28;
                        break;
                    }

                    case "induce_summon_2" : {
                        particleId = 29;
                        break;
                    }

                    default : {
                        throw new MoleExceptions.InvalidStateException();
                    }
                }
                EnsureRepository(particleId);
                DummyExplodeEffectParticle dummy = repositories[particleId].GetParticle() as DummyExplodeEffectParticle;
                if (dummy != null) {
                    spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                    dummy.__nca358758f6d27e6cf4527293(spawnPosition, true);
                }
            }
        }

        /// <summary>
        /// Small bomb from pool 9 (color 1, scale 0.4), plus an NPCThrowExplodeParticle object
        /// instantiated fresh on every call. That object is not pooled and this class keeps no
        /// reference to it. It sits 5 units further along negative z than the bomb, and render
        /// queue 3100 on its first material places it after Unity's standard transparent queue of
        /// 3000.
        /// </summary>
        public void pp(Vector3 position) {
            EnsureRepository(9);
            BaseParticle particle = repositories[9].GetParticle();
            if (particle != null) {
                BombExplodeEffectParticle bomb = particle as BombExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 8f);
                bomb.SetEffectColor(1);
                bomb.SetEffectScale(0.4f);
                bomb.__nca358758f6d27e6cf4527293(spawnPosition, true);
                GameObject explosion = Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPCThrowExplodeParticle"))
                    as GameObject;
                explosion.transform.position = spawnPosition + new Vector3(0f, 0f, -5f);
                explosion.renderer.materials[0].renderQueue = 3100;
            }
        }

        /// <summary>
        /// NPC bomb from pool 19 with texture 0 and ResetParticle(1.4), then pieces from pool 20
        /// and drops from pool 21. Each count comes from its own 3.2..5.2 roll, and both sets are
        /// raised 110 in y with a random facing per particle. Pools 20 and 21 are ensured up front,
        /// even if the bomb turns out to be unavailable.
        /// </summary>
        public void pq(Vector3 position) {
            EnsureRepository(19);
            EnsureRepository(20);
            EnsureRepository(21);
            BaseParticle particle = repositories[19].GetParticle();
            if (particle != null) {
                NPCBombExplodeEffectParticle bomb = particle as NPCBombExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                bomb.UpdateTexture(0);
                bomb.ResetParticle(1.4f);
                bomb.__nca358758f6d27e6cf4527293(spawnPosition, true);
                position.y += 110f;
                for (int pieceCount = (int)Random.Range(3.2f, 5.2f), k = 0; k < pieceCount; k++) {
                    BaseSolidParticle piece = repositories[20].GetParticle() as BaseSolidParticle;
                    if (piece != null) {
                        bool facing = false;
                        if (Random.value > 0.5f) {
                            facing = true;
                        }
                        piece.aaf(position, facing, 1, 2);
                    }
                }
                for (int dropCount = (int)Random.Range(3.2f, 5.2f), k = 0; k < dropCount; k++) {
                    particle = repositories[21].GetParticle();
                    if (particle != null) {
                        BaseLiquidParticle drop = particle as BaseLiquidParticle;
                        bool facing = false;
                        if (Random.value > 0.5f) {
                            facing = true;
                        }
                        drop.Launch(position, facing, 1, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Same pool as pq(Vector3), but with texture 1 and ResetParticle(1f), placed 60 units
        /// lower in y, with no debris.
        /// </summary>
        public void pr(Vector3 position) {
            EnsureRepository(19);
            BaseParticle particle = repositories[19].GetParticle();
            if (particle != null) {
                NPCBombExplodeEffectParticle bomb = particle as NPCBombExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y - 60f, position.z - 10f);
                bomb.UpdateTexture(1);
                bomb.ResetParticle(1f);
                bomb.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
        }

        /// <summary>
        /// Texture 2 with ResetParticle(1.4), at the given height, with no debris.
        /// </summary>
        public void ps(Vector3 position) {
            EnsureRepository(19);
            BaseParticle particle = repositories[19].GetParticle();
            if (particle != null) {
                NPCBombExplodeEffectParticle bomb = particle as NPCBombExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                bomb.UpdateTexture(2);
                bomb.ResetParticle(1.4f);
                bomb.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
        }

        /// <summary>
        /// Calls the bomb overload with extra false, type 3 and scale 1. With four arguments this
        /// binds to pl(Vector3, bool, int, float), not to pl(Vector3, bool).
        /// </summary>
        public void pt(Vector3 position) {
            pl(
                position,
                false,
                3,
                1f
            );
        }

        /// <summary>
        /// Same bomb call with type 4.
        /// </summary>
        public void pu(Vector3 position) {
            pl(
                position,
                false,
                4,
                1f
            );
        }

        /// <summary>
        /// Same bomb call with type 5.
        /// </summary>
        public void pv(Vector3 position) {
            pl(
                position,
                false,
                5,
                1f
            );
        }

        /// <summary>
        /// General bomb: pool 9's effect at z - 10, with its color from type and its size from
        /// scale, then a fresh ContainerExplodeParticle object and pieces from pool 6. C# prefers
        /// an overload that needs no omitted optional parameters, so pl(position) binds to
        /// pl(Vector3) and pl(position, flag) binds to pl(Vector3, bool). The defaults here apply
        /// only to calls with three arguments.
        /// </summary>
        public void pl(
            Vector3 position,
            bool extra = false,
            int type = 1,
            float scale = 1f
        ) {
            EnsureRepository(
                9
            );
            EnsureRepository(
                6
            );
            BaseParticle
                particle =
                    repositories[9]
                        .GetParticle();
            if (particle != null) {
                BombExplodeEffectParticle bomb = particle as BombExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                bomb.SetEffectColor(type);
                bomb.SetEffectScale(scale);
                bomb.__nca358758f6d27e6cf4527293(spawnPosition, true);
                // When extra is true, the bomb's ground part is hidden through HideGround, after
                // the effect has started.
                if (extra) {
                    bomb.HideGround();
                }
                // Each call instantiates a new, unpooled container explosion that this class does
                // not track. It is placed at the raw position, then adjusted with aops using z
                // minus 30 and aopr using y plus 80, and its first material moves to render queue
                // 3100.
                GameObject explosion = Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/ContainerExplodeParticle"))
                    as GameObject;
                explosion.transform.position = position;
                explosion.transform.aops(explosion.transform.position.z - 30f);
                explosion.transform.aopr(explosion.transform.position.y + 80f);
                explosion.renderer.materials[0].renderQueue = 3100;
                // Raising y changes only this method's copy, and the explosion above was already
                // placed from the unraised value. The following 3 to 5 pieces each roll their own
                // facing.
                position.y += 110f;
                for (int count = (int)Random.Range(3.2f, 5.2f), k = 0; k < count; k++) {
                    BaseSolidParticle piece = repositories[6].GetParticle() as BaseSolidParticle;
                    if (piece != null) {
                        bool facing = false;
                        if (Random.value > 0.5) {
                            facing = true;
                        }
                        piece.aaf(position, facing, 1, 2);
                    }
                }
            }
        }

        /// <summary>
        /// RPG smoke from pool 10, placed 1 unit toward positive z, where most effects here go
        /// toward negative z.
        /// </summary>
        public void pp(Vector3 position, bool facing) {
            EnsureRepository(10);
            BaseParticle particle = repositories[10].GetParticle();
            if (particle != null) {
                RPGSmokeEffectParticle smoke = particle as RPGSmokeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z + 1f);
                smoke.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
        }

        /// <summary>
        /// Freeze smoke from pool 14, mirrored through its scale: facing true gives x = 5 and false
        /// gives x = -5, with y and z left at 1.
        /// </summary>
        public void pq(Vector3 position, bool facing) {
            EnsureRepository(14);
            BaseParticle particle = repositories[14].GetParticle();
            if (particle != null) {
                FreezeSmokeEffectParticle smoke = particle as FreezeSmokeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 1f);
                Vector3 scale = Vector3.one;
                scale.x = facing ? 5f : (-5f);
                smoke.Activate(
                    spawnPosition,
                    facing,
                    scale
                );
            }
        }

        /// <summary>
        /// Same pool and placement as pq(Vector3, bool), but with a uniform scale of 1.3 on every
        /// axis. Nothing is mirrored by scale here; only the facing flag is passed on.
        /// </summary>
        public void pr(
            Vector3 position,
            bool facing
        ) {
            EnsureRepository(
                14
            );
            BaseParticle particle = repositories[14].GetParticle();
            if (particle != null) {
                FreezeSmokeEffectParticle smoke = particle as FreezeSmokeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 1f);
                smoke.Activate(
                    spawnPosition,
                    facing,
                    1.3f * Vector3.one
                );
            }
        }

        /// <summary>
        /// Ejects one shell from pool 12 through the eight-argument aaf. The four ranges and two
        /// modes pass through unchanged, and the caller's facing is inverted.
        /// </summary>
        public void ps(Vector3 position, bool facing, Vector2 rangeA, Vector2 rangeB, Vector2 rangeC, Vector2 rangeD, int modeA, int modeB) {
            EnsureRepository(12);
            BaseSolidParticle shell = repositories[12].GetParticle() as BaseSolidParticle;
            if (shell != null) {
                shell.aaf(
                    position,
                    !facing,
                    rangeA,
                    rangeB,
                    rangeC,
                    rangeD,
                    modeA,
                    modeB
                );
            }
        }

        /// <summary>
        /// Full-size freeze burst: pool 15 resized to 1 at z - 10, keeping the caller's facing.
        /// po(Vector3, bool), by contrast, shrinks the burst to 0.7, inverts facing and derives y
        /// from depth.
        /// </summary>
        public void pt(Vector3 position, bool facing) {
            EnsureRepository(15);
            BaseParticle particle = repositories[15].GetParticle();
            if (particle != null) {
                FreezeExplodeEffectParticle effect = particle as FreezeExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                effect.ResizeScale(1f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
        }

        /// <summary>
        /// Maps a spray type to its pool: spray_1 to 16, spray_2 to 43, spray_3 to 44, spray_4 to
        /// 48. spray_null returns before any pool is touched. Any other string, null included,
        /// falls back to pool 16.
        /// </summary>
        public void pl(Vector3 position, bool facing, string sprayType) {
            int particleId;
            switch (sprayType) {
                case "spray_1" : {
                    particleId = 16;
                    break;
                }

                case "spray_2" : {
                    particleId = 43;
                    break;
                }

                case "spray_3" : {
                    particleId = 44;
                    break;
                }

                case "spray_4" : {
                    particleId = 48;
                    break;
                }

                case "spray_null" : {
                    return;
                }

                default : {
                    particleId = 16;
                    break;
                }
            }
            EnsureRepository(particleId);
            BaseParticle particle = repositories[particleId].GetParticle();
            if (particle != null) {
                SpraySmokeEffectParticle smoke = particle as SpraySmokeEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 5f);
                smoke.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
        }

        /// <summary>
        /// Self-electric effect from pool 22, with facing true when the boss's x scale is positive.
        /// After it starts, the duration goes to ResetCachedTimeSec, and the particle's transform
        /// is parented under the boss's BodyRoot child so it follows the boss. The boss must have
        /// that child, because Find returns null otherwise. Returns null when pool 22 gives
        /// nothing, since as on null yields null.
        /// </summary>
        public BossSelfElectEffectParticle pl(Transform boss, float duration) {
            EnsureRepository(22);
            Vector3 position = boss.position;
            BaseParticle particle = repositories[22].GetParticle();
            if (particle != null) {
                BossSelfElectEffectParticle effect = particle as BossSelfElectEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, (boss.localScale.x > 0f));
                effect.ResetCachedTimeSec(duration);
                // Passes the transform's own local z scale to aoqi, just before the reparenting
                // below.
                particle.__n2b4c342f5433ebe591a1da77().aoqi(particle.__n2b4c342f5433ebe591a1da77().localScale.z);
                particle.__n2b4c342f5433ebe591a1da77().parent = boss.Find("BodyRoot").transform;
            }
            return particle as BossSelfElectEffectParticle;
        }

        /// <summary>
        /// Electric effect on the player from pool 23, parented to the player transform. Facing
        /// comes from rotation rather than scale: a local y angle within 0.5 of 0 gives true. Unity
        /// reports localEulerAngles.y in 0..360, so a player turned 180 degrees, or sitting at
        /// 359.8, gives false.
        /// </summary>
        public BossPlayerElectEffectParticle pl(Transform player) {
            EnsureRepository(23);
            Vector3 position = player.position;
            BaseParticle particle = repositories[23].GetParticle();
            if (particle != null) {
                BossPlayerElectEffectParticle effect = particle as BossPlayerElectEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, (Mathf.Abs(player.localEulerAngles.y) < 0.5f));
                particle.__n2b4c342f5433ebe591a1da77().parent = player;
            }
            return particle as BossPlayerElectEffectParticle;
        }

        /// <summary>
        /// Boss summon effect from pool 24. The seal (pool 25) and transform (pool 26) methods
        /// below use the same pattern: the boss position at z - 5, facing from the sign of the
        /// boss's x scale, not parented and not returned.
        /// </summary>
        public void apat(Transform boss) {
            EnsureRepository(24);
            Vector3 position = boss.position;
            BaseParticle particle = repositories[24].GetParticle();
            if (particle != null) {
                BossSummonEffectParticle effect = particle as BossSummonEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 5f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, (boss.localScale.x > 0f));
            }
        }

        /// <summary>
        /// Seal effect, from pool 25.
        /// </summary>
        public void pm(Transform boss) {
            EnsureRepository(25);
            Vector3 position = boss.position;
            BaseParticle particle = repositories[25].GetParticle();
            if (particle != null) {
                BossSealEffectParticle effect = particle as BossSealEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 5f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, (boss.localScale.x > 0f));
            }
        }

        /// <summary>
        /// Transform effect, from pool 26.
        /// </summary>
        public void pn(Transform boss) {
            EnsureRepository(26);
            Vector3 position = boss.position;
            BaseParticle particle = repositories[26].GetParticle();
            if (particle != null) {
                BossTransformEffectParticle effect = particle as BossTransformEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 5f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, (boss.localScale.x > 0f));
            }
        }

        /// <summary>
        /// Electric sniper effect from pool 27 at z - 5. The constructor pre-creates this pool for
        /// elect_shot_1 weapons.
        /// </summary>
        public void pu(Vector3 position, bool facing) {
            EnsureRepository(27);
            BaseParticle particle = repositories[27].GetParticle();
            if (particle != null) {
                ElectSniperEffectParticle effect = particle as ElectSniperEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 5f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
        }

        /// <summary>
        /// Summoned marker from pool 30, parented to the NPC. InitEffect gets a scale of 0.27
        /// divided by the NPC's local z scale, with 0 treated as 1 so there is no division by zero.
        /// An NPC at z scale 0.5 gives 0.54, which offsets the NPC's own scale that the effect
        /// inherits once parented.
        /// </summary>
        public NPCSummonedEffectParticle apau(Transform npc) {
            EnsureRepository(30);
            Vector3 position = npc.position;
            BaseParticle particle = repositories[30].GetParticle();
            if (particle != null) {
                NPCSummonedEffectParticle effect = particle as NPCSummonedEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                effect.InitEffect(
                    spawnPosition,
                    (npc.localScale.x > 0f),
                    Vector3.one * (0.27f / (npc.localScale.z == 0f ? 1 : npc.localScale.z))
                );
                particle.__n2b4c342f5433ebe591a1da77().parent = npc;
            }
            return particle as NPCSummonedEffectParticle;
        }

        /// <summary>
        /// Blind marker from pool 31, built like apau's but with a base of 0.56. An NPC with z
        /// scale 2 gives 0.28, and a z scale of 0 counts as 1.
        /// </summary>
        public NPCBlindEffectParticle apav(Transform npc) {
            EnsureRepository(31);
            Vector3 position = npc.position;
            BaseParticle particle = repositories[31].GetParticle();
            if (particle != null) {
                NPCBlindEffectParticle effect = particle as NPCBlindEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 10f);
                effect.InitEffect(
                    spawnPosition,
                    (npc.localScale.x > 0f),
                    Vector3.one * (0.56f / (npc.localScale.z != 0f ? npc.localScale.z : 1f))
                );
                particle.__n2b4c342f5433ebe591a1da77().parent = npc;
            }
            return particle as NPCBlindEffectParticle;
        }

        /// <summary>
        /// Not pooled: each call constructs a new EvilKingEyeEffectParticle for the NPC. Its scale
        /// is 0.36 divided by the value __n80416d354a8d496f8fa74c5b returns, so a value of 0.9
        /// gives 0.4 on each axis.
        /// </summary>
        public EvilKingEyeEffectParticle pl(
            BaseNPC npc
        ) {
            EvilKingEyeEffectParticle
                effect =
                    new EvilKingEyeEffectParticle(
                        npc
                    );
            effect.SetGlobalScale(
                Vector3.one * (0.36f / npc.__n80416d354a8d496f8fa74c5b())
            );
            return effect;
        }

        /// <summary>
        /// Decapitate effect from pool 40. apaj (pool 32) and apak (pool 35) below follow the same
        /// pattern: start at the position with a z offset and return the particle, or null when the
        /// pool gives nothing. The constructor pre-creates each of these pools for its matching
        /// attribute name.
        /// </summary>
        public DecapitateEffectParticle apai(Vector3 position, bool facing) {
            EnsureRepository(40);
            Vector3 origin = position;
            BaseParticle particle = repositories[40].GetParticle();
            if (particle != null) {
                DecapitateEffectParticle effect = particle as DecapitateEffectParticle;
                Vector3 spawnPosition = new Vector3(origin.x, origin.y, origin.z - 10f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
            return particle as DecapitateEffectParticle;
        }

        /// <summary>
        /// Instant-kill effect from pool 32 at z - 10.
        /// </summary>
        public InstantKillEffectParticle apaj(Vector3 position, bool facing) {
            EnsureRepository(32);
            Vector3 origin = position;
            BaseParticle particle = repositories[32].GetParticle();
            if (particle != null) {
                InstantKillEffectParticle effect = particle as InstantKillEffectParticle;
                Vector3 spawnPosition = new Vector3(origin.x, origin.y, origin.z - 10f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
            return particle as InstantKillEffectParticle;
        }

        /// <summary>
        /// Placed at z - 15, further along negative z than the -10 the other two use.
        /// </summary>
        public WeaponDieExplodeEffectParticle apak(Vector3 position, bool facing) {
            EnsureRepository(35);
            Vector3 origin = position;
            BaseParticle particle = repositories[35].GetParticle();
            if (particle != null) {
                WeaponDieExplodeEffectParticle effect = particle as WeaponDieExplodeEffectParticle;
                Vector3 spawnPosition = new Vector3(origin.x, origin.y, origin.z - 15f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
            return particle as WeaponDieExplodeEffectParticle;
        }

        /// <summary>
        /// NPC fire smoke from pool 36. The sword effect from pool 37 below matches it: 1 unit
        /// toward positive z, nothing returned.
        /// </summary>
        public void pv(Vector3 position, bool facing) {
            EnsureRepository(36);
            BaseParticle particle = repositories[36].GetParticle();
            if (particle != null) {
                NPC270FireSmokeParticle effect = particle as NPC270FireSmokeParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z + 1f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
        }

        public void pw(Vector3 position, bool facing) {
            EnsureRepository(37);
            BaseParticle particle = repositories[37].GetParticle();
            if (particle != null) {
                NPC290SwordEffectParticle effect = particle as NPC290SwordEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z + 1f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
        }

        /// <summary>
        /// Laser from pool 38, started at z + 1 and then attached to the collision through
        /// AttachTo. Returns the laser, or null when the pool gives nothing.
        /// </summary>
        public BossLaserEffectParticle pl(
            Vector3 position,
            bool
                facing,
            ICollision
                collision
        ) {
            EnsureRepository(
                38
            );
            BaseParticle
                particle =
                    repositories[38]
                        .GetParticle();
            if (particle != null) {
                BossLaserEffectParticle laser = particle as BossLaserEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z + 1f);
                laser.__nca358758f6d27e6cf4527293(spawnPosition, facing);
                laser.AttachTo(collision);
            }
            return particle as BossLaserEffectParticle;
        }

        /// <summary>
        /// Spear effect from pool 39 at z + 1, with the caller's facing.
        /// </summary>
        public void px(Vector3 position, bool facing) {
            EnsureRepository(39);
            BaseParticle particle = repositories[39].GetParticle();
            if (particle != null) {
                BossSpearEffectParticle effect = particle as BossSpearEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z + 1f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, facing);
            }
        }

        /// <summary>
        /// Not pooled: each call instantiates a new engine object from the bundle and returns its
        /// transform. The manager keeps no reference, so only the caller can destroy it. Both this
        /// method and apah name the object EngineParticle, so a lookup by name cannot tell the two
        /// apart.
        /// </summary>
        public Transform apag() {
            GameObject engine = Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/EngineParticle"))
                as GameObject;
            engine.name = "EngineParticle";
            engine.transform.renderer.materials[0].renderQueue = 3100;
            return engine.transform;
        }

        /// <summary>
        /// Same as apag, but from the WideEngineParticle asset.
        /// </summary>
        public Transform apah() {
            GameObject engine = Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/WideEngineParticle"))
                as GameObject;
            engine.name = "EngineParticle";
            engine.transform.renderer.materials[0].renderQueue = 3100;
            return engine.transform;
        }

        /// <summary>
        /// Spring effect from pool 41 at z + 1, started with true as facing, then bound to the
        /// target through SetOwner.
        /// </summary>
        public void pl(Vector3 position, Transform target) {
            EnsureRepository(41);
            BaseParticle particle = repositories[41].GetParticle();
            if (particle != null) {
                NPCSpringEffect spring = particle as NPCSpringEffect;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z + 1f);
                spring.__nca358758f6d27e6cf4527293(spawnPosition, true);
                spring.SetOwner(target);
            }
        }

        /// <summary>
        /// Laser from pool 42 at the exact position, with length and color handed to InitEffect.
        /// Returns the laser, or null when the pool gives nothing.
        /// </summary>
        public NPCLaserEffect pl(Vector3 position, bool facing, float length, Color color) {
            EnsureRepository(42);
            BaseParticle particle = repositories[42].GetParticle();
            if (particle != null) {
                NPCLaserEffect laser = particle as NPCLaserEffect;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                laser.InitEffect(spawnPosition, facing, length, color);
            }
            return particle as NPCLaserEffect;
        }

        /// <summary>
        /// Reflex damage effect from pool 49, raised 100 in y at z - 5, started with false as
        /// facing whatever the caller's side.
        /// </summary>
        public void pw(Vector3 position) {
            EnsureRepository(49);
            BaseParticle
                particle =
                    repositories[49]
                        .GetParticle();
            if (particle != null) {
                ReflexDamageEffectParticle effect = particle as ReflexDamageEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y + 100f, position.z - 5f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, false);
            }
        }

        /// <summary>
        /// Pool 50 effect at the exact position, with the caller's facing inverted.
        /// </summary>
        public void py(Vector3 position, bool facing) {
            EnsureRepository(50);
            BaseParticle particle = repositories[50].GetParticle();
            if (particle != null) {
                GungnirEffectParticle effect = particle as GungnirEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, !facing);
            }
        }

        /// <summary>
        /// The NPC420 methods (pools 51 to 57) share one pattern: take from the pool and start at
        /// the position with true as facing; the Create, ap- and Stone variants also return the
        /// particle, or null. Only this spare effect and apan's place-ground effect are offset, to
        /// z - 5.
        /// </summary>
        public NPC420SpareEffectParticle CreateSpareEffect(Vector3 position) {
            EnsureRepository(51);
            BaseParticle particle = repositories[51].GetParticle();
            if (particle != null) {
                NPC420SpareEffectParticle effect = particle as NPC420SpareEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 5f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
            return particle as NPC420SpareEffectParticle;
        }

        /// <summary>
        /// Teleport effect from pool 53. ClearAt at the end of the class also comes here.
        /// </summary>
        public void px(Vector3 position) {
            EnsureRepository(53);
            BaseParticle
                particle =
                    repositories[53]
                        .GetParticle();
            if (particle != null) {
                NPC420TeleportEffectParticle effect = particle as NPC420TeleportEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
        }

        /// <summary>
        /// Teleport ground effect from pool 57, at the exact position.
        /// </summary>
        public void py(Vector3 position) {
            EnsureRepository(57);
            BaseParticle
                particle =
                    repositories[57]
                        .GetParticle();
            if (particle != null) {
                NPC420TeleportGroundEffectParticle effect = particle as NPC420TeleportGroundEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
        }

        public NPC420PlaceEffectParticle apam(Vector3 position) {
            EnsureRepository(52);
            BaseParticle particle = repositories[52].GetParticle();
            if (particle != null) {
                NPC420PlaceEffectParticle effect = particle as NPC420PlaceEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
            return particle as NPC420PlaceEffectParticle;
        }

        public NPC420PlaceGroundEffectParticle apan(Vector3 position) {
            EnsureRepository(54);
            BaseParticle particle = repositories[54].GetParticle();
            if (particle != null) {
                NPC420PlaceGroundEffectParticle effect = particle as NPC420PlaceGroundEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 5f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
            return particle as NPC420PlaceGroundEffectParticle;
        }

        public void PlayNPC420Flash(Vector3 position) {
            EnsureRepository(55);
            BaseParticle particle = repositories[55].GetParticle();
            if (particle != null) {
                NPC420ThrowEffectParticle effect = particle as NPC420ThrowEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
        }

        public NPC420ThrowGroundEffectParticle PlayNPC420Stone(Vector3 position) {
            EnsureRepository(56);
            BaseParticle
                particle =
                    repositories[56]
                        .GetParticle();
            if (particle != null) {
                NPC420ThrowGroundEffectParticle effect = particle as NPC420ThrowGroundEffectParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
            return particle as NPC420ThrowGroundEffectParticle;
        }

        /// <summary>
        /// Pool 58 effect at z - 5, started with true and not returned.
        /// </summary>
        public void qa(Vector3 position) {
            EnsureRepository(58);
            BaseParticle
                particle =
                    repositories[58]
                        .GetParticle();
            if (particle != null) {
                NPC440FlyCutterParticle effect = particle as NPC440FlyCutterParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z - 5f);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
        }

        /// <summary>
        /// Pool 59 effect at the exact position, started with true.
        /// </summary>
        public void qb(Vector3 position) {
            EnsureRepository(59);
            BaseParticle particle = repositories[59].GetParticle();
            if (particle != null) {
                RunCoinMagnetedParticle effect = particle as RunCoinMagnetedParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
        }

        /// <summary>
        /// Pool 60 effect at the exact position. Returns it, or null when the pool gives nothing.
        /// </summary>
        public NPC460MagicCircleParticle CreateNPC460MagicCircleParticle(Vector3 position) {
            EnsureRepository(60);
            BaseParticle
                particle =
                    repositories[60]
                        .GetParticle();
            if (particle != null) {
                NPC460MagicCircleParticle effect = particle as NPC460MagicCircleParticle;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
            return particle as NPC460MagicCircleParticle;
        }

        /// <summary>
        /// The three NPC480 blade effects use pools 61, 62 and 63; 63 is the highest index the
        /// 64-slot pool array holds.
        /// </summary>
        public NPC480BladeUp apaq(Vector3 position) {
            EnsureRepository(61);
            BaseParticle
                particle =
                    repositories[61]
                        .GetParticle();
            if (particle != null) {
                NPC480BladeUp effect = particle as NPC480BladeUp;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
            return particle as NPC480BladeUp;
        }

        public NPC480BladeSweep apar(Vector3 position) {
            EnsureRepository(62);
            BaseParticle
                particle =
                    repositories[62]
                        .GetParticle();
            if (particle != null) {
                NPC480BladeSweep effect = particle as NPC480BladeSweep;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
            return particle as NPC480BladeSweep;
        }

        public NPC480BladeImpact apas(Vector3 position) {
            EnsureRepository(63);
            BaseParticle
                particle =
                    repositories[63]
                        .GetParticle();
            if (particle != null) {
                NPC480BladeImpact effect = particle as NPC480BladeImpact;
                Vector3 spawnPosition = new Vector3(position.x, position.y, position.z);
                effect.__nca358758f6d27e6cf4527293(spawnPosition, true);
            }
            return particle as NPC480BladeImpact;
        }

        /// <summary>
        /// A set, so enabling the same effect twice keeps one entry, and disabling an effect that
        /// is not in it does nothing. Only SetOutlineEnabled changes it.
        /// </summary>
        private HashSet<GameObject> outlinedEffects = new HashSet<GameObject>();

        /// <summary>Draws every material of the effect's renderers in the given render queue.</summary>
        public void Register(GameObject effect, int renderQueue) {
            // renderer.materials gives each renderer its own material instances, so the new queue
            // affects only this effect and not other objects sharing the material.
            // GetComponentsInChildren without arguments skips inactive children, so their
            // renderers keep their old queue.
            foreach (Renderer renderer in effect.GetComponentsInChildren<Renderer>()) {
                foreach (Material material in renderer.materials) {
                    material.renderQueue = renderQueue;
                }
            }
        }

        /// <summary>Marks whether the effect is drawn with an outline.</summary>
        public void SetOutlineEnabled(GameObject effect, bool enabled) {
            // true adds the effect to outlinedEffects and false removes it.
            if (enabled) {
                outlinedEffects.Add(effect);
            } else {
                outlinedEffects.Remove(effect);
            }
        }

        // The members above under the names their callers use.
        public void Recycle(int particleId, BaseParticle particle) { pl(particleId, particle); }
        /// <summary>
        /// Returns the particle at once, exactly as Recycle does; nothing here delays it.
        /// </summary>
        public void RecycleOverTime(int particleId, BaseParticle particle) { pl(particleId, particle); }
        public void ReleaseParticle(int particleId, BaseParticle particle) { pl(particleId, particle); }
        public void RecycleBaseParticle(int particleId, BaseParticle particle) { pl(particleId, particle); }
        /// <summary>
        /// The shadow aliases map length to scale, facing to the flag, and a, b, c to intensity,
        /// offset and range in that order. They return what pl gives, which can be null.
        /// </summary>
        public ShadowParticle AddShadow(Transform owner, float length, bool facing, float a, float b, float c) { return pl(owner, length, facing, a, b, c); }
        public ShadowParticle spawnParticle(Transform owner, float length, bool facing, float a, float b, float c) { return pl(owner, length, facing, a, b, c); }
        public ShadowParticle PlayPrefab(Transform owner, float length, bool facing, float a, float b, float c) { return pl(owner, length, facing, a, b, c); }
        /// <summary>
        /// This Register takes a Transform and six values, so it does not clash with
        /// Register(GameObject, int) above; the argument types pick which one runs.
        /// </summary>
        public ShadowParticle Register(Transform owner, float length, bool facing, float a, float b, float c) { return pl(owner, length, facing, a, b, c); }
        public ShadowParticle PlayShadowParticle(Transform owner, float length, bool facing, float a, float b, float c) { return pl(owner, length, facing, a, b, c); }
        /// <summary>
        /// Binds to the bomb overload pl(Vector3, bool, int, float). The facing argument becomes
        /// extra, so true hides the bomb's ground, and count becomes the color passed to
        /// SetEffectColor. playEffect and spawnParticle below do the same.
        /// </summary>
        public void BirthGlitterTwinkle(Vector3 position, bool facing, int count, float scale) { pl(position, facing, count, scale); }
        public void playEffect(Vector3 position, bool facing, int count, float scale) { pl(position, facing, count, scale); }
        public void spawnParticle(Vector3 position, bool facing, int count, float scale) { pl(position, facing, count, scale); }
        /// <summary>
        /// Forwards to ps, which inverts the facing it is given.
        /// </summary>
        public void createBulletCaseFlyWorldSfx(Vector3 position, bool facing, Vector2 a, Vector2 b, Vector2 c, Vector2 d, int e, int f) { ps(position, facing, a, b, c, d, e, f); }
        /// <summary>
        /// Forwards to the boss self-electric overload, so owner needs a BodyRoot child.
        /// </summary>
        public BossSelfElectEffectParticle SpawnBossSelfElectEffect(Transform owner, float duration) { return pl(owner, duration); }
        /// <summary>
        /// Forwards to the pool 42 laser; the result can be null.
        /// </summary>
        public NPCLaserEffect SpawnLaserEffect(Vector3 position, bool facing, float length, Color color) { return pl(position, facing, length, color); }
        public ShadowParticle CreateShadow(Transform owner, float length, bool facing, float a, float b, float c) { return pl(owner, length, facing, a, b, c); }
        public ShadowParticle PlayEffect(Transform owner, float length, bool facing, float a, float b, float c) { return pl(owner, length, facing, a, b, c); }
        public ShadowParticle PlaySurroundParticle(Transform owner, float length, bool facing, float a, float b, float c) { return pl(owner, length, facing, a, b, c); }
        /// <summary>
        /// Same bomb overload as BirthGlitterTwinkle: extra hides the ground and type picks the
        /// color.
        /// </summary>
        public void PlaySurroundParticle(Vector3 position, bool extra, int type, float scale) { pl(position, extra, type, scale); }

        // Shuriken effects (ids of ShurikenParticleData) that callers ask of this manager: the
        // level's shuriken manager makes and takes them back.
        private static ShurikenParticleManager Shuriken() { return MonoBasicLevel.levelManager.arnt(); }
        /// <summary>
        /// Each shuriken call looks up the level's shuriken manager again through arnt and forwards
        /// to zk. count is passed through as given, null included, and zk's result is returned
        /// unchanged.
        /// </summary>
        public BaseShurikenParticle CreateParticle(int particleId, Vector3 position, int? count = null) { return Shuriken().zk(particleId, position, count); }
        public BaseShurikenParticle CreateEffect(int particleId, Vector3 position, int? count = null) { return Shuriken().zk(particleId, position, count); }
        public BaseShurikenParticle PlayEffectAt(int particleId, Vector3 position, int? count = null) { return Shuriken().zk(particleId, position, count); }
        /// <summary>
        /// This method, Spawn and Play give count no default, so callers must pass it, even as
        /// null.
        /// </summary>
        public BaseShurikenParticle CreateShootEffect(int particleId, Vector3 position, int? count) { return Shuriken().zk(particleId, position, count); }
        public BaseShurikenParticle PlayParticle(int particleId, Vector3 position, int? count = null) { return Shuriken().zk(particleId, position, count); }
        public BaseShurikenParticle Spawn(int particleId, Vector3 position, int? count) { return Shuriken().zk(particleId, position, count); }
        public BaseShurikenParticle Play(int particleId, Vector3 position, int? count) { return Shuriken().zk(particleId, position, count); }
        /// <summary>
        /// Calls the two-argument zk and passes no count.
        /// </summary>
        public BaseShurikenParticle CreateShurikenParticle(int particleId, Vector3 position) { return Shuriken().zk(particleId, position); }
        /// <summary>
        /// The static type of the particle picks the DeleteParticle overload: a BaseParticle goes
        /// back to this manager's pool, and a BaseShurikenParticle goes to the shuriken manager.
        /// </summary>
        public void DeleteParticle(int particleId, BaseParticle particle) { pl(particleId, particle); }
        public void DeleteParticle(int particleId, BaseShurikenParticle particle) { Shuriken().zk(particleId, particle); }
        public void RecycleEffect(int particleId, BaseShurikenParticle particle) { Shuriken().zk(particleId, particle); }
        public void Despawn(int particleId, BaseShurikenParticle particle) { Shuriken().zk(particleId, particle); }
        public void DestroyShurikenParticle(int particleId, BaseShurikenParticle particle) { Shuriken().zk(particleId, particle); }
        /// <summary>
        /// Forwards to pp(Vector3). It removes nothing; instead it spawns the small bomb and a new
        /// NPC throw explosion at the position.
        /// </summary>
        public void RemoveShadow(Vector3 position) { pp(position); }
        /// <summary>A field attack flashes the whole screen, which the level's UI draws; the flash looks the same either way the caster faces.</summary>
        public void FlashScreen(bool facingRight) { MonoBasicLevel.levelManager.arnj().FlashScreen(); }
        /// <summary>A decoy that goes leaves with the teleport effect at its spot.</summary>
        public void ClearAt(Vector3 position) { px(position); }
    }
}
