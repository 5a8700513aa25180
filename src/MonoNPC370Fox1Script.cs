/*
 * Forwards calls made on this MonoBehaviour to the NPC_370_Fox1 stored by InitState. Each
 * non-empty method hands off to one npc member, so InitState has to run first.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MonoNPC370Fox1Script : MonoBehaviour
	{
		[System.NonSerialized()]
		private NPC_370_Fox1 npc;

		public void Awake()
		{
		}

		public void Start()
		{
		}

		public void Update()
		{
		}

		public void InitState(NPC_370_Fox1 baseNPC)
		{
			this.npc = baseNPC;
		}

		public void ShakeCamera(float shakeTime)
		{
			// Float overload of oqz; FireShock below calls the parameterless oqz instead.
			this.npc.oqz(shakeTime);
		}

		public void DoClaw(int clawID)
		{
			this.npc.ora(clawID);
		}

		/// <summary>
		/// Has no body, so calling it on this variant does nothing.
		/// </summary>
		public void CreateKillerStone()
		{
		}

		public void FireShock()
		{
			this.npc.oqz();
		}

		public void FireBall()
		{
			this.npc.ora();
		}

		public void LoadBodyFire()
		{
			this.npc.orb();
		}

		public void PlaySoundByID(int soundID)
		{
			this.npc.orb(soundID);
		}

		public void ChangeWind(string dirStr)
		{
			this.npc.ChangeWind(dirStr);
		}
	}
}
