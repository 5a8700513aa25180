/*
 * Creates and moves the full-screen weather particles for a level. The constructor picks one of
 * two modes. Inside-world levels get dust and rain chosen by the current weather, and other levels
 * get a dust effect chosen by scene id. effectType records the mode, OnTick keeps the particles
 * aligned with the camera's X every frame, and Destroy removes whatever was made.
 */
using UnityEngine;
namespace QuavaVan
{
    public class FullScreenParticleEffect
    {
        /// <summary>
        /// These are mode tags stored in effectType. OnTick compares against Warehouse to decide
        /// whether the rain object is moved as well.
        /// </summary>
        public const int Warehouse = 1;
        public const int Swamp = 2;
        protected GameObject m_DustParticle;
        protected GameObject m_RainParticle;
        protected int m_SceneId;
        public int effectType;
        public FullScreenParticleEffect(int sceneId)
        {
            m_SceneId = sceneId;
            // effectType is set before the particle builders run. Either builder may leave both
            // particle fields null, and OnTick tolerates that.
            if(LevelGeneralLogicV2.IsInsideWorld())
            {
                effectType = Swamp;
                DoInsideWorldParticles();
            }
            else
            {
                effectType = Warehouse;
                DoScenePureParticles();
            }
        }

        private void DoScenePureParticles()
        {
            // Only scenes 7, 8, 13, 14, 25 and 26 get a dust effect, and 13, 25 and 26 share
            // FullScreenParticle_3. Ids 6, 9–12, 15–24 and 27–32 get none. Any other id throws, so
            // a new scene id needs its own case here.
            switch (m_SceneId)
            {
                case 6:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 7:
                    {
                        m_DustParticle = Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/FullScreenParticle_2")) as GameObject;
                        break;
                    }
                case 8:
                    {
                        m_DustParticle = Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/FullScreenParticle_1")) as GameObject;
                        break;
                    }
                case 9:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 10:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 11:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 12:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 13:
                    {
                        m_DustParticle = Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/FullScreenParticle_3")) as GameObject;
                        break;
                    }
                case 14:
                    {
                        m_DustParticle = Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/FullScreenParticle_4")) as GameObject;
                        break;
                    }
                case 15:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 16:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 17:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 18:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 19:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 20:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 21:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 22:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 23:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 24:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 25:
                    {
                        m_DustParticle = Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/FullScreenParticle_3")) as GameObject;
                        break;
                    }
                case 26:
                    {
                        m_DustParticle = Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/FullScreenParticle_3")) as GameObject;
                        break;
                    }
                case 27:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 28:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 29:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 30:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 31:
                    {
                        m_DustParticle = null;
                        break;
                    }
                case 32:
                    {
                        m_DustParticle = null;
                        break;
                    }
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
            //调整位置，防止穿帮。
            if (m_DustParticle)
            {
                // View mode 2 puts the dust at Z 660, and every other mode, including 3, puts it
                // at 650. The scene checks below then override Z, so scene 13 ends at -50 and
                // scenes 25 and 26 end at 0 whatever the view mode.
                if (GlobalVars.GetViewMode() == 2)
                    m_DustParticle.transform.SetZ(660);
                else if (GlobalVars.GetViewMode() == 3)
                    m_DustParticle.transform.SetZ(650);
                else
                    m_DustParticle.transform.SetZ(650);
                if (m_SceneId == 13)
                {
                    m_DustParticle.transform.SetZ(-50);
                }
                else if (m_SceneId == 25)
                {
                    m_DustParticle.transform.SetZ(0);
                }
                else if (m_SceneId == 26)
                {
                    m_DustParticle.transform.SetZ(0);
                }

                // Every dust effect is lifted to Y 10 and drawn at render queue 3100, the same
                // queue the scene's front skin uses.
                m_DustParticle.transform.SetY(10);
                m_DustParticle.renderer.materials[0].renderQueue = 3100;
            }
        }

        void DoInsideWorldParticles()
        {
            // Weather 0 and 1 create nothing. Because the switch has no default, any other value
            // except 2 also creates nothing.
            int weatherType = InsideWorldGeneralLogic.GetCurWeatherType(LevelGeneralLogicV2.GetCurrentLevel());
            switch (weatherType)
            {
                case 0:
                    {
                        break;
                    }
                case 1:
                    {
                        break;
                    }
                case 2:
                    {
                        m_DustParticle = Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/blackrain2")) as GameObject;
                        m_DustParticle.transform.SetZ(1200);
                        m_DustParticle.transform.SetY(10);
                        m_DustParticle.renderer.materials[0].renderQueue = 3100;

                        // The rain sits at a fixed world position with render queue 3099, one
                        // below the dust's 3100, so Unity draws it before the dust. OnTick then
                        // moves only its X.
                        m_RainParticle = Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/InsideWorldRain")) as GameObject;
                        m_RainParticle.transform.position = new Vector3(700, 185, 400);
                        m_RainParticle.renderer.material.renderQueue = 3099;
                        break;
                    }
            }
            return;
        }

        /// <summary>
        /// Each reference is nulled after its object is destroyed, so a second call finds nothing
        /// to destroy.
        /// </summary>
        public void Destroy()
        {
            if (m_DustParticle)
            {
                Object.Destroy(m_DustParticle);
                m_DustParticle = null;
            }
            if (m_RainParticle)
            {
                Object.Destroy(m_RainParticle);
                m_RainParticle = null;
            }
        }

        public void OnTick()
        {
            Vector3 cameraPos = MonoBasicLevel.levelManager.GetLevelCamera().GetPosition();
            // Dust is kept 200 units right of the camera's X in both modes. Only the inside-world
            // mode also moves the rain, which tracks the camera's X exactly. Y and Z keep the
            // values set at creation.
            if (effectType == Warehouse)
            {
                if (m_DustParticle)
                {
                    m_DustParticle.transform.SetX(cameraPos.x + 200);
                }
            }
            else
            {
                if (m_DustParticle)
                {
                    m_DustParticle.transform.SetX(cameraPos.x + 200);
                }
                if (m_RainParticle)
                {
                    m_RainParticle.transform.SetX(cameraPos.x);
                }
            }
        }
    }
}
