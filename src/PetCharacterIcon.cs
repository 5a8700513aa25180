/*
 * Shows one pet character's icon, which toggles a small info popup built from the character's
 * inheritance source text as its child. The sprite comes from the icon's own sprite container by
 * the character's icon ID, and the touch size is taken from the transform's x scale. A tap opens
 * or closes the popup, only one tagged popup is kept across icons, and a touch release closes this
 * icon's popup.
 */
using UnityEngine;

namespace QuavaVan
{
    public class PetCharacterIcon : SimpleRectButtonBase
    {
        private Transform _myTransform;
        private PetCharacterItem _petCharacterItem;
        private bool _alignmentRight;
        private TouchEventListener _touchEventListener;

        public PetCharacterIcon(Transform myTransform, int charNum, bool alignmentRight)
        {
            _myTransform = myTransform;
            // charNum indexes the ordered character list; icon IDs are 1-based, so icon ID 1 uses
            // sprite 0.
            _petCharacterItem = PetExplorerGeneralLogicData.orderedPetCharacterItems[charNum];
            _alignmentRight = alignmentRight;
            _myTransform.GetComponent<SpriteRenderer>().sprite = _myTransform.GetComponent<MonoSpriteContainer>().sprites[_petCharacterItem.GetPetIconID() - 1];
            // Width and height both come from the x scale times 100; a scale of 0.8 gives 80.
            int value = (int)(_myTransform.localScale.x * 100f);
            CommonInit(_myTransform, _myTransform, value, value);
            _touchEventListener = new TouchEventListener(_myTransform, value, value, null, new TouchEventListener.OnTouchCallBack(OnTouchCallBack));
        }

        public override void OnTap()
        {
            if (_myTransform.Find("PetCharacterInfo"))
            {
                Object.Destroy(_myTransform.Find("PetCharacterInfo").gameObject);
            }
            else
            {
                // Removes a popup open on any other icon before making a new one.
                if (GameObject.FindWithTag("PetCharacterInfo"))
                {
                    Object.Destroy(GameObject.FindWithTag("PetCharacterInfo"));
                }
                GameObject petCharacterInfoDialog = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/PetExplorer/PetCharacterInfo")) as GameObject;
                if (petCharacterInfoDialog != null)
                {
                    petCharacterInfoDialog.name = "PetCharacterInfo";
                    petCharacterInfoDialog.transform.parent = _myTransform;
                    // The popup sits 72 up and 35 to the side: left by 35 when right-aligned,
                    // right by 35 otherwise.
                    petCharacterInfoDialog.transform.localPosition = new Vector3((float)((!_alignmentRight) ? 35 : -35), 72f, -0.05f);
                }
                CommonMenuUIData.SetAutoResizedTextMesh(petCharacterInfoDialog.transform.Find("TitleText"), _petCharacterItem.GetInheritanceSourceString(), CommonMenuUIData.COLOR_WHITE, true);
            }
        }

        public override void OnPress()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayCommonIconSelectAudio(0);
            }
        }

        public override void Update()
        {
            base.Update();
            if (_touchEventListener != null)
            {
                _touchEventListener.Update();
            }
        }

        /// <summary>
        /// Closes the popup before destroying the icon; both steps are skipped when the transform
        /// is already gone.
        /// </summary>
        public void DestroySelf()
        {
            if (_myTransform != null)
            {
                if (_myTransform.Find("PetCharacterInfo"))
                {
                    Object.Destroy(_myTransform.Find("PetCharacterInfo").gameObject);
                }
            }
            if (_myTransform != null)
            {
                Object.Destroy(_myTransform.gameObject);
            }
        }

        public Transform GetTransform()
        {
            return _myTransform;
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        private void OnTouchCallBack(bool isPress, TouchEventListener touch)
        {
            // On release, this icon's popup is removed if it has one.
            if (!isPress)
            {
                if (_myTransform.Find("PetCharacterInfo"))
                {
                    Object.Destroy(_myTransform.Find("PetCharacterInfo").gameObject);
                }
            }
        }
    }
}
