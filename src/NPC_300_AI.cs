/*
 * Chooses the NPC_300 attack from four per-attack cooldowns and a global cooldown, all counted
 * down each frame. While the boss is free and has a target, it tries spear first, then laser, then
 * fire, then claw; the claw also needs range and facing. Starting an attack rearms that attack's
 * cooldown from NPC_300_Data for oiu() and sets the global cooldown to about the attack's length.
 */
using UnityEngine;

namespace QuavaVan
{
	public class NPC_300_AI : BaseBossAI
	{
		public const float olb = 0.5f;

		private const int NearDistance = 300;

		private const int FarDistance = 500;

		private float clawCooldown;

		private float fireCooldown;

		private float laserCooldown;

		private float spearCooldown;

		private float globalCooldown;

		protected float extraTimer;

		protected Vector3 lastTargetPosition;

		public NPC_300_AI(BaseBoss boss) : base(boss)
		{
			this.clawCooldown = NPC_300_Data.dub(this.oiv.oiu());
			this.fireCooldown = NPC_300_Data.duc(this.oiv.oiu());
			this.laserCooldown = NPC_300_Data.dud(this.oiv.oiu());
			this.spearCooldown = NPC_300_Data.due(this.oiv.oiu());
			// A short global delay, so no attack starts within the first 0.5 s.
			this.globalCooldown = 0.5f;
		}

		protected override void __ne77b9a9ae9e30b0dbdb6f510()
		{
			// Aims at the move target when there is one, otherwise at the boss's own position, and
			// passes 70 to oir.
			Vector3 target = (!this.oiv.HasMoveTarget()) ? this.oiv.__nbd4fc42a21f1f860a1030e6e() : this.oiv.apiy().__nbd4fc42a21f1f860a1030e6e();
			this.oiv.oir(target);
			this.oiv.oir(70f);
		}

		protected override void __n2b4c342f5433ebe591a1da77()
		{
			// Only in state 13 is the aim refreshed, with 125 in place of 70.
			if (this.oiv.oit() == 13)
			{
				Vector3 target = (!this.oiv.HasMoveTarget()) ? this.oiv.__nbd4fc42a21f1f860a1030e6e() : this.oiv.apiy().__nbd4fc42a21f1f860a1030e6e();
				this.oiv.oir(target);
				this.oiv.oir(125f);
			}
		}

		protected override void __nca358758f6d27e6cf4527293()
		{
			if ((double)this.clawCooldown >= 0.0)
			{
				this.clawCooldown -= Time.deltaTime;
			}
			if ((double)this.fireCooldown >= 0.0)
			{
				this.fireCooldown -= Time.deltaTime;
			}
			if ((double)this.laserCooldown >= 0.0)
			{
				this.laserCooldown -= Time.deltaTime;
			}
			if ((double)this.spearCooldown >= 0.0)
			{
				this.spearCooldown -= Time.deltaTime;
			}
			if ((double)this.globalCooldown >= 0.0)
			{
				this.globalCooldown -= Time.deltaTime;
			}
			// Holding keys 6 to 9 calls a starter each frame before the normal choice; these calls
			// leave the cooldowns as they are.
			this.HandleDebugInput();
			this.ChooseAttack();
		}

		private void HandleDebugInput()
		{
			NPC_300 boss = this.oiv as NPC_300;
			if (Input.GetKey(KeyCode.Alpha6))
			{
				boss.okr();
			}
			else if (Input.GetKey(KeyCode.Alpha7))
			{
				boss.oks();
			}
			else if (Input.GetKey(KeyCode.Alpha8))
			{
				boss.okt();
			}
			else if (Input.GetKey(KeyCode.Alpha9))
			{
				boss.oku();
			}
		}

		private void ChooseAttack()
		{
			NPC_300 boss = this.oiv as NPC_300;
			if (!boss.__n4e94a349ac855273f3075374() && !boss.__n05646391b345038aa5330b36() && !boss.__n25537ca1b3e6d7e7066c7690() && boss.HasMoveTarget())
			{
				if ((double)this.globalCooldown >= 0.0)
				{
					return;
				}
				IAttackeeV2 target = boss.apiy();
				// The first expired cooldown in this chain wins, so spear beats laser, laser beats
				// fire, and fire beats claw.
				if ((double)this.spearCooldown < 0.0)
				{
					boss.oku();
					this.spearCooldown = NPC_300_Data.due(this.oiv.oiu());
					this.globalCooldown = 3.333f;
				}
				else if ((double)this.laserCooldown < 0.0)
				{
					boss.okt();
					this.laserCooldown = NPC_300_Data.dud(this.oiv.oiu());
					// Matches okt's own gate time of 2.833 plus dtw(), with 0.5 s added.
					this.globalCooldown = 2.833f + NPC_300_Data.dtw() + 0.5f;
				}
				else if ((double)this.fireCooldown < 0.0)
				{
					boss.oks();
					this.fireCooldown = NPC_300_Data.duc(this.oiv.oiu());
					this.globalCooldown = 2.333f;
				}
				else if ((double)this.clawCooldown < 0.0)
				{
					float dx = target.__nbd4fc42a21f1f860a1030e6e().x - boss.apiw().position.x;
					// The z gap is scaled by 0.8, so the 50 limit below allows a raw z difference
					// of up to 62.5.
					float dz = (target.__nbd4fc42a21f1f860a1030e6e().z - boss.apiw().position.z) * 0.8f;
					if (Mathf.Abs(dx) <= 200f)
					{
						if (Mathf.Abs(dz) <= 50f)
						{
							// Requires dx at or below 0 when __n1f18d650d205d71d934c3646 is true,
							// or at or above 0 when it is false; dx of 0 passes either way. If the
							// test fails, the cooldown stays negative and the claw is tried again
							// next frame.
							if (((double)dx <= 0.0 && boss.__n1f18d650d205d71d934c3646()) || ((double)dx >= 0.0 && !boss.__n1f18d650d205d71d934c3646()))
							{
								boss.okr();
								this.clawCooldown = NPC_300_Data.dub(this.oiv.oiu());
								this.globalCooldown = 1.167f;
							}
						}
					}
				}
			}
		}
	}
}
