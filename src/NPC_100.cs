/*
 * Configures a variant of the NPC_30 enemy with its own clips, move speeds and combat values,
 * stats looked up by level id from NPC_100_Data, and a sword-wave sound. The fields are filled
 * first, then base setup runs through InitNPC, and the NPC is reset with the client flip flag. Six
 * overrides return fixed values.
 */
using UnityEngine;

namespace QuavaVan
{
public class NPC_100 : NPC_30
{
	public NPC_100(GameObject gameObject, int camp, int groupId, bool isClientFlipped, int belongToCampId, System.Collections.Generic.List<int> buffIds, System.Collections.Generic.List<int> buffActorIds, System.Collections.Generic.List<int> buffThisLevelMinusIds, System.Collections.Generic.List<int> buffNextLevelMinusIds, System.Collections.Generic.List<int> buffEntityIds, bool enableBounty, bool enableItemDrop, int corId)
	{
        int id = MonoBasicLevel.levelManager.aroz();
        rds = 805308672;
        rdt = "NPC_100Run";
        rdu = "NPC_100Hit";
        rdv = "NPC_100BigAttack";
        // Random death clip with 10%, 45% and 45% odds for Die_3, Die_2 and Die_1; rdx is always
        // Die_2.
        float prob = Random.value;
        if (prob < 0.10f)
            rdw = "NPC_100Die_3";
        else if (prob < 0.55f)
            rdw = "NPC_100Die_2";
        else
            rdw = "NPC_100Die_1";
        rdx = "NPC_100Die_2";
        rdy = "NPC_100Born";
        rdz = "NPC_100Dash";
        oba = 60;
        obb = NPC_100_Data.ceu(id);
        obc = 100;
        obd = 43f;
        obe = 33f;
        obf = 120f;
        obg = 1.0f;
        obh = 866f;
        obm = NPC_100_Data.apdi(id);
        odi = 0.2f;
        odf = 95f;
        odj = 85f;
        odk = 105f;
        ode = 0.8f;
        odl = 1500f;
        odm = NPC_100_Data.cev(id);
        reg = 2f;
        reh = 45f;
        rei = 120f;
        rej = 430f;
        rek = 5.0f;
        rel = 0.5f;
        rem = 1500f;
        ren = 3f;
        odn = NPC_100_Data.cew(id);
		// Base setup comes after every field is filled and before the override below, which reads
		// ofb.
		InitNPC(gameObject, 805308672, camp, groupId, belongToCampId, buffIds, buffActorIds, buffThisLevelMinusIds, buffNextLevelMinusIds, buffEntityIds, enableBounty, enableItemDrop, corId);
        // Under this base condition, rek and ren come from UniqueNPCData keyed by ofb instead of 5
        // and 3.
        if (__nd06c8c4e25bc1b0d9a54de5e())
        {
            rek = UniqueNPCData.iws[ofb];
            ren = UniqueNPCData.iwt[ofb];
        }

        AudioSource a = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/SwordWave")) as GameObject).GetComponent<AudioSource>();
        a.loop = false;
        oax.Add(a);
        // Reset runs last, so it sees the final field values and the added sound.
        __naf6e7a8f6997348343d9e0e7(isClientFlipped);
	}

    /// <summary>
    /// These six overrides return fixed values in two runs of 20, 20 and 5.
    /// </summary>
    public override float __ne2c768157fdf9d0fd11f3de2()
    {
        return 20f;
    }

    public override float __n575c6426fbb4ffcb5b4dc32f()
    {
        return 20f;
    }

    public override float __n75046585de3d1d05fdf793a3()
    {
        return 5f;
    }

    public override float __nf2a8f1265933826335a2594c()
    {
        return 20f;
    }

    public override float __n4fa6a745891da8c465f62189()
    {
        return 20f;
    }

    public override float __n57bfd1cb0adda3d94315053f()
    {
        return 5f;
    }
}
}
