/*
 * Helpers for NGUI panels that all live under one shared camera object. On first use AddNGUIPanel
 * creates that object from the "Common/UI Root (2D)" prefab and caches its "Camera" child in
 * _commonNGUICamera; later panels are parented to it. The enable and disable methods switch that
 * camera's direct children on or off. UpdateNGUIMapButtonTouchState chooses among them according
 * to which tagged dialogs are in the scene, and it also toggles touch on every map button.
 */
using UnityEngine;


namespace QuavaVan
{
    public class NGUIToolsEX
    {
        /// <summary>
        /// Null until the first AddNGUIPanel call; every method that walks its children does
        /// nothing while it is null.
        /// </summary>
        private static GameObject _commonNGUICamera;

        public static GameObject AddNGUIPanel(string prefab)
        {
            // The panel is created before the root exists, so on the first call it is reparented
            // from scene level into the new root's "Camera" child.
            GameObject go = GameObject.Instantiate(AssetBundleManager.GetInstance().GetAssetPrefab(prefab)) as GameObject;

            if (_commonNGUICamera == null)
            {
                GameObject UIRoot = GameObject.Instantiate(AssetBundleManager.GetInstance().GetAssetPrefab("Common/UI Root (2D)")) as GameObject;
                go.transform.parent = UIRoot.transform.Find("Camera");
                _commonNGUICamera = UIRoot.transform.Find("Camera").gameObject;
            }
            else
            {
                go.transform.parent = _commonNGUICamera.transform;
            }

            // Reparenting keeps world placement, so local scale and position are reset to put the
            // panel at the camera's origin at unit scale.
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            return go;
        }

        /// <summary>
        /// Same reset as for panels, applied to an existing transform; the child itself is
        /// returned.
        /// </summary>
        public static Transform AddChild(Transform parent, Transform child)
        {
            child.parent = parent;
            child.localScale = Vector3.one;
            child.localPosition = Vector3.zero;
            return child;
        }

        /// <summary>
        /// Destroy is deferred to the end of the frame, so childCount does not shrink during the
        /// loop and each index reaches a different child.
        /// </summary>
        public static void ClearChild(Transform parent)
        {
            int i = 0;

            while (i < parent.childCount)
            {
                GameObject.Destroy(parent.GetChild(i).gameObject);
                i++;
            }
        }

        /// <summary>
        /// Hides every panel under the shared camera.
        /// </summary>
        public static void DisableAllNGUICameraUIRoot()
        {
            if (_commonNGUICamera != null)
            {
                for (int i = 0; i < _commonNGUICamera.transform.childCount; i++)
                {
                    _commonNGUICamera.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Children whose tag matches are deactivated and all others are activated, so passing
        /// "NGUIMapButton" hides the map buttons and shows every other panel.
        /// </summary>
        public static void DisableAllNGUICameraUIRootWithout(string tag)
        {
            if (_commonNGUICamera != null)
            {
                for (int i = 0; i < _commonNGUICamera.transform.childCount; i++)
                {
                    if (_commonNGUICamera.transform.GetChild(i).gameObject.CompareTag(tag))
                    {
                        _commonNGUICamera.transform.GetChild(i).gameObject.SetActive(false);
                    }
                    else
                    {
                        _commonNGUICamera.transform.GetChild(i).gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Shows every panel under the shared camera.
        /// </summary>
        public static void EnableAllNGUIUIRoot()
        {
            if (_commonNGUICamera != null)
            {
                for (int i = 0; i < _commonNGUICamera.transform.childCount; i++)
                {
                    _commonNGUICamera.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Three tiers, checked in order. A blocking dialog or a playing ink effect hides every
        /// panel. A detail or end page hides only the map buttons. Otherwise everything is shown,
        /// and map buttons lose or keep touch depending on whether a lighter dialog or a connecting
        /// request is up.
        /// </summary>
        public static void UpdateNGUIMapButtonTouchState(Gesture Gesture = null)
        {
            // When a gesture is passed and UIEventListener.IsOnClick returns true, recognition on
            // that gesture is switched back on before panel states are decided.
            if (Gesture != null)
            {
                if (global::UIEventListener.IsOnClick())
                {
                    Gesture.EnableGestureRecognize();
                }
            }

            if (GameObject.FindWithTag("ConnectionDialog") != null
               || GameObject.FindWithTag("ErrorDialog") != null
               || GameObject.FindWithTag("ExceptionAlertDialog") != null
               || GameObject.FindWithTag("QuitConfirmDialog") != null
               || GameObject.FindWithTag("StoryDialog") != null
               || __IsShowingChineseInk())
            {
                NGUIToolsEX.DisableAllNGUICameraUIRoot();
            }
            else if (GameObject.FindWithTag("LevelDetailPageManager") != null
                    || GameObject.FindWithTag("ViewFriendDetailDialog") != null
                    || GameObject.FindWithTag("LevelEndPageManager") != null
                    || GameObject.FindWithTag("FriendDetailPageManager") != null
                    || GameObject.FindWithTag("FriendBoxPageManager") != null
                    || GameObject.FindWithTag("StoryDialog") != null
                    || GameObject.FindWithTag("GeneralSingleButtonDialog") != null
                    || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null
                    || GameObject.FindWithTag("ViewEmblemDetailDialog") != null
                )
            {
                NGUIToolsEX.DisableAllNGUICameraUIRootWithout("NGUIMapButton");
            }
            else
            {
                NGUIToolsEX.EnableAllNGUIUIRoot();
                if (GameObject.FindWithTag("ChatWindow") != null
                    || GameObject.FindWithTag("InviteCodeInputDialog") != null
                    || GameObject.FindWithTag("SharePhotoDialog") != null
                    || GameObject.FindWithTag("CommentGuideDialog") != null
                    || GameObject.FindWithTag("StageBonusPageManager") != null
                    || GameObject.FindWithTag("InfiniteLevelFailedDialog") != null
                    || GameObject.FindWithTag("EquipmentDetailPageManager") != null
                    || GameObject.FindWithTag("SelectWorldLineManager") != null
                    || GameObject.FindWithTag("InsideWorldHelperDialog") != null
                    || GameObject.FindWithTag("SelectRankRewardManager") != null
                    || RequestStatusManager.IsShowingRequestConnecting())
                {
                    // Every object tagged "NGUIMapButton" must carry a MonoNGUIMapButton, because
                    // the result of GetComponent is used directly.
                    foreach (GameObject button in GameObject.FindGameObjectsWithTag("NGUIMapButton"))
                    {
                        button.GetComponent<MonoNGUIMapButton>().DisableTouch();
                    }
                }
                else
                {
                    foreach (GameObject button in GameObject.FindGameObjectsWithTag("NGUIMapButton"))
                    {
                        button.GetComponent<MonoNGUIMapButton>().EnableTouch();
                    }
                }
            }
        }

        /// <summary>
        /// True only when a "ChineseInk" object exists and its particle system is playing; the tag
        /// is looked up twice.
        /// </summary>
        private static bool __IsShowingChineseInk()
        {
            return GameObject.FindWithTag("ChineseInk") != null && GameObject.FindWithTag("ChineseInk").GetComponent<ParticleSystem>().isPlaying;
        }

        /// <summary>
        /// Sets the layer on the transform and then, depth-first, on every descendant; a null
        /// transform is ignored.
        /// </summary>
        public static void ChangeLayersRecursively(Transform trans, string name)
        {
            if (trans != null)
            {
                trans.gameObject.layer = LayerMask.NameToLayer(name);

                for (int i = 0; i < trans.childCount; i++)
                {
                    ChangeLayersRecursively(trans.GetChild(i), name);
                }
            }
        }

        /// <summary>
        /// A trigger BoxCollider of the given size is added only when the object has none, so an
        /// existing collider keeps its size. The click handler is assigned, which replaces any
        /// handler set earlier.
        /// </summary>
        public static void AddBUIButtonLogicComponent(GameObject gameObject, float colliderWidth, float colliderHeight, global::UIEventListener.VoidDelegate eventHandler)
        {
            if (gameObject.GetComponent<BoxCollider>() == null)
            {
                BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
                boxCollider.size = new Vector3(colliderWidth, colliderHeight);
                boxCollider.isTrigger = true;
            }

            global::UIEventListener.Get(gameObject).onClick = eventHandler;
        }

        // The members above under the names their callers use.
        public static GameObject aofq(string prefab) { return AddNGUIPanel(prefab); }
        public static GameObject AddChild_NGUI(string prefab) { return AddNGUIPanel(prefab); }
        public static GameObject CreateAssetFromResources(string prefab) { return AddNGUIPanel(prefab); }
        public static GameObject CreateWithSharedAssetBundle(string prefab) { return AddNGUIPanel(prefab); }
        public static GameObject FindChecked(string prefab) { return AddNGUIPanel(prefab); }
        public static GameObject InstantiatePrefab(string prefab) { return AddNGUIPanel(prefab); }
        public static GameObject LoadNGUIToGame(string prefab) { return AddNGUIPanel(prefab); }
        public static GameObject LoadPrefabInstance(string prefab) { return AddNGUIPanel(prefab); }
        public static GameObject LoadPrefabToParent(string prefab) { return AddNGUIPanel(prefab); }
        public static Transform aofq(Transform parent, Transform child) { return AddChild(parent, child); }
        public static void aofq(Transform trans, string name) { ChangeLayersRecursively(trans, name); }
        public static void aofq(GameObject gameObject, float colliderWidth, float colliderHeight, global::UIEventListener.VoidDelegate eventHandler) { AddBUIButtonLogicComponent(gameObject, colliderWidth, colliderHeight, eventHandler); }
    }
}
