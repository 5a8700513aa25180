/*
 * Shows a hint dialog for a material. Init fills in the material's hint title and description and
 * its icon, and the OK button closes the dialog through ConfirmCallBack and Destroy. Update checks
 * the button only while the dialog is active and no connection or error dialog exists.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoMaterialDropHintDialog : MonoDialogBase
    {
        #region Constants
        private const int OK_TEXTID = 10748;
        #endregion

        #region Variables
        private GeneralDialogFunctionButton okButton;
        #endregion

        #region MonoBehaviour Functions
        public override void Awake()
        {
            // The OK button and its caption are wired before base.Awake runs.
            okButton = new GeneralDialogFunctionButton(transform.Find("OkButton"), ConfirmCallBack);
            CommonMenuUIData.UpdateText(transform.Find("OkButton/DialogButtonText"), OK_TEXTID, CommonMenuUIData.kButtonMainTextSettings);
            base.Awake();
        }

        public override void Start()
        {
            base.Start();
        }

        public void Init(int materialID)
        {
            EquipmentMetaBase meta = EquipmentMetaBase.CreateEquipmentMeta(materialID);
            int titleTextID = meta.GetMaterialHintTitleTextID();
            // A text ID of zero or less hides that field by scaling it to zero; the description
            // below follows the same rule.
            if (titleTextID > 0)
            {
                CommonMenuUIData.UpdateText(transform.Find("TitleText"), titleTextID, CommonMenuUIData.kTitleTextSettings);
            }
            else
            {
                transform.Find("TitleText").localScale = Vector3.zero;
            }

            int descriptionTextID = meta.GetMaterialHintDescriptionTextID();
            if (descriptionTextID > 0)
            {
                CommonMenuUIData.UpdateText(transform.Find("DespText"), descriptionTextID, CommonMenuUIData.kTitleTextSettings);
            }
            else
            {
                transform.Find("DespText").localScale = Vector3.zero;
            }

            // Icon at 0.6 scale, parented first, then placed 130 units up and 0.01 toward negative
            // z before InitFsm runs.
            EquipmentOnlyIconFrame iconFrame = new EquipmentOnlyIconFrame(null, materialID, 0.6f);
            iconFrame.GameObject.transform.parent = transform;
            iconFrame.GameObject.transform.localPosition = new Vector3(0, 130, -0.01f);
            iconFrame.InitFsm();
        }

        public void ConfirmCallBack()
        {
            Destroy();
        }

        public override void Update()
        {
            // The base Update runs every frame, even while the dialog check below pauses touch
            // handling.
            base.Update();
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null)
                return;
            if (IsActive())
            {
                this.okButton.CheckTouch();
            }
        }

        public override void Destroy()
        {
            base.Destroy();
        }
        #endregion
    }
}
