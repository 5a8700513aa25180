namespace QuavaVan
{
    /// <summary>
    /// The component on a pet's model that its animation clips call at their keyframes; InitState
    /// hands it the pet it relays to.
    /// </summary>
    public class MonoBasePetScripts : UnityEngine.MonoBehaviour
    {
        protected BasePet _basePet;

        public void InitState(BasePet pet)
        {
            _basePet = pet;
        }
    }
}
