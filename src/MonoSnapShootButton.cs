/*
 * Drives a SnapShootButton built from the ButtonUp/ButtonDown children, or the WithPhoto pair when
 * ButtonDown is absent. It updates that button each frame unless an error-type dialog is up or the
 * object is hidden by zero x scale.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoSnapShootButton : MonoBehaviour
    {
        public MonoSnapShootButton()
        {
        }

        public void Start()
        {
            // A Transform converts to bool, so a missing ButtonDown child selects the WithPhoto
            // pair.
            if (base.transform.Find("ButtonDown"))
            {
                this._btnSnapShoot = new SnapShootButton(base.transform.Find("ButtonUp"), base.transform.Find("ButtonDown"));
            }
            else
            {
                this._btnSnapShoot = new SnapShootButton(base.transform.Find("ButtonUpWithPhoto"), base.transform.Find("ButtonDownWithPhoto"));
            }
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null)
            {
                return;
            }

            if (base.transform.localScale.x != 0f)
            {
                this._btnSnapShoot.OnUpdate();
            }
        }

        private SnapShootButton _btnSnapShoot;
    }
}
