namespace QuavaVan
{
    /// <summary>
    /// The keyframe relay on Pet_05's model: it hands the clips' events to the pet's strikes, under the
    /// event names MonoPet06Scripts gives the same strikes (Pet_06 takes them from Pet_05).
    /// </summary>
    public class MonoPet05Scripts : MonoBasePetScripts
    {
        Pet_05 _myPet { get { return _basePet as Pet_05; } }

        public void Lightning()
        {
            _myPet.CalcNormalPowderAreaTime();
        }

        public void SuperPower()
        {
            _myPet.CalcSuperZoneAreaV2();
        }

        public void LightBall()
        {
            _myPet.CalcSuperThunderArea();
        }
    }
}
