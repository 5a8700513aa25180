/*
 * Wraps the pages' back button: the constructor passes the root transform, the tap callback and
 * the size 120 by 90 to GeneralFunctionButtonBase, and the members below hand out that one root
 * under several names.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The pages' back button, made from the "MenusV2/General/BackButton" prefab; a tap runs the
    /// back callback.
    /// </summary>
    public class BackButton : GeneralFunctionButtonBase
    {
        private const int UP_WIDE = 120;
        private const int UP_HEIGHT = 90;

        public BackButton(Transform tf, Action cb) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
        }

        /// <summary>
        /// transform, go, GetPrefabRoot, GetButtonTrans and ahqz all return the same _father
        /// transform, and GetGameObject and GetParent its GameObject, so every name reaches one
        /// object.
        /// </summary>
        public Transform transform
        {
            get { return this._father; }
        }

        public Transform go
        {
            get { return this._father; }
        }

        public GameObject GetGameObject()
        {
            return this._father.gameObject;
        }

        public GameObject GetParent()
        {
            return this._father.gameObject;
        }

        public Transform GetPrefabRoot()
        {
            return this._father;
        }

        public Transform GetButtonTrans()
        {
            return this._father;
        }

        public Transform ahqz()
        {
            return this._father;
        }

        /// <summary>
        /// Show only sets the root's scale back to one; it neither activates the object nor touches
        /// the callback.
        /// </summary>
        public void Show()
        {
            this._father.localScale = Vector3.one;
        }

        // The destroy under the names the pages call it by.
        public void ahqy() { Destroy(); }
        public void UnInit() { Destroy(); }
        public void DestroyBackButton() { Destroy(); }
        public void DestroyButton() { Destroy(); }
        public void Dispose() { Destroy(); }
        public void Release() { Destroy(); }
    }
}
