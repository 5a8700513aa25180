/*
 * Builds and runs a level's scenery from a scene id: the scene prefab, platform strip, wind,
 * landscape layers, full-screen particles, environment, and a colour slider over the sky
 * materials. The constructor initialises SceneData first because everything after reads it. OnTick
 * updates the colour slider every frame but updates the rest only while the game is unpaused.
 * DestroyScene tears the parts down and drops references. The class also hands out sequential
 * merchant ids and records possessed positions.
 */
using UnityEngine;
using System.Collections.Generic;
namespace QuavaVan
{
    public class SceneManager
    {
        const int MIN_RENDER_QUEUE = 3100;
        private int m_SceneId;
        private GameObject sceneObject;
        private Transform m_ScenePosAdjust;
        private BaseLandScape[] m_LandScapes;
        private int m_LandScapeNum;
        private Platform m_Platform;
        private FullScreenParticleEffect fsParticleEffect;
        private BaseEnvironment m_SceneEnv;
        private BasicCamera m_Camera;
        private SkinnedMeshRenderer m_Sky;
        private SkinnedMeshRenderer m_BgSkin;
        private SceneWind m_SceneWind;
        protected Color m_OriginalColor;
        protected ColorSliderTo m_ColorSlider;

        public SceneManager(int sceneId, BasicCamera camera)
        {
            m_SceneId = sceneId;
            m_Camera = camera;

            // This runs before SCENE_PREFAB, LAND_SCAPE_NUM, CAMERA_INITIAL_POSITION and the
            // SceneData fields that Platform copies are read.
            SceneData.InitScene(m_SceneId);
            sceneObject = Object.Instantiate(AssetBundleManager.GetInstance().Load(SceneData.SCENE_PREFAB)) as GameObject;
            m_ScenePosAdjust = sceneObject.transform;
            if (m_ScenePosAdjust.Find("FrontSkin"))
            {
                m_BgSkin = m_ScenePosAdjust.Find("FrontSkin").GetComponentInChildren<SkinnedMeshRenderer>();
                // The front skin draws at render queue 3100, while the sky keeps its material's
                // own queue.
                m_BgSkin.material.renderQueue = MIN_RENDER_QUEUE;
            }
            if (m_ScenePosAdjust.Find("BackSkin"))
            {
                m_Sky = m_ScenePosAdjust.Find("BackSkin").GetComponentInChildren<SkinnedMeshRenderer>();
            }

            m_Platform = new Platform(m_SceneId, m_ScenePosAdjust, m_Camera);
            m_SceneWind = new SceneWind(new Vector3(0, 120, 0));

            // The camera is placed before the landscape layers are built, and each layer receives
            // it in its constructor.
            m_Camera.SetPosition(SceneData.CAMERA_INITIAL_POSITION);

            m_LandScapeNum = SceneData.LAND_SCAPE_NUM;
            m_LandScapes = new BaseLandScape[m_LandScapeNum];
            for (int i = 0; i < m_LandScapeNum; i++)
            {
                m_LandScapes[i] = new BaseLandScape(sceneId,i,m_Camera,m_ScenePosAdjust);
            }

            this.fsParticleEffect = new FullScreenParticleEffect(sceneId);
            // The environment must exist before LoadExtraMatToChange runs, because that method
            // checks the environment's type.
            this.m_SceneEnv = BaseEnvironment.createEnvironment(m_SceneId,camera,m_ScenePosAdjust);

            // The sky renderer is used without a null check, so the scene prefab needs a BackSkin
            // child at this point.
            m_OriginalColor = GetSkyObj().material.GetColor("_MulColor");
            var needChangeMats = new List<Material>();
            needChangeMats.Add(m_Sky.material);
            if (m_BgSkin != null)
            {
                needChangeMats.Add(m_BgSkin.material);
            }
            LoadExtraMatToChange(needChangeMats);
            // Sky, front skin and any extra material all have _MulColor slid, starting from the
            // sky's original colour.
            m_ColorSlider = new ColorSliderTo(needChangeMats, "_MulColor", m_OriginalColor, 0);
           
        }
        public void OnTick()
        {
            // This runs before the pause check, so colour slides continue while the game is
            // paused.
            m_ColorSlider.Update();
            if (MonoBasicLevel.levelManager.IsPaused())
            {
                return;
            }
            m_Platform.OnTick();
            m_SceneWind.OnTick();
            for (int i = 0; i < m_LandScapeNum; i++)
            {
                m_LandScapes[i].UpdateMapPos();
            }
            this.fsParticleEffect.OnTick();
            if(m_SceneId == 12)
            {
                // Scene 12 only: the mask is looked up by name each tick. Its Z moves with camera
                // height, so camera Y 284 gives 8 and Y 402 gives 18. Its X follows the camera.
                Transform maskTrans = m_ScenePosAdjust.Find("SceneBackGroundMask");
                if(maskTrans != null)
                {
                    maskTrans.SetZ(8 + 10 * (MonoBasicLevel.levelManager.GetLevelCamera().GetPosition().y - 284) / 118.0f);
                    maskTrans.SetX(MonoBasicLevel.levelManager.GetLevelCamera().GetPosition().x);
                }
            }
            if (m_SceneEnv != null)
            {
                m_SceneEnv.Update();
            }
        }

        protected void LoadExtraMatToChange(List<Material> needChangeMats)
        {
            // A Scene32Environment adds BackSkin2's material. That child is looked up without a
            // null check, so such scenes need it.
            if (m_SceneEnv is Scene32Environment)
            {
                needChangeMats.Add(m_ScenePosAdjust.Find("BackSkin2").GetComponent<SkinnedMeshRenderer>().material);
            }

        }

        public void DestroyScene()
        {
            m_Camera = null;
            this.fsParticleEffect.Destroy();
            m_Platform.Destroy();
            m_Platform = null;
            m_SceneWind.DestroyAllSceneWindObject();
            m_SceneWind = null;
            for (int i = 0; i < m_LandScapeNum; i++)
            {
                m_LandScapes[i].Destroy();
                m_LandScapes[i] = null;
            }
            m_LandScapes = null;

            // The scene GameObject's reference is dropped but the object is not destroyed here,
            // and the colour slider is left as it is.
            m_ScenePosAdjust = null;
            sceneObject = null;

            if(m_SceneEnv != null)
            {
                m_SceneEnv.Destroy();
                m_SceneEnv = null;
            }
        }

        public SkinnedMeshRenderer GetSkyObj()
        {
            return m_Sky;
        }

        public SceneWind GetSceneWind()
        {
            return m_SceneWind;
        }

        public Color GetOrgColor()
        {
            return m_OriginalColor;
        }

        public ColorSliderTo GetColorSlider()
        {
            return m_ColorSlider;
        }

        public Transform GetScenePos()
        {
            return m_ScenePosAdjust;
        }
        
        public BaseEnvironment GetSceneEnvironment()
        {
            return m_SceneEnv;
        }

        // The merchants the level makes on this ground take ids one after another.
        private int m_MerchantID;
        /// <summary>
        /// The counter is pre-incremented from 0, so the first id is 1.
        /// </summary>
        public int GenerateNextMerchantID() { return ++m_MerchantID; }

        // The positions the scene takes hold of: the NPC manager hands over each living NPC's
        // position when it restarts the flow.
        private List<Vector3> m_PossessedPositions = new List<Vector3>();
        /// <summary>
        /// Every position is appended, duplicates included.
        /// </summary>
        public void PossessObject(Vector3 position) { m_PossessedPositions.Add(position); }
    }
}
