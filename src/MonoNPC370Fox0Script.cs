/*
 * Forwards calls made on this MonoBehaviour to the NPC_370_Fox0 stored by InitState. Each public
 * method with a body passes its argument on to one npc member, so InitState has to run before any
 * of them or npc is still null.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MonoNPC370Fox0Script : MonoBehaviour
	{
		/// <summary>
		/// Not serialized, so InitState is the only place npc gets set.
		/// </summary>
		[System.NonSerialized()]
		private NPC_370_Fox0 npc;

		public void Awake()
		{
		}

		public void Start()
		{
		}

		public void Update()
		{
		}

		public void InitState(NPC_370_Fox0 baseNPC)
		{
			this.npc = baseNPC;
		}

		public void ShakeCamera(float shakeTime)
		{
			this.npc.opl(shakeTime);
		}

		public void DoClaw(int clawID)
		{
			this.npc.opm(clawID);
		}

		public void FireShock()
		{
			this.npc.opo();
		}

		/// <summary>
		/// Calls the parameterless opn, while PlaySoundByID below uses the int overload of the same
		/// name.
		/// </summary>
		public void CreateKillerStone()
		{
			this.npc.opn();
		}

		public void FireBall()
		{
			this.npc.opp();
		}

		public void Flame()
		{
			this.npc.opq();
		}

		public void LoadBodyFire()
		{
			this.npc.opr();
		}

		public void PlaySoundByID(int soundID)
		{
			this.npc.opn(soundID);
		}

		public void ChangeWind(string dirStr)
		{
			this.npc.ChangeWind(dirStr);
		}
	}
}
