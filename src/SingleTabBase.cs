/*
 * A touch tab with an "off" and an "on" transform. The shown one is chosen by moving the other
 * 10000 units back along z. DoLogic runs each frame: it recomputes the tab's rectangle as screen
 * fractions and fires OnTabTap when a touch that began inside ends inside. Open and Close swap the
 * z offsets and call OnSwitchFunc, OnOpenFunc and OnCloseFunc, which a subclass must override.
 */
using UnityEngine;

namespace QuavaVan
{
	public class SingleTabBase
	{

		protected Transform m_offTab;
		protected Transform m_onTab;
		protected float m_topFrameTab;
		protected float m_bottomFrameTab;
		protected float m_leftFrameTab;
		protected float m_rightFrameTab;
		protected float m_tabWidth;
		protected float m_tabHeight;
		protected bool m_isPressed;
		protected float m_tubeOnXDelta;
		protected float m_tubeOnYDelta;
		protected int m_index;
		protected TabManagerBase m_tabManager;

		public SingleTabBase(Transform tubeOff, Transform tubeOn, int w, int h, int index, TabManagerBase manager, float xDelta = 0f, float yDelta = 0f)
		{
			this.m_index = index;
			this.m_tabManager = manager;
			this.m_offTab = tubeOff;
			this.m_onTab = tubeOn;
			this.m_tubeOnXDelta = xDelta;
			this.m_tubeOnYDelta = yDelta;
			// The x delta is used as the off tab's z and the y delta as the on tab's z. The on tab
			// starts with the -10000 offset, and OnPopUp moves it to the off tab.
			this.m_offTab.SetZ(this.m_tubeOnXDelta);
			this.m_onTab.SetZ(this.m_tubeOnYDelta + -10000f);
			this.m_tabWidth = w;
			this.m_tabHeight = h;
			this.InitalizeFrame();
			this.m_isPressed = false;
		}

		protected virtual void InitalizeFrame()
		{
			// Converts centred logic coordinates to a 0–1 fraction. With logic height 640, tab y
			// 100 and height 60: top = (320 + 130) / 640 ≈ 0.70.
			this.m_topFrameTab = (GlobalVars.GetLogicHeight() / 2f + (float)(this.m_offTab.position.y + this.m_tabHeight / 2)) / GlobalVars.GetLogicHeight();
			this.m_bottomFrameTab = (GlobalVars.GetLogicHeight() / 2f + (float)(this.m_offTab.position.y - this.m_tabHeight / 2)) / GlobalVars.GetLogicHeight();
			this.m_leftFrameTab = (GlobalVars.GetLogicWidth() / 2f + (float)(this.m_offTab.position.x - this.m_tabWidth / 2)) / GlobalVars.GetLogicWidth();
			this.m_rightFrameTab = (GlobalVars.GetLogicWidth() / 2f + (float)(this.m_offTab.position.x + this.m_tabWidth / 2)) / GlobalVars.GetLogicWidth();
			// Horizontal edges are scaled about the screen centre. A left edge of 0.4 with scale
			// factor 1.2 becomes (0.4 - 0.5) × 1.2 + 0.5 = 0.38.
			this.m_leftFrameTab = (this.m_leftFrameTab - 0.5f) * GlobalVars.GetWidthScaleFactor() + 0.5f;
			this.m_rightFrameTab = (this.m_rightFrameTab - 0.5f) * GlobalVars.GetWidthScaleFactor() + 0.5f;
		}

		public virtual void DoLogic()
		{
			// The rectangle is rebuilt on every call, so a tab whose transform moves is hit-tested
			// where it is now.
			this.InitalizeFrame();
			if (Input.touchCount != 0)
			{
				// Only the most recent touch is tested.
				Touch theTouch = Input.GetTouch(Input.touchCount - 1);
				Vector2 correctMousePosition = TutorialManager.GetValidTouchPosition();
				float mouseX = correctMousePosition.x / (float)Screen.width;
				float mouseY = correctMousePosition.y / (float)Screen.height;
				if (mouseX <= this.m_rightFrameTab && mouseX >= this.m_leftFrameTab && mouseY <= this.m_topFrameTab && mouseY >= this.m_bottomFrameTab)
				{
					// A tap needs the press flag from a Began inside the rectangle and an Ended
					// inside it. A Canceled touch fires nothing.
					if (theTouch.phase == TouchPhase.Ended || theTouch.phase == TouchPhase.Canceled)
					{
						if (this.m_isPressed)
						{
							if (theTouch.phase == TouchPhase.Ended)
							{
								this.OnTabTap(this.m_index);
								this.m_isPressed = false;
								TutorialManager.ResumeFullScreenIfStepActive();
							}
						}
					}
					else if (theTouch.phase == TouchPhase.Began && !this.m_isPressed)
					{
						this.m_isPressed = true;
					}
					// Runs on every frame the touch is inside, including the frame it ends.
					this.OnTabPress();
				}
				else
				{
					// Sliding out clears the press. Sliding back in does not restore it, because
					// only Began sets it.
					this.m_isPressed = false;
				}
			}
			else
			{
				this.m_isPressed = false;
			}
		}

		public virtual void UpdateLogic()
		{
		}

		protected virtual void OnTabTap(int index)
		{
			if (GameObject.FindWithTag("MainMenuTab"))
			{
				GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayGeneralPressSfx();
			}
			this.m_tabManager.PressAtTab(this.m_index);
		}

		protected virtual void OnTabPress()
		{
		}
		
		/// <summary>
		/// Order: swap z, mark pressed, switch hook, release unused assets, then the open hook.
		/// </summary>
		public virtual void Open()
		{
			this.OnPopUp();
			this.m_isPressed = true;
			this.OnSwitchFunc();
			AssetBundleManager.GetInstance().UnLoadUnusedResources();
			AsyncOperation asyncOperation = Resources.UnloadUnusedAssets();
			this.OnOpenFunc();
		}
		
		public virtual void Close()
		{
			this.OnExit();
			this.m_isPressed = false;
			this.OnCloseFunc();
			this.OnSwitchFunc();
		}

		/// <summary>
		/// OnOpenFunc, OnCloseFunc and OnSwitchFunc throw until overridden, so Open and Close fail
		/// on a plain SingleTabBase.
		/// </summary>
		protected virtual void OnOpenFunc()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		protected virtual void OnCloseFunc()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		protected virtual void OnSwitchFunc()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}
		
		protected virtual void OnPopUp()
		{
			this.m_offTab.SetZ(this.m_tubeOnXDelta + -10000f);
			this.m_onTab.SetZ(this.m_tubeOnYDelta);
		}

		protected virtual void OnExit()
		{
			this.m_offTab.SetZ(this.m_tubeOnXDelta);
			this.m_onTab.SetZ(this.m_tubeOnYDelta + -10000f);
		}

	}
}
