/*
 * Specializes Pet_07 by overriding three hooks: setup, per-skill parameters and a per-frame step.
 * Setup copies Pet_08_Data values into inherited fields, builds a GunFirer over a gun-fire effect
 * shared through a static on Pet_07, and hands the pet to its MonoPet08Scripts component. The
 * skill step fills skill fields from PetMeta. The frame step ticks the gun firer and a timer, then
 * turns the animator's current state into a code in ryr.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class Pet_08 : Pet_07
    {
        public Pet_08(GameObject petGo, int entityId, int runtimeId, int petId, int targetId, BasicPlayer player) :
            base(petGo, entityId, runtimeId, petId, targetId, player)
        {
        }

        protected override void __nb600378ffe502ea8cfe69061(GameObject petGo, int entityId, int runtimeId,
            int petId, int targetId, BasicPlayer player)
        {
            this.ryj = Pet_08_Data.hus;
            this.rxl = Pet_08_Data.hut;
            this.rxo = Pet_08_Data.huu;
            this.rxt = Pet_08_Data.huv;
            this.rxu = Pet_08_Data.huw;
            this.rxv = Pet_08_Data.hux;
            this.rxw = Pet_08_Data.huy;
            this.rxx = Pet_08_Data.huz;
            this.rxy = Pet_08_Data.hva;
            this.rxz = Pet_08_Data.hvb;
            this.rya = Pet_08_Data.hvc;
            this.sdz.value = Pet_08_Data.hvd.value;
            this.sea.value = Pet_08_Data.hve;
            this.seb = Pet_08_Data.hvf;
            this.sec = Pet_08_Data.hvg;
            this.sed = Pet_08_Data.hvh;
            this.seg.value = Pet_08_Data.hvi.value;
            this.seh.value = Pet_08_Data.hvj.value;
            this.sei.value = Pet_08_Data.hvk;
            this.sej.value = Pet_08_Data.hvl;
            this.ser = "Pet/Skills/Bomb/Pet08Bomb";
            this.ryf = 39;
            this.ryg = new Vector3(125, 220, -10);
            this.rxi = CutInData.GetCutInInfo(3);
            // rzc is bound to this instance's rzr.
            this.rzc = new System.Action(this.rzr);

            // The effect lives in a static field, so only the first pet to reach this line
            // instantiates it; later pets reuse the same GameObject.
            if (Pet_07.sep == null)
            {
                Pet_07.sep = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/GunFire/GunEffect_04"))) as GameObject;
            }
            
            // seq is updated every frame, so this setup has to run before the frame step.
            this.seq = new GunFirer(2, Pet_07.sep, 0, this);
            apmi(1);
            // The GameObject in rxj must carry a MonoPet08Scripts component, or this call throws.
            this.rxj.GetComponent<MonoPet08Scripts>().InitState(this);
        }

        protected override void __n7306c1520838bd3b312946c6(int skillIndex)
        {
            PetMeta meta = this.apmc();
            
            // A null name or one that matches no case below throws InvalidStateException.
            string skillName = meta.__ne77b9a9ae9e30b0dbdb6f510(skillIndex);
            if (skillName != null)
            {
                switch (skillName)
                {
                    case "p_carron_bomb":
                        // The first skill value is scaled by ryl; with ryl.value 100 and ysd
                        // returning 1.5, sdy becomes 150.
                        this.sdy.value = this.ryl.value * meta.ysd(skillIndex, 0);
                        break;
                    case "p_strike":
                        this.see.value = this.ryl.value * meta.ysd(skillIndex, 0);
                        // Unlike the first value, the second is taken from PetMeta unscaled.
                        this.sef.value = meta.ysd(skillIndex, 1);
                        break;
                    case "p_laser_s":
                        this.sek.value = this.ryl.value * meta.ysd(skillIndex, 0);
                        this.sel.value = meta.ysd(skillIndex, 1);
                        break;
                    case "p_laser_ss":
                        // Fills the same two fields as p_laser_s, then two more unscaled values.
                        this.sek.value = this.ryl.value * meta.ysd(skillIndex, 0);
                        this.sel.value = meta.ysd(skillIndex, 1);
                        this.sem.value = meta.ysd(skillIndex, 2);
                        this.sen.value = meta.ysd(skillIndex, 3);
                        break;
                    default:
                        throw new MoleExceptions.InvalidStateException();
                }
            }
            else
            {
                throw new MoleExceptions.InvalidStateException();
            }
        }

        protected override void __nca6c6588fa01171b20074034()
        {
            this.seq.Update();

            // The countdown runs only while sey is set and sex is positive, so it can end slightly
            // below zero; 0.01 minus a 0.016 frame leaves -0.006.
            if (this.sey != null)
            {
                if (this.sex > 0)
                {
                    this.sex -= Time.deltaTime;
                }
            }

            // Only layer 0 is read; a state that matches no branch leaves ryr as it was.
            AnimatorStateInfo currentState = this.ryp.GetCurrentAnimatorStateInfo(0);

            if (currentState.nameHash == Animator.StringToHash("BaseLayer.Pet_08Born"))
            {
                this.ryr = 1;
            }
            else if (currentState.nameHash == Animator.StringToHash("BaseLayer.Pet_08Fly"))
            {
                this.ryr = 21;
            }
            else if (currentState.nameHash == Animator.StringToHash("BaseLayer.Pet_08Attack1"))
            {
                // When ryq already holds this state's code, ryu is reset to 0 before ryr is set.
                if (this.ryq == 101)
                {
                    this.ryu = 0;
                }

                this.ryr = 101;
            }
            else if (currentState.nameHash == Animator.StringToHash("BaseLayer.Pet_08Attack2"))
            {
                if (this.ryq == 102)
                {
                    this.ryu = 0;
                }

                this.ryr = 102;
            }
            else if (currentState.nameHash == Animator.StringToHash("BaseLayer.Pet_08Super"))
            {
                if (this.ryq == 201)
                {
                    // These two calls run only when ryq already equals 201.
                    this.__n67399f7b7b578ddfb367d6e7();
                    this.rzf = this.apmd();
                }

                this.ryr = 201;
            }
            else if (currentState.nameHash == Animator.StringToHash("BaseLayer.Pet_08Super2"))
            {
                this.ryr = 201;

                // Once sdw reaches zero or below, the SuperFinishi trigger is set.
                if (sdw <= 0)
                {
                    this.ryp.SetTrigger("SuperFinishi");
                    return;
                }
            }
            else if (currentState.nameHash == Animator.StringToHash("BaseLayer.Pet_08Super3"))
            {
                // All three Super states map to the same code, 201.
                this.ryr = 201;
            }
        }
    }
}
