using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A buff on a player; BuffManager runs it through the steps of BaseBuff. A buff that strikes
	/// takes part in the interactions as the player it is on: where it is, which way it faces and
	/// which side it is on are the player's.
	/// </summary>
	public class BasePlayerBuff : BaseBuff, ICollision
	{
		protected BasicPlayer player;

		public BasePlayerBuff(float duration, BasicPlayer player, int id) : base(duration, id)
		{
			this.player = player;
		}

		protected BasicPlayer jyz
		{
			get { return player; }
		}

		public Vector3 __nbd4fc42a21f1f860a1030e6e() { return player.__nbd4fc42a21f1f860a1030e6e(); }
		public int __nca358758f6d27e6cf4527293() { return player.__nca358758f6d27e6cf4527293(); }
		public int __n452ba1ddef80246c48be7690() { return player.__n452ba1ddef80246c48be7690(); }
		public int __ne77b9a9ae9e30b0dbdb6f510() { return player.__ne77b9a9ae9e30b0dbdb6f510(); }
		public int __n2f0fd1e89b8de1d57292742e() { return player.__n2f0fd1e89b8de1d57292742e(); }
		public float __n01ba4719c80b6fe911b091a7() { return player.__n01ba4719c80b6fe911b091a7(); }
		public int __ndbc1b4c900ffe48d575b5da5() { return player.__ndbc1b4c900ffe48d575b5da5(); }
		public bool __ne7cf46a078fed4fafd0b5e3a() { return player.__ne7cf46a078fed4fafd0b5e3a(); }
		public bool __n1f18d650d205d71d934c3646() { return player.__n1f18d650d205d71d934c3646(); }
		public int __nce43ee4403938454977cd110() { return player.__nce43ee4403938454977cd110(); }
	}
}
