/*
 * Shows a slide-in notice for each finished pet exploration, one at a time. Add appends to the
 * static popQueue and spawns the popup prefab if no object tagged PetExplorerPop exists. Awake
 * takes the head of the queue, or destroys itself when the queue is empty, and OnDestroy spawns
 * the next instance while items remain. Each instance slides in over 1.5 s, stays 3 s, then slides
 * out over 1.5 s and destroys itself, while the static isAnimation flag reports that a popup is on
 * screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class MonoPetExplorerPop : MonoBehaviour
	{
		public void Awake()
		{
			if (MonoPetExplorerPop.popQueue.Count > 0)
			{
				this.SetupPetExplorerAndAct(MonoPetExplorerPop.popQueue[0]);
				MonoPetExplorerPop.popQueue.RemoveAt(0);
			}
			else
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}

		public void Update()
		{
			if (this.step == MonoPetExplorerPop.POP_MOVE_IN)
			{
				// While the timer is still exactly 1.5, the move-in waits as long as the
				// achievement and task pops both report animating. Once the timer drops below 1.5
				// this check no longer applies.
				if (this.displayTimer == 1.5f)
				{
					if (MonoAchievementPop.IsAnimation())
					{
						if (MonoTaskPop.IsAnimation())
						{
							return;
						}
					}
				}
			}
			MonoPetExplorerPop.isAnimation = true;
			this.displayTimer -= Time.deltaTime;
			switch (this.step)
			{
			case MonoPetExplorerPop.POP_MOVE_IN:
				if (this.displayTimer > 0f)
				{
					// Lerps from the current y, so each frame covers a growing share of the
					// remaining distance; at 0.75 s left, t is 0.5. The exact target is set when
					// the timer runs out.
					base.transform.SetPositionY(Mathf.Lerp(base.transform.position.y, (float)this.ypos, 1f - this.displayTimer / 1.5f));
					return;
				}
				base.transform.SetPositionY((float)this.ypos);
				this.displayTimer = 3f;
				this.step = MonoPetExplorerPop.POP_DISPLAY;
				break;
			case MonoPetExplorerPop.POP_DISPLAY:
				if (this.displayTimer > 0f)
				{
					return;
				}
				this.displayTimer = 1.5f;
				this.step = MonoPetExplorerPop.POP_MOVE_OUT;
				break;
			case MonoPetExplorerPop.POP_MOVE_OUT:
				if (this.displayTimer > 0f)
				{
					base.transform.SetPositionY(Mathf.Lerp(base.transform.position.y, (float)MonoPetExplorerPop.POP_DOWN_YPOS, 1f - this.displayTimer / 1.5f));
					return;
				}
				MonoPetExplorerPop.isAnimation = false;
				UnityEngine.Object.Destroy(base.gameObject);
				break;
			}
		}

		public void OnDestroy()
		{
			if (MonoPetExplorerPop.popQueue.Count > 0)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/PetExplorer/PetExplorerPop")) as GameObject;
				gameObject.name = "PetExplorerPop";
				// Kept across scene loads so the queue keeps draining.
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
			}
		}

		public void SetupPetExplorerAndAct(PetExplorerItem petExplorer)
		{
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("TitleText"), petExplorer.Title, CommonMenuUIData.BLACK_BIG_FONT_SIZE, true);
			CommonMenuUIData.CommonTextUGUIAdjust(base.transform.Find("FinishedText"), MonoPetExplorerPop.FINISH_TEXT_ID, CommonMenuUIData.WHITE_10_FONT_SIZE, true, new object[0]);
			this.step = MonoPetExplorerPop.POP_MOVE_IN;
			this.displayTimer = 1.5f;
			// Environment type 2 moves in to y 330 instead of 266; both start from 430.
			if (GlobalVars.GetEnvironmentType() == 2)
			{
				base.transform.SetPositionY((float)MonoPetExplorerPop.POP_DOWN_YPOS);
				this.ypos = MonoPetExplorerPop.POP_2_YPOS;
			}
			else
			{
				base.transform.SetPositionY((float)MonoPetExplorerPop.POP_DOWN_YPOS);
				this.ypos = MonoPetExplorerPop.POP_YPOS;
			}
			GameObject gameObject = base.transform.Find("Icon").gameObject;
			// The icon sprite is picked by indexing MonoSpriteContainer.sprites with the success
			// award id.
			gameObject.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<MonoSpriteContainer>().sprites[petExplorer.GetSuccessAwardID()];
		}

		public static void Add(PetExplorerItem petExplorer)
		{
			if (MonoPetExplorerPop.popQueue == null)
			{
				MonoPetExplorerPop.popQueue = new List<PetExplorerItem>();
			}
			MonoPetExplorerPop.popQueue.Add(petExplorer);
			if (!GameObject.FindWithTag("PetExplorerPop"))
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/PetExplorer/PetExplorerPop")) as GameObject;
				gameObject.name = "PetExplorerPop";
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
			}
		}

		public static bool IsAnimation()
		{
			return MonoPetExplorerPop.isAnimation;
		}

		private int ypos;

		private float displayTimer;

		private int step;

		private const int FINISH_TEXT_ID = 14313;

		private const int POP_DOWN_YPOS = 430;

		private const int POP_YPOS = 266;

		private const int POP_2_YPOS = 330;

		private const float MOVE_TIME = 1.5f;

		private const float DISPLAY_TIME = 3f;

		private const int POP_MOVE_IN = 1;

		private const int POP_DISPLAY = 2;

		private const int POP_MOVE_OUT = 3;

		private static List<PetExplorerItem> popQueue;

		private static bool isAnimation;
	}
}
