using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The 2144 channel's bind account dialog. When the player picks another server while it is open, its
	/// "ChangeServerHint" line is shown: the account is to be bound on the new server.
	/// </summary>
	public class Mono2144BindAccountDialog : MonoBehaviour
	{
		public void SetChangeServerHint()
		{
			base.transform.Find("ChangeServerHint").localScale = Vector3.one;
		}
	}
}
