/*
 * ChatButton is a 70 by 70 rectangular button built from ButtonUp and ButtonDown children. It runs
 * a supplied action on tap, plays a UI sound on press and swaps the up-button shader for its
 * enabled and disabled looks. MonoChatButton builds one on its own transform and drives it only
 * while no blocking dialog, page or request is active. On tap it opens a chat window prefab chosen
 * by GlobalVars.aut(), and until the player has sent a message it shows the last chat message as a
 * broadcast bubble.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
	public class ChatButton : SimpleRectButtonBase
	{
		private const int ButtonWidth = 70;
		private const int ButtonHeight = 70;
		private Action clickAction;

		public ChatButton(Transform root, Action onClick) : base(root.Find("ButtonUp"), root.Find("ButtonDown"), 70, 70)
		{
			clickAction = onClick;
		}

		public override void OnTap()
		{
			// onClick is invoked with no null check, so the constructor needs a non-null action.
			clickAction();
		}

		public override void OnPress()
		{
			if (GameObject.FindWithTag("MainMenuTab"))
			{
				GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(0);
			}
		}

		public override void UpButtonEnableImageEffect()
		{
			base.UpButtonEnableImageEffect();
			this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
		}

		public override void UpButtonDisableImageEffect()
		{
			base.UpButtonDisableImageEffect();
			this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
			// The disabled look uses the colour-effect shader with _Emission at 50/255 grey and
			// zero alpha.
			this._upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
		}
	}

	public class MonoChatButton : MonoBehaviour
	{
		private const int ChatTextId = 10229;
		private ChatButton chatButton;
		private MonoMapPageManager mapPageManager;

		public void Awake()
		{
			chatButton = new ChatButton(this.transform, new Action(OpenChatCallBack));
			if (GameObject.FindWithTag("MapPageManager") != null)
			{
				mapPageManager = GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>();
			}
			// Both axes get minus half the screen size plus 37; a width of 1024 gives -475.
			transform.aopq(-GlobalVars.GetScreenWidth() / 2 + 37);
			transform.aopr(-GlobalVars.GetScreenHeight() / 2 + 37);
		}

		/// <summary>
		/// Returns early while the map page shows its detail panel, while this object is scaled to
		/// zero, or while any listed tag or a network request is present; only otherwise does the
		/// button get its update and the broadcast check run.
		/// </summary>
		public void Update()
		{
			if (mapPageManager != null)
			{
				if (mapPageManager.IsShowDetailPanel())
				{
					return;
				}
			}
			if (this.transform.localScale == Vector3.zero)
			{
				return;
			}
			if (GameObject.FindWithTag("ConnectionDialog") != null || (GameObject.FindWithTag("ErrorDialog") != null || (GameObject.FindWithTag("ExceptionAlertDialog") != null || (GameObject.FindWithTag("QuitConfirmDialog") != null || (GameObject.FindWithTag("LevelDetailPageManager") != null || (GameObject.FindWithTag("FriendBoxPageManager") != null || (GameObject.FindWithTag("ViewFriendDetailDialog") != null || (GameObject.FindWithTag("FriendDetailPageManager") != null || (GameObject.FindWithTag("EquipmentDetailPageManager") != null || (GameObject.FindWithTag("LevelEndPageManager") != null || (GameObject.FindWithTag("GeneralSingleButtonDialog") != null || (GameObject.FindWithTag("GeneralDoubleButtonDialog") != null || (GameObject.FindWithTag("StoryDialog") != null || GameObject.FindWithTag("ChatWindow") != null || (GameObject.FindWithTag("InviteCodeInputDialog") != null || (GameObject.FindWithTag("SharePhotoDialog") != null || (GameObject.FindWithTag("StageBonusPageManager") != null || (GameObject.FindWithTag("ViewEmblemDetailDialog") != null || (GameObject.FindWithTag("InsideWorldHelperDialog") != null || (GameObject.FindWithTag("SelectRankRewardManager") != null || RequestStatusManager.IsAnyRequestWaiting())))))))))))))))))))
			{
				return;
			}
			chatButton.__n452ba1ddef80246c48be7690();
			// A bubble appears only while HasSendChatMsg is false; the BoardCast tag check keeps
			// it from being created again each frame.
			if (!ChatGeneralLogic.HasSendChatMsg())
			{
				if (!GameObject.FindWithTag("BoardCast"))
				{
					ShowBroadcast(ChatGeneralLogic.GetLasetChatMsg());
				}
			}
		}

		/// <summary>
		/// Any broadcast bubble is removed first. The ChatWindow tag check allows only one window;
		/// aut() values 2 and 3 pick their own prefabs, and other values use the iPhone one.
		/// </summary>
		public void OpenChatCallBack()
		{
			if (GameObject.FindWithTag("BoardCast"))
			{
				Destroy(GameObject.FindWithTag("BoardCast"));
			}
			if (GameObject.FindWithTag("ChatWindow") == null)
			{
				if (GlobalVars.aut() == 2)
				{
					var go = Instantiate(AssetBundleManager.abl().apbh("MenusV2/ChatRoom/ChatWindowIPad"));
				}
				else if (GlobalVars.aut() == 3)
				{
					var go = Instantiate(AssetBundleManager.abl().apbh("MenusV2/ChatRoom/ChatWindowIPhone5"));
				}
				else
				{
					Object go = Instantiate(AssetBundleManager.abl().apbh("MenusV2/ChatRoom/ChatWindowIPhone"));
				}
			}
		}

		/// <summary>
		/// A null message shows nothing. The bubble is placed relative to this button, offset by
		/// (270, 59) when aut() is 2 and by (195, 0) otherwise.
		/// </summary>
		private void ShowBroadcast(string message)
		{
			if (message != null)
			{
				GameObject go = Instantiate(AssetBundleManager.abl().apbh("MenusV2/ChatRoom/BoardCast") as GameObject) as GameObject;
				if (GlobalVars.aut() == 2)
				{
					go.transform.Find("UI Root (2D)/Camera/Anchor/Panel/BoardCast").localPosition = this.transform.localPosition + new Vector3(270, 59, 0);
				}
				else
				{
					go.transform.Find("UI Root (2D)/Camera/Anchor/Panel/BoardCast").localPosition = this.transform.localPosition + new Vector3(195, 0, 0);
				}
				go.GetComponent<MonoBoardCast>().Init(message);
			}
		}

		public void OnDestroy()
		{
			// Destroying the button also closes an open chat window.
			if (GameObject.FindWithTag("ChatWindow"))
			{
				Destroy(GameObject.FindWithTag("ChatWindow"));
			}
		}
	}
}
