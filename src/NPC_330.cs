/*
 * Sets up a level-scaled enemy built on NPC_320 and runs two of its per-call behaviours. The
 * constructor fills stats and timing values, some looked up from NPC_330_Data by the current level
 * ID, before handing its arguments to base.func_aa7. After that it sets effect values and animator
 * state names, loads three one-shot sounds into var_1b1, and calls CutIntoSegments. func_abc
 * attaches a light quad to a head bone on its first successful call and then drives a Flasher on
 * it. func_ac0 counts var_3e4 down by frame time and spawns a pair of objects just outside the
 * horizontal bounds on each expiry.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class NPC_330 : NPC_320
    {
        // Methods
        public NPC_330(GameObject npcPrefab, int levelCreationIndex, int npcCreationIndex, bool isLeaderNpc, int entityId, List<int> battleEventIdList, List<int> battleEvent2IdList, List<int> attrIdList, List<int> attrModifierIdList, List<int> attrModifier2IdList, bool is_limit, bool is_limit_x, int limit_xxx)
        {
            // The current level ID is the only key for the NPC_330_Data lookups below, so these
            // stats vary per level while the literal values stay fixed.
            int grade = MonoBasicLevel.levelManager.getCurrLevelID();
            this.pd = 60;
            this.velocity = NPC_330_Data.get_speed(grade);
            this.attackPower = 100;
            this.var_388 = 66f;
            this.var_390 = 50f;
            this.var_3A0 = 120f;
            this.var_3B0 = 1f;
            this.var_394_118 = 866f;
            this.firepower = NPC_330_Data.get_metal_attack(grade);
            this.physical_defence = NPC_330_Data.get_metal_defence(grade);
            this.var_424_89 = 0.8f;
            this.metal_attack = NPC_330_Data.get_physical_attack(grade);
            // The values assigned above are in place before this base setup call, and everything
            // below is assigned after it returns.
            base.func_aa7(npcPrefab, 0x30002000, levelCreationIndex, npcCreationIndex, entityId, battleEventIdList, battleEvent2IdList, attrIdList, attrModifierIdList, attrModifier2IdList, is_limit, is_limit_x, limit_xxx);
            this.effect_box = new float[] { 0.833f, 0f, 0f, 3.4f };
            this.flyingSpeed = 2.5f;
            this.var_3ec = 1f;
            this.var_418 = 2f;
            this.var_3fc = 130f;
            this.var_404 = 1f;
            this.var_40c = 4f;
            this.var_410_86 = 0.5f;
            this.var_468 = "BaseLayer.NPC_330Born";
            this.var_484 = "BaseLayer.NPC_330Run";
            this.var_488 = "BaseLayer.NPC_330Die";
            this.var_3d8 = "BaseLayer.NPC_330Conjure_1";
            this.var_3dc = "BaseLayer.NPC_330Conjure_Loop";
            this.var_3e0 = "BaseLayer.NPC_330Conjure_2";
            // Each sound prefab is loaded and instantiated, then its AudioSource has looping
            // turned off and is appended to var_1b1, so the three clips take consecutive positions
            // in this order.
            AudioSource var = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().var_3ef("Audio/Sound/NPCEffect/BossGhost")) as GameObject).GetComponent<AudioSource>();
            var.loop = false;
            this.var_1b1.Add(var);
            var = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().var_3ef("Audio/Sound/Player/Weapons/WingmanFire")) as GameObject).GetComponent<AudioSource>();
            var.loop = false;
            this.var_1b1.Add(var);
            var = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().var_3ef("Audio/Sound/Player/Characters/UntouchEffect")) as GameObject).GetComponent<AudioSource>();
            var.loop = false;
            this.var_1b1.Add(var);
            base.CutIntoSegments(isLeaderNpc);
            this.__ring = null;
        }

        // Fields
        protected static readonly Vector2[] lightEffectUvs = new Vector2[] { new Vector2(0f, 0.203125f), new Vector2(0.44140625f, 1f), new Vector2(0.44140625f, 0.203125f), new Vector2(0f, 1f) };

        // Methods
        protected override void func_abc()
        {
            // The setup runs only while ring0 is null, so once the quad exists, later calls go
            // straight to the flasher.
            if (this.ring0 == null)
            {
                Transform var = this.rootTransform.Find("BodyRoot/UpBody/Head/Front_Hair/Front_Hair_J");
                // If the hair bone is absent, ring0 stays null and the Flasher below is not
                // created.
                if (var != null)
                {
                    this.ring0 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().var_3ef("Effect/Particle/NPCLightEffect")) as GameObject;
                    Mesh var2 = this.ring0.GetComponent<MeshFilter>().mesh;
                    // Unity requires the UV array length to match the vertex count, so the prefab
                    // mesh must have four vertices; u spans 0 to 0.44140625 and v spans 0.203125
                    // to 1.
                    var2.uv = lightEffectUvs;
                    this.ring0.transform.parent = var;
                    // The quad is offset sideways by 4.22 in the direction func_bc6 selects. With
                    // the bone at (100, 200, 0) and func_bc6 false, it lands at (95.78, 147.25,
                    // -0.5).
                    this.ring0.transform.position = new Vector3(var.position.x + (!this.func_bc6() ? -4.22f : 4.22f), var.position.y - 52.75f, var.position.z - 0.5f);
                    this.ring0.transform.localScale = Vector3.one;
                    // Alpha 0 keeps the quad invisible until the flasher raises it.
                    this.ring0.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f, 0f));
                }
                if (this.flasher == null && this.ring0 != null)
                {
                    // Opaque white is the flash colour and transparent white the rest colour, with
                    // timing values taken from NPC_320.highlightFlasherPara.
                    this.flasher = new Flasher(this.ring0.renderer, new Color(1f, 1f, 1f, 1f), NPC_320.highlightFlasherPara[0], NPC_320.highlightFlasherPara[1], NPC_320.highlightFlasherPara[2], 2, new Color? (new Color(1f, 1f, 1f, 0f)), NPC_320.highlightFlasherPara[3], true);
                }
            }
            if (this.flasher != null)
            {
                if (!this.flasher.IsFlashing())
                {
                    // Restarts the flasher with a large count (9999) whenever IsFlashing reports it
                    // as not running.
                    this.flasher.StartFlash(0x270f);
                }
            }
            if (this.flasher != null)
            {
                // The flash advances only when func_abc is called, so its pace follows that call
                // rate.
                this.flasher.Update();
            }
        }

        /// <summary>
        /// Every var_3e4 seconds, spawns one object left of minX and one right of maxX at random
        /// heights, then plays sound 5.
        /// </summary>
        protected override void func_ac0()
        {
            // The level bounds are read on every call, even when the timer has not expired.
            float minY = MonoBasicLevel.levelManager.arof();
            float maxY = MonoBasicLevel.levelManager.aroh();
            float maxX = MonoBasicLevel.levelManager.arol();
            float minX = MonoBasicLevel.levelManager.aroj();
            this.var_3e4 -= Time.deltaTime;
            if (this.var_3e4 <= 0f)
            {
                // The timer is reset rather than added to, so any overshoot is dropped. With the
                // constructor's 1 and 1, the interval is 1 second. A zero var_404 gives infinity,
                // and the timer then never expires.
                this.var_3e4 = this.var_3ec / this.var_404;
                DynamicObjectManager objectManager = MonoBasicLevel.levelManager.func_acb();
                // The cast truncates toward zero. With minX at 0, a draw of -150.7 gives -150.
                int leftX = (int) UnityEngine.Random.Range(minX - 200f, minX);
                int leftY = (int) UnityEngine.Random.Range(minY, maxY);
                // The last argument is -1 for the left spawn and 1 for the right spawn.
                objectManager.func_ace(leftX, leftY, this.func_bc9(), -1);
                DynamicObjectManager secondManager = MonoBasicLevel.levelManager.func_acb();
                int rightX = (int) UnityEngine.Random.Range(maxX, maxX + 200f);
                float rightY = UnityEngine.Random.Range(minY, maxY);
                secondManager.func_ace(rightX, (int) rightY, this.func_bc9(), 1);
                // Each spawn round plays sound 5, as NPC_320's wave does.
                base.showHintDieDustCloud(5, false);
            }
        }
    }
}
