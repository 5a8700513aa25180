/*
 * A scroller item that shows one block of text from a prefab, with a fixed height of 60 and a key
 * built from its text; Destroy removes the instance.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class TextFrame : IVerticalScrollerFrame
    {
        private const int FRAME_HEIGHT = 60;
        private GameObject _obj;
        private string _textContent;

        public TextFrame(string textcontent)
        {
            this._textContent = textcontent;
            this._obj = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().InstantiateObject("MenusV2/Map/WorldBoss/TextFrame")) as GameObject;
            CommonMenuUIData.SetupTextInFrame(this._obj.transform, this._textContent, CommonMenuUIData.FRAME_FONT_CONFIG_1, true);
        }

        public void Destroy()
        {
            UnityEngine.Object.Destroy(this._obj);
        }

        /// <summary>
        /// Virtual, like GetKeyID, so subclasses can change the height and key; the interface
        /// methods call these.
        /// </summary>
        public virtual int GetHeight()
        {
            return 60;
        }

        public virtual string GetKeyID()
        {
            // The prefix sets text-frame keys apart from keys that lack it; two frames with the
            // same text share a key.
            return ("textframe:" + this._textContent);
        }

        public Transform GetTransform()
        {
            return this._obj.transform;
        }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetKeyID(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetHeight(); }
    }
}
