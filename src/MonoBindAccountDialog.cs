using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The bind account dialog. Its OK button binds the game's account through the channel's
	/// sign-in (the account manager's bind: a signed-in account is registered with the server,
	/// whose answer shows the bind's success or failure dialog); its cancel button closes it. When
	/// the player picks another server while it is open, its "ChangeServerHint" line is shown: the
	/// account is to be bound on the new server.
	/// </summary>
	public class MonoBindAccountDialog : MonoBehaviour
	{
		private GeneralDialogFunctionButton okButton;
		private GeneralDialogFunctionButton cancelButton;

		public void Init()
		{
			base.transform.Find("ChangeServerHint").localScale = Vector3.zero;
			this.okButton = new GeneralDialogFunctionButton(base.transform.Find("OkButton"), this.OkCallBack);
			this.cancelButton = new GeneralDialogFunctionButton(base.transform.Find("CancelButton"), this.Destroy);
		}

		public void Update()
		{
			if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null)
			{
				return;
			}
			if (this.okButton != null)
			{
				this.okButton.Update();
				this.cancelButton.Update();
			}
		}

		public void SetChangeServerHint()
		{
			base.transform.Find("ChangeServerHint").localScale = Vector3.one;
		}

		public void OkCallBack()
		{
			this.Destroy();
			TheBaseAccountManager.GetInstance().BindTestFinishedCallBack();
		}

		public void Destroy()
		{
			Object.Destroy(base.gameObject);
		}
	}
}
