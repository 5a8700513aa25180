/*
 * Wraps the particle system on rootTf. The constructor calls ShurikenParticleManager.SetMaterial
 * on rootTf, registers empty actions for states 1 and 2, and enters state 1, which stops the
 * system. ToStopState switches to state 2 and plays it. EmitParticle bursts count particles, and
 * SetParticleAttribute sets the start color and emission rate.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class CarnivalHexagonModel : BaseCarnivalModel
	{
		public const int NORMAL_STATE = 1;

		public const int STOP_STATE = 2;

		protected ParticleSystem system;

		public CarnivalHexagonModel(Transform rootTf) : base(rootTf)
		{
			ShurikenParticleManager.SetMaterial(rootTf, 3098);
			this.system = rootTf.GetComponent<ParticleSystem>();
			// ModelInit must run only once, since Dictionary.Add throws on a duplicate state key.
			this.ModelInit();
			this.ToNormalState();
		}

		public override void Update()
		{
			base.Update();
		}

		public override void ModelInit()
		{
			this.updateDic.Add(1, new Action(this.UpdateNormalState));
			this.updateDic.Add(2, new Action(this.UpdateStopState));
		}

		public void ToNormalState()
		{
			this.state = 1;
			this.system.Stop();
		}

		public void ToStopState()
		{
			this.state = 2;
			this.system.Play();
		}

		public void EmitParticle(int count)
		{
			this.system.Emit(count);
		}

		public void SetParticleAttribute(Color color, int rate)
		{
			this.system.startColor = color;
			this.system.emissionRate = (float)rate;
		}

		protected void UpdateNormalState()
		{
		}

		protected void UpdateStopState()
		{
		}
	
		// The scene's script calls the model under these names.
		public void vmt() { ToStopState(); }
		public void vmt(int count) { EmitParticle(count); }
		public void vmt(Color color, int rate) { SetParticleAttribute(color, rate); }
	}
}
