/*
 * A BasicPlayer driven by an EnemyPlayerController, with its own health total and a floating HP
 * bar mesh. InitAttribute builds the health and the bar. The override below redraws the bar from
 * uea() and keeps it above the hips.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
	public class EnemyPlayer : BasicPlayer
	{
		public EnemyPlayer(int value1, int value2, int[] values1, int[] values2, int[] values3, int value3, int[] values4, int[] values5, int[] values6, int value4, int[] values7, int[] values8, int[] values9, int[,] table1, int[,] table2, int[,] table3, int value5, int value6, bool flag1, bool flag2, int value7) : base(value1, value2, values1, values2, values3, value3, values4, values5, values6, value4, values7, values8, values9, table1, table2, table3, value5, value6, flag1, flag2, value7)
		{
			// Runs after the base constructor, so these values replace any tib and txf it set.
			this.tib = 1073742336;
			this.txf = new EnemyPlayerController(this);
		}

		public override float __n91eec9f9e2ad2a65cee124b7()
		{
			return PlayerData.imf(MonoBasicLevel.levelManager.arpf(), true);
		}

		protected override void InitAttribute()
		{
			float levelHp = PlayerGeneralLogicV2.aqpr(this.txw.value);
			// Health sums the level, costume and role parts. The costume part uses the first slot,
			// scaled by 1 + apyq. The sum is scaled by 1 + tjq.value, and by PlayerData.img(true)
			// only when arpf() is true. Example: 500 + 300 + 200 with tjq 0.2 and scale 1 gives
			// 1200.
			float costumeHp = CostumeGeneralLogicV2.ynp(this.tzi[0], this.tzm[0]) * (1f + CostumeGeneralLogicV2.apyq(this.tzi[0], this.tzq[0]));
			float roleHp = RoleGeneralLogic.aqre(this.tzh);
			float hpScale = (!MonoBasicLevel.levelManager.arpf()) ? 1f : PlayerData.img(true);
			this.tio = new XPer((levelHp + costumeHp + roleHp) * (1f + this.tjq.value) * hpScale, true, new Action<float, float, float>(MonoBasicLevel.levelManager.arnf().agyd));
			this.txy = (Object.Instantiate(AssetBundleManager.abl().apbh("Player/EnemyPlayerHPBar")) as GameObject);
			this.txz = this.txy.transform.Find("PvPPlayerHPBar").GetComponent<MeshFilter>().mesh;
			// uv[0].x and uv[1].x are kept as tyb and tya, the two ends the fill is interpolated
			// between.
			this.tyb = this.txz.uv[0].x;
			this.tya = this.txz.uv[1].x;
			this.txy.transform.position = this.GetPLHips().position + new Vector3(0f, 240f, -0.5f);
		}

		public override void __nc555eab45d08845ae9f10d45()
		{
			EnemyPlayerController enemyPlayerController = this.txf as EnemyPlayerController;
			bool flag = enemyPlayerController != null;
			// When the cast fails the buttons are left alone; the base call runs either way.
			if (flag)
			{
				bool flag2 = MonoBasicLevel.levelManager.arog();
				if (flag2)
				{
					enemyPlayerController.ResetButtons();
				}
			}
			base.__nc555eab45d08845ae9f10d45();
		}

		protected override void __n94190f0fcbf8b25e62422658()
		{
			bool flag = this.txy != null;
			if (flag)
			{
				Vector3[] vertices = this.txz.vertices;
				// The moving edge x is -uea() × 210 + 105. uea() 1 gives -105, 0.5 gives 0 and 0
				// gives 105, so the bar spans 210 units. Whether vertex 3 or 2 moves with vertex 1
				// depends on GlobalVars.auq == 1.
				vertices[1].x = -this.uea() * 210f + 105f;
				bool flag2 = GlobalVars.auq == 1;
				if (flag2)
				{
					vertices[3].x = -this.uea() * 210f + 105f;
				}
				else
				{
					vertices[2].x = -this.uea() * 210f + 105f;
				}
				// Mesh vertices and uv return copies, so the edited arrays must be assigned back.
				this.txz.vertices = vertices;
				Vector2[] uv = this.txz.uv;
				// The uv edge follows the same fraction between tyb and tya.
				uv[1].x = this.tyb + (this.tya - this.tyb) * this.uea();
				bool flag3 = GlobalVars.auq == 1;
				if (flag3)
				{
					uv[3].x = this.tyb + (this.tya - this.tyb) * this.uea();
				}
				else
				{
					uv[2].x = this.tyb + (this.tya - this.tyb) * this.uea();
				}
				this.txz.uv = uv;
				TransformExtension.aoqi(this.txy.transform, this.txy.transform.localScale.z);
				// Repositioned on each call, 240 above the hips as in InitAttribute.
				this.txy.transform.position = this.GetPLHips().position + new Vector3(0f, 240f, -0.5f);
			}
		}
	}
}
