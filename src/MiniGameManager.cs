/*
 * Runs at most one mini-game at a time and shows its result popup. The constructor registers game
 * objects by id. alta(stageIndex, stage, gameId, anchor) decides whether the requested id may
 * start, using map-state checks and the mini-game index stored in MapMiniGameGeneralLogic, and
 * records the game and its anchor. altc advances the current game, and once alta(result, amount,
 * equipmentId) has built a popup, it waits for a touch on the popup. SetFinalTouchPos ends the
 * game, writes 0 as the stored index and sends a result packet.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
	public class MiniGameManager
	{
		private const int ResultOneTextId = 10849;
		private const int ResultTwoTextId = 10850;
		/// <summary>
		/// True only between an altc call that dismissed the popup and the next altc call, which
		/// resets it first; read through the parameterless alta().
		/// </summary>
		private bool resultDismissed;
		private MonoMapPageManager mapPageManager;
		private Dictionary<int, BaseMiniGame> miniGames;
		private BaseMiniGame currentGame;
		/// <summary>
		/// Popup built by alta(result, amount, equipmentId). It is cleared when faded out, but kept
		/// for result type 3.
		/// </summary>
		private GameObject resultObject;
		private Transform gameAnchor;
		private Camera hudCamera;
		/// <summary>
		/// Result code of the last popup; 3 makes a touch open the equipment detail page for
		/// rewardEquipmentId.
		/// </summary>
		private int resultType;
		private int rewardEquipmentId;

		public MiniGameManager(MonoMapPageManager mapPage)
		{
			mapPageManager = mapPage;
			miniGames = new Dictionary<int, BaseMiniGame>();
			// Requires an object tagged "HUDCamera" when constructed; touches are projected
			// through this camera in GetTouchPos.
			hudCamera = GameObject.FindWithTag("HUDCamera").GetComponent<Camera>();
			// Keys are the gameId values passed to alta; key 14 pairs with Map12BPinballGame, so
			// keys and class names differ.
			miniGames[2] = new Map2ShakeGame(this);
			miniGames[5] = new Map5BikerGame(this);
			miniGames[8] = new Map8GhostFireGame(this);
			miniGames[9] = new Map9PrayGame(this);
			miniGames[14] = new Map12BPinballGame(this);
		}

		/// <summary>
		/// Any running game is stopped first. Starting is refused while any MapGeneralLogicV2 check
		/// is true. Otherwise id 9 always starts, without storing the index. Other ids start either
		/// when the stored index is 0 and the stage is active, the id is registered and
		/// ShowDailyPlay allows it, or when the stored index already equals gameId. Example: stored
		/// 0, gameId 8, all checks passing stores 8 and starts it; a later request for 5 is refused
		/// until the index returns to 0.
		/// </summary>
		public void alta(int stageIndex, Transform stage, int gameId, Transform anchor)
		{
			if (currentGame != null)
			{
				currentGame.__nca358758f6d27e6cf4527293();
				currentGame = null;
			}
			bool start = false;
			int activeGame = MapMiniGameGeneralLogic.GetMinigameIx();
			if (MapGeneralLogicV2.aqlb() || (MapGeneralLogicV2.aqln() || (MapGeneralLogicV2.aqld() || (MapGeneralLogicV2.aqlg() || MapGeneralLogicV2.aqlh()))))
			{
				start = false;
			}
			else if (gameId == 9)
			{
				start = true;
			}
			else if (activeGame == 0)
			{
				if (mapPageManager.IsCurrentStageActive() && miniGames.ContainsKey(gameId) && MapMiniGameGeneralLogic.ShowDailyPlay())
				{
					activeGame = gameId;
					// Storing the id sends later requests for the same id to the activeGame ==
					// gameId branch and blocks other ids until SetFinalTouchPos writes 0.
					MapMiniGameGeneralLogic.SetMinigameIx(activeGame);
					start = true;
				}
				else
				{
					start = false;
				}
			}
			else if (activeGame == gameId)
			{
				start = true;
			}
			if (start)
			{
				currentGame = miniGames[gameId];
				miniGames[gameId].__nbd4fc42a21f1f860a1030e6e(anchor);
				// The anchor becomes the parent of the result popup built later.
				gameAnchor = anchor;
			}
		}

		/// <summary>
		/// Stops the game but leaves the stored index alone, so a later alta call for the same id
		/// can start it again.
		/// </summary>
		public void altb()
		{
			if (currentGame != null)
			{
				currentGame.__nca358758f6d27e6cf4527293();
				currentGame = null;
				gameAnchor = null;
			}
		}

		/// <summary>
		/// A touch landing on the popup's 2D collider either opens equipment details (result 3,
		/// after destroying the map page) or fades the popup and marks it dismissed; touches
		/// elsewhere leave it waiting.
		/// </summary>
		public void altc()
		{
			resultDismissed = false;
			if (currentGame != null)
			{
				currentGame.__n452ba1ddef80246c48be7690();
			}
			if (resultObject != null)
			{
				if (alta(resultObject.transform))
				{
					if (resultType == 3)
					{
						if (GameObject.FindWithTag("MapPageManager"))
						{
							GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
						}
						// Because resultObject stays set for result 3, later touches come back
						// here; this check keeps them from creating a second detail page.
						if (GameObject.Find("EquipmentDetailPageManager") == null)
						{
							var go = Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentDetailPageManager"));
							go.name = "EquipmentDetailPageManager";
							var comp = GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>();
							comp.Init(rewardEquipmentId, 0, 0, 32);
						}
					}
					else
					{
						resultObject.GetComponent<Animator>().SetTrigger("gofade");
						// Emission of both glow particles stops with the gofade trigger, and the
						// reference is dropped so later altc calls skip the popup.
						resultObject.transform.Find("FlashParticle/EclipseGlow").particleEmitter.emit = false;
						resultObject.transform.Find("FlashParticle/Lightbeams").particleEmitter.emit = false;
						resultObject = null;
						FadeOutHint();
					}
				}
			}
		}

		public bool alta()
		{
			return resultDismissed;
		}

		public void FadeOutHint()
		{
			resultDismissed = true;
		}

		/// <summary>
		/// currentGame must be non-null here. Writing 0 lets alta start any registered id again;
		/// the play time is updated before the result packet is sent.
		/// </summary>
		public void SetFinalTouchPos()
		{
			currentGame.__nca358758f6d27e6cf4527293();
			currentGame = null;
			MapMiniGameGeneralLogic.SetMinigameIx(0);
			MapMiniGameGeneralLogic.UpdateLastPlayTime();
			SyncMiniGameResultPacket packet = new SyncMiniGameResultPacket();
			bool sent = MonoNetworkManagerV2.GetInstance().SendPack(packet);
		}

		/// <summary>
		/// Should follow a started game, since the popup is parented to gameAnchor. The item sprite
		/// index is result - 1 (result 1 uses sprites[0]). Results 1 and 2 fill #1 in their
		/// localized text with amount; 3 and anything else show no text.
		/// </summary>
		public void alta(int result, int amount, int equipmentId)
		{
			resultObject = Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/MiniGame/GameResult") as GameObject) as GameObject;
			Transform item = resultObject.transform.Find("itemtrans/item");
			item.GetComponent<SpriteRenderer>().sprite = item.GetComponent<MonoSpriteContainer>().sprites[result - 1];
			resultObject.transform.parent = gameAnchor;
			resultObject.transform.localPosition = Vector3.zero;
			resultObject.transform.aoqb(-2f);
			var showString = "";
			var showColor = Color.black;
			switch (result)
			{
				case 1:
					showString = LocalizationGeneralLogicData.wvb(ResultOneTextId).Replace("#1", amount.ToString());
					showColor = CommonMenuUIData.jjs;
					break;
				case 2:
					showString = LocalizationGeneralLogicData.wvb(ResultTwoTextId).Replace("#1", amount.ToString());
					showColor = CommonMenuUIData.jjz;
					break;
				case 3:
					showString = string.Empty;
					showColor = CommonMenuUIData.jjv;
					break;
				default:
					showString = string.Empty;
					showColor = CommonMenuUIData.jjv;
					break;
			}
			CommonMenuUIData.jkq(resultObject.transform.Find("ResultText"), showString, CommonMenuUIData.jjr, true);
			CommonMenuUIData.jkq(resultObject.transform.Find("ResultText/Shadow"), showString, CommonMenuUIData.jke, true);
			resultObject.transform.Find("ResultText").GetComponent<TextMesh>().color = showColor;
			resultType = result;
			rewardEquipmentId = equipmentId;
		}

		public bool alta(Transform target)
		{
			return GetTouchPos(target) != Vector3.zero;
		}

		/// <summary>
		/// Uses the latest touch (index touchCount - 1) and returns its world point if it lies on
		/// target's 2D collider; otherwise, or with no touches, it returns Vector3.zero, which
		/// alta(Transform) treats as a miss.
		/// </summary>
		public Vector3 GetTouchPos(Transform target)
		{
			if (Input.touchCount == 0)
			{
				return Vector3.zero;
			}
			Vector2 touchPosition = Input.GetTouch(Input.touchCount - 1).position;
			Vector3 screenPoint = new Vector3(touchPosition.x, touchPosition.y, 0f);
			// Depth is the camera-to-target z distance, so the point lands on the target's plane;
			// camera z -10 and target z 0 give depth 10.
			screenPoint.z = target.position.z - hudCamera.transform.position.z;
			Vector3 worldPoint = hudCamera.ScreenToWorldPoint(screenPoint);
			Vector2 point = new Vector2(worldPoint.x, worldPoint.y);
			bool hit = target.collider2D.OverlapPoint(point);
			if (hit)
			{
				return worldPoint;
			}
			return Vector3.zero;
		}

		// The games call the manager under these names.
		public bool IsPressing(Transform target) { return alta(target); }
	}
}
