/*
 * Holds the AI tuning for one equipped weapon: range limits, allowed depth gap, charge delay, fire
 * interval, kind and crouch flag, all read by EnemyPlayerAIManager. For a null state or item ID 0,
 * the constructor leaves the field defaults and extractResult false. Otherwise processExtraction
 * fills the fields from WeaponAIGeneralLogicData when it has data for the item, or else from a
 * built-in table keyed by the weapon's category string. extractResult reports whether either
 * source applied.
 */
namespace QuavaVan
{
    public class WeaponAIStrategy
    {
        /// <summary>
        /// These defaults stay in place for empty slots and for categories the built-in table does
        /// not know.
        /// </summary>
        public float maxRecognisitionDistance = 500;
        public float minRecognisitionDistance = 50f;
        public float maxAimableHeightDis = 20f;
        /// <summary>
        /// A value above 0 makes the AI charge before firing; 0 means it fires directly.
        /// </summary>
        public float fireDelayTime = 0.0f;
        /// <summary>
        /// Seconds between fire attempts; 0 allows an attempt every frame.
        /// </summary>
        public float loopInterval = 0.5f;
        public int weaponType = 0;     //1、背负过重类武器  2、场景使用类武器  3、近战特殊类
        public bool croucheAim = false;//蹲下瞄准

        /// <summary>
        /// These numbers match the weaponType values; EnemyPlayerAIManager compares against the
        /// literals 1, 2 and 3.
        /// </summary>
        public const int WEAPON_TYPE_PLAYERSTATE = 1;
        public const int WEAPON_TYPE_SCENE = 2;
        public const int WEAPON_TYPE_CLOSE_ATTACK = 3;

        private BasePlayerState state;
        /// <summary>
        /// Stays false until a data entry or a known category is found. The AI neither fires nor
        /// equips through useWeapon for a slot where it stays false.
        /// </summary>
        private bool extractResult = false;
        /// <summary>
        /// Category and subtype strings read from the WeaponGeneralLogicV2 tables; null for empty
        /// slots.
        /// </summary>
        private string weaponType1;
        private string weaponType2;

        public WeaponAIStrategy(BasePlayerState playerState)
        {
            state = playerState;
            // Early return for an empty slot: no tables are read, so weaponType1 and weaponType2
            // stay null and isSprayWeapon returns false.
            if (state == null || state.getItemID() == 0)
                return;
            processExtraction();
        }

        public void processExtraction()
        {
            // Data from WeaponAIGeneralLogicData takes priority; the built-in table is used only
            // when it has nothing for this item.
            WeaponAIData data = WeaponAIGeneralLogicData.GetData(state.getItemID());
            if (data == null)
            {
                enemyAIWeaponTypeExtraction();
            }
            else
            {
                extractFromFile(data);
            }
            // Both strings are stored whichever source supplied the numbers.
            weaponType1 = WeaponGeneralLogicV2.aapb[state.getItemID()];
            weaponType2 = WeaponGeneralLogicV2.aapd[state.getItemID()];
        }

        /// <summary>
        /// Copies every tuning value, including weaponType and croucheAim, which the built-in table
        /// never sets.
        /// </summary>
        private void extractFromFile(WeaponAIData data)
        {
            maxRecognisitionDistance = data.maxRecognisitionDistance;
            minRecognisitionDistance = data.minRecognisitionDistance;
            maxAimableHeightDis = data.maxAimableHeightDis;
            fireDelayTime = data.fireDelayTime;
            loopInterval = data.loopInterval;
            weaponType = data.weaponType;
            croucheAim = data.croucheAim;
            extractResult = true;
        }

        /// <summary>
        /// Sets values by category; for example, a sniper gets a range of 200 to 1000 and a 1.2 s
        /// charge, so the manager passes 1.44 to useWeapon. On this path weaponType stays 0 and
        /// croucheAim false, so such weapons enter the manager's kind lists only through
        /// isSprayWeapon.
        /// </summary>
        private void enemyAIWeaponTypeExtraction()
        {
            if (state != null)
            {
                SuperDebug.Log(19, WeaponGeneralLogicV2.aapb[state.getItemID()]);
                // Set true up front, then reset to false in the default case when the category is
                // unknown.
                extractResult = true;
                switch (WeaponGeneralLogicV2.aapb[state.getItemID()])
                {
                    case "pistol"://手枪                   ok
                        maxRecognisitionDistance = 600f;
                        minRecognisitionDistance = 20f;
                        maxAimableHeightDis = 40f;
                        fireDelayTime = 0;
                        loopInterval = 0.05f;
                        break;
                    case "shotgun"://霰弹枪               ok
                        maxRecognisitionDistance = 800f;
                        minRecognisitionDistance = 50f;
                        maxAimableHeightDis = 50f;
                        fireDelayTime = 0;
                        loopInterval = 0.1f;
                        break;
                    case "autogun"://自动步枪           ok
                        maxRecognisitionDistance = 800f;
                        minRecognisitionDistance = 20f;
                        maxAimableHeightDis = 40f;
                        fireDelayTime = 0;
                        loopInterval = 0;
                        break;
                    case "sniper"://狙击枪               ok
                        maxRecognisitionDistance = 1000f;
                        minRecognisitionDistance = 200;
                        maxAimableHeightDis = 30f;
                        fireDelayTime = 1.2f;
                        loopInterval = 2f;
                        break;
                    case "rpg"://火箭筒               ok
                        maxRecognisitionDistance = 800f;
                        minRecognisitionDistance = 100f;
                        maxAimableHeightDis = 40f;
                        fireDelayTime = 0f;
                        loopInterval = 0.2f;
                        break;
                    case "near"://双轮                ok
                        maxRecognisitionDistance = 200f;
                        minRecognisitionDistance = 0;
                        maxAimableHeightDis = 30f;
                        fireDelayTime = 0f;
                        loopInterval = 0.05f;
                        break;
                    case "special"://圣火之力                     ok
                        maxRecognisitionDistance = 1000f;
                        minRecognisitionDistance = 100;
                        maxAimableHeightDis = 20f;
                        fireDelayTime = 0f;
                        loopInterval = 0.5f;
                        break;
                    case "throw"://投掷风                      ok
                        maxRecognisitionDistance = 600f;
                        minRecognisitionDistance = 200f;
                        maxAimableHeightDis = 30f;
                        fireDelayTime = 0f;
                        loopInterval = 1.5f;
                        break;
                    case "place"://圣火陷阱                ok
                        maxRecognisitionDistance = 1000f;
                        minRecognisitionDistance = 100f;
                        maxAimableHeightDis = 40f;
                        fireDelayTime = 0f;
                        loopInterval = 2f;
                        break;
                    // An unknown category keeps the default numbers and marks the strategy
                    // unusable.
                    default:
                        extractResult = false;
                        break;
                }
            }
            else
            {
                extractResult = false;
            }
        }

        public string getWeaponType1()
        {
            return weaponType1;
        }

        public string getWeaponType2()
        {
            return weaponType2;
        }
        public bool getExtractResult()
        {
            return extractResult;
        }

        /// <summary>
        /// Compares the subtype string with spray_1; a null subtype gives false.
        /// </summary>
        public bool isSprayWeapon()
        {
            return getWeaponType2() == "spray_1";
        }
    }
}
