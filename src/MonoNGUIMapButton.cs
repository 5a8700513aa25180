/*
 * Map-button component whose touch callers toggle; subclasses must override both methods, because
 * these throw.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoNGUIMapButton : MonoBehaviour
    {
        public virtual void DisableTouch()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        public virtual void EnableTouch()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }
    }
}
