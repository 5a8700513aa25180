/*
 * Pet_10 extends Pet_09. Setup copies the Pet_10_Data tuning values into inherited fields and
 * builds six wing states from child transforms of the pet. A trigger handler reads a skill kind
 * and its parameters into fields. An animator hook maps the playing state to a code in ryr, fires
 * random wing Shoot triggers and blends animator layer 1. PetBloodTransfer carries an hp amount in
 * sip and moves an effect toward the pet's player until it arrives, then passes the amount to the
 * player.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {

/// <summary>
/// Adds one public Transform, sin, to the Pet09WingState base; the constructor passes its arguments
/// straight to the base.
/// </summary>
public class Pet10WingState : Pet09WingState {
    public Transform sin;

    public Pet10WingState(int index, Transform wingRoot, Transform wingRootRotRoot) 
        : base(index, wingRoot, wingRootRotRoot) {
    }
}

public class Pet_10
    : Pet_09
{
    public Pet_10(GameObject obj,
               int curCharId,
               int petId,
               int level,
               int exp,
               BasicPlayer player)
        : base(obj, curCharId, petId, level, exp, player) {
        }

    /// <summary>
    /// rxj and rxh are dereferenced here, so both must already be set when this setup runs.
    /// </summary>
    protected override void __n1f596b857da60f41eaa9e152(GameObject obj, int curCharId, int petId, int level, int exp, BasicPlayer player)
        {
            ryj = Pet_10_Data.hwj;
            rxl = Pet_10_Data.hwk;
            rxo = Pet_10_Data.hwl;
            rxt = Pet_10_Data.hwm;
            rxu = Pet_10_Data.hwn;
            rxv = Pet_10_Data.hwo;
            rxw = Pet_10_Data.hwp;
            rxx = Pet_10_Data.hwq;
            rxy = Pet_10_Data.hwr;
            rxz = Pet_10_Data.hws;
            rya = Pet_10_Data.hwt;
            sgr = Pet_10_Data.hwu;
            sgs = Pet_10_Data.hwv;
            sgt = Pet_10_Data.hww;
            sgu = Pet_10_Data.hwx;
            sgx = Pet_10_Data.hwy;
            sgy = Pet_10_Data.hwz;
            shc = Pet_10_Data.hxa;
            shd = Pet_10_Data.hxb;
            shh = Pet_10_Data.hxc;
            // Unlike the plain assignments around it, shi keeps its own object and only its value
            // is copied from hxd.
            shi.value = Pet_10_Data.hxd.value;
            shj = Pet_10_Data.hxe;
            shk = Pet_10_Data.hxf;

            ryg = new Vector3(0, 130, -10);
            shn = __nbd4fc42a21f1f860a1030e6e();

            rxi = CutInData.GetCutInInfo(4);
            // Transform.Find returns null when no child matches this path under the hips.
            sgp = rxh.GetPLHips().Find("Player_01 1/UpBody/Chest");

            rxj.GetComponent<MonoPet10Scripts>().InitState(this);
            string wingFlashPath = "Pet/Skills/Wings/WingJumpFlash";
            string wingPointPath = "Pet/Skills/Wings/WingPointLingt";
            shm = new Dictionary<int, Pet09WingState>();
            // Index runs 1 to 6 to match child names; for index 3 the paths are
            // "PetRoot/Wing03_Root/ChiBang" and "PetRoot/Wing03_Root". The "0" prefix only yields
            // these names for single digits.
            for (int index = 1; index <= 6; index++)
            {
                var wing = new Pet10WingState(index, rxj.Find("PetRoot/Wing0" + index + "_Root/ChiBang"), rxj.Find("PetRoot/Wing0" + index + "_Root"));
                wing.sfw.GetComponent<MonoPet10Scripts>().InitState(this);
                // Each wing's script gets this pet and its 1-based id, the same key the wing is
                // stored under in shm.
                wing.sfw.GetComponent<MonoPet10Scripts>().SetWId(index);
                wing.sfy = wing.sfw.GetComponent<Animator>();
                wing.sgd = wing.sfw.Find("BladeTrail").GetComponent<PigeonCoopToolkit.Effects.Trails.Trail>();
                // The trail material uses 3100, the same value passed to
                // ShurikenParticleManager.zl for the blade and point effect below.
                wing.sgd.TrailData.TrailMaterial.renderQueue = 3100;
                wing.sge = wing.sfw.Find("Root/C/WingBlade");
                ShurikenParticleManager.zl(wing.sge, 3100);
                // Both effect prefabs are instantiated per wing, but only the point effect is
                // parented under the blade at local zero; the flash stays unparented here.
                wing.sgf = Object.Instantiate(AssetBundleManager.abl().apbh(wingFlashPath)) as GameObject;
                wing.sgg = Object.Instantiate(AssetBundleManager.abl().apbh(wingPointPath)) as GameObject;
                wing.sgg.transform.parent = wing.sge;
                wing.sgg.transform.localPosition = Vector3.zero;
                ShurikenParticleManager.zl(wing.sgg.transform, 3100);

                shm[index] = wing;
            }            
        }

        /// <summary>
        /// Looks up the skill kind for triggerId and stores its parameters. Parameter 0 is scaled
        /// by ryl.value and the others are stored raw. For example, if ryl.value is 100 and
        /// ysd(triggerId, 0) returns 1.5, p_wing_cut sets sgq to 150. A null or unknown kind throws
        /// InvalidStateException.
        /// </summary>
        protected override void __n7306c1520838bd3b312946c6(int triggerId)
        {
            PetMeta apmcMeta = apmc();
            string skillKind = apmcMeta.__ne77b9a9ae9e30b0dbdb6f510(triggerId);
            if (skillKind != null)
            {
                switch (skillKind)
                {
                    case "p_wing_cut":
                        sgq.value = ryl.value * apmcMeta.ysd(triggerId, 0);
                        break;
                    case "p_wing_shoot":
                        sgv.value = ryl.value * apmcMeta.ysd(triggerId, 0);
                        sgw.value = apmcMeta.ysd(triggerId, 1);
                        break;
                    case "p_wing_claw":
                        sgz.value = ryl.value * apmcMeta.ysd(triggerId, 0);
                        sha.value = apmcMeta.ysd(triggerId, 1);
                        shb.value = apmcMeta.ysd(triggerId, 2);
                        break;
                    // Both arc dance kinds write she and shf; only p_arc_dance_ss sets shg, so
                    // after the s kind shg keeps its earlier value.
                    case "p_arc_dance_s":
                        she.value = ryl.value * apmcMeta.ysd(triggerId, 0);
                        shf.value = apmcMeta.ysd(triggerId, 1);
                        break;
                    case "p_arc_dance_ss":
                        she.value = ryl.value * apmcMeta.ysd(triggerId, 0);
                        shf.value = apmcMeta.ysd(triggerId, 1);
                        shg.value = apmcMeta.ysd(triggerId, 2);
                        break;
                    default:
                        throw new MoleExceptions.InvalidStateException();
                }
                return;
            }
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// Sets ryr from the layer 0 state: Born 1, Fly 21, Attack1 to Attack3 101 to 103, Super
        /// 201. Any other state leaves ryr unchanged. When ryq equals the code of the attack now
        /// playing, ryu is reset to 0.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
            var cs = ryp.GetCurrentAnimatorStateInfo(0);
            bool ifEnableFly = false;
            bool ifEnableShootEvent = false;

            if (cs.nameHash == Animator.StringToHash("BaseLayer.Pet_10Born"))
            {
                ryr = 1;
            }
            else if (cs.nameHash == Animator.StringToHash("BaseLayer.Pet_10Fly"))
            {
                ryr = 21;
                ifEnableFly = true;
            }
            else if (cs.nameHash == Animator.StringToHash("BaseLayer.Pet_10Attack1"))
            {
                if (ryq == 101)
                {
                    ryu = 0;
                }
                ryr = 101;
            }
            else if (cs.nameHash == Animator.StringToHash("BaseLayer.Pet_10Attack2"))
            {
                if (ryq == 102)
                {
                    ryu = 0;

                    List<int> indexList = new List<int>()
                    {
                        1, 2, 3, 4, 5, 6
                    };
                    // Random.Range with ints excludes the maximum, so 1 to 3 wings fire. Each pick
                    // is removed from the list, so no wing is triggered twice. For example, if
                    // Shoot4 fires first, the next pick comes from 1, 2, 3, 5, 6.
                    for (int i = Random.Range(1, 4); i > 0; i--)
                    {
                        var rand = Random.Range(0, indexList.Count);
                        ryp.SetTrigger("Shoot" + indexList[rand]);
                        indexList.RemoveAt(rand);
                    }
                    shl = __n1f18d650d205d71d934c3646();
                }
                // The shoot flag is true for the whole Attack2 state, not only the frame that
                // fires triggers.
                ifEnableShootEvent = true;
                ryr = 102;
            }
            else if (cs.nameHash == Animator.StringToHash("BaseLayer.Pet_10Attack3"))
            {
                if (ryq == 103)
                {
                    ryu = 0;
                }
                ryr = 103;
            }
            else if (cs.nameHash == Animator.StringToHash("BaseLayer.Pet_10Super"))
            {
                // Super setup only runs when ryq equals 201, once: the super asked for is taken up.
                if (ryq == 201)
                {
                    rzv();
                    __n67399f7b7b578ddfb367d6e7();
                    rzf = apmd();
                }
                ryr = 201;
            }

            shv(ifEnableShootEvent);

            // The weight is clamped to 0..1: rxq of 120 or less gives 0, 270 or more gives 1, and
            // 195 gives 0.5.
            var targetWeight = (rxq - 120f) / 150f;
            targetWeight = Mathf.Min(targetWeight, 1);
            targetWeight = Mathf.Max(targetWeight, 0);

            // In Fly, the weight eases toward the target by a Time.deltaTime*4 fraction per call;
            // in any other state it drops to 0 at once.
            if (ifEnableFly)
            {
                ryp.SetLayerWeight(1, Mathf.Lerp(ryp.GetLayerWeight(1), targetWeight, Time.deltaTime * 4));
            }
            else
            {
                ryp.SetLayerWeight(1, 0);
            }
        }
    }

/// <summary>
/// Holds an hp amount and an effect that siv moves toward the pet's player; isEnd stops all further
/// steps.
/// </summary>
public class PetBloodTransfer {
    Vector3 movingPos;
    public BaseShurikenParticle siq;
    bool isEnd;

    BasePet pet;
    public SafeFloat sip = new SafeFloat(0f);

    public PetBloodTransfer(float _hp, Vector3 pos, BasePet _pet) {
        isEnd = false;
        sip.value = _hp;
        movingPos = pos;
        pet = _pet;

        var pos2 = movingPos;
        pos2.y += 100f;
        // The effect starts 100 units above the start point, the same lift siv keeps while the
        // effect follows movingPos.
        siq = MonoBasicLevel.levelManager.arnt().zk(57, pos2);
    }

    /// <summary>
    /// Setting siq to null makes a second call do nothing and stops siv from moving the effect.
    /// </summary>
    public void siu() {
        if (siq != null) {
            siq.__n01ba4719c80b6fe911b091a7();
            siq = null;
        }
    }
    
    public void siv() {
        if (isEnd) return;

        var charMa = (pet.__n52b8ce9529783f5de541b487() as BasicPlayer);
        // If the player's apos() is true, the transfer ends without six being called.
        if (charMa.apos()) {
            //End transfer
            siw();
            return;
        }

        var playerPos = charMa.__nbd4fc42a21f1f860a1030e6e();
        var dist = Vector3.Distance(movingPos, playerPos);
        var move_speed = Pet_11.skh*Time.deltaTime;
        // Arrival is within 15 units or within one step, so the last step never overshoots. siw
        // runs before six, so later siv calls return early.
        if (dist < 15.0f || dist < move_speed) {
            siw();

            six();
        } else {
            //移动
            var temp = new Vector2(playerPos.x - movingPos.x, playerPos.z - movingPos.z);
            temp = temp.normalized*move_speed;
            movingPos.x += temp.x;
            movingPos.z += temp.y;
            movingPos.y = movingPos.z*LevelConstants.agxh;
        }

        // The effect follows movingPos with the 100-unit lift, including on the arrival frame.
        if (siq != null) {
            var posTemp = movingPos;
            posTemp.y += 100f;
            siq.__n2b4c342f5433ebe591a1da77().position = posTemp;
        }
    }

    public void siw() {
        isEnd = true;
    }

    /// <summary>
    /// Returns true once siw has run, whether on arrival or through apos().
    /// </summary>
    public bool apmp() {
        return isEnd;
    }

    /// <summary>
    /// Reads sip.value at call time and passes it with true to the player's method.
    /// </summary>
    public void six() {
        (pet.__n52b8ce9529783f5de541b487() as BasicPlayer).__n951a5261ad98036aba4de65a(sip.value, true);
    }
}

}
