/*
 * Lays a strip of ground platform tiles across the screen, recycles them as the camera moves, and
 * scatters decor items ahead of the camera. The constructor copies sizes from SceneData and calls
 * BuildPlatform, which finds numbered children under the scene transform. After that, OnTick moves
 * at most one tile per frame from one end of the row to the other, and it re-places items that are
 * unplaced or have passed the map's left edge.
 */
using UnityEngine;
namespace QuavaVan
{
    public class Platform
    {
        protected int m_SceneId;
        protected Transform m_ScenePosAdjust;
        protected int PLATFORM_OFFSET;
        protected int PLATFORM_WIDTH;
        protected int PLATFORM_HEIGHT;
        protected Transform[] m_Platforms;
        protected int PLATFORM_AMOUNT;
        protected int PLATFORM_AMP;
        protected int PLATFORM_BOTTOM;
        protected int PLATFORM_ITEM_AMOUNT;
        protected Transform[] m_PlatformItems;
        protected int PLATFORM_ITEM_INTERVAL;
        protected Vector2 PLATFORMITEM_AMP;
        protected BasicCamera m_Camera;
        public Platform(int sceneId, Transform sceneTransform, BasicCamera camera)
        {
            m_SceneId = sceneId;
            m_ScenePosAdjust = sceneTransform;
            m_Camera = camera;
            PLATFORM_WIDTH = (int)SceneData.PLATFORM_TEXCOORD.x;
            PLATFORM_HEIGHT = (int)SceneData.PLATFORM_TEXCOORD.y;
            PLATFORM_AMP = SceneData.PLATFORM_AMP;
            PLATFORM_BOTTOM = SceneData.PLATFORM_BOTTOM;
            PLATFORM_OFFSET = SceneData.PLATFORM_OFFSET;
            PLATFORM_ITEM_AMOUNT = SceneData.PLATFORM_ITEM_AMOUNT;
            PLATFORM_ITEM_INTERVAL = SceneData.PLATFORM_ITEM_INTERVAL;
            PLATFORMITEM_AMP = SceneData.PLATFORM_ITEM_AMP;
            BuildPlatform();
        }

        /// <summary>
        /// This only drops references. The tiles and items are children of the scene transform and
        /// are not destroyed here.
        /// </summary>
        public void Destroy()
        {
            m_ScenePosAdjust = null;
            m_Camera = null;
            for (int i = 0; i < PLATFORM_AMOUNT; i++)
            {
                m_Platforms[i] = null;
            }
            m_Platforms = null;
            for (int i = 0; i < PLATFORM_ITEM_AMOUNT; i++)
            {
                m_PlatformItems[i] = null;
            }
            m_PlatformItems = null;
        }
        protected int GetAmplitudeY()
        {
            // Y combines the platform amplitude on the ground scale, half the tile height
            // projected by the sine of a fixed angle, and the bottom offset. The cast truncates
            // toward zero.
            return (int)(PLATFORM_AMP* LevelConstants.WORLD_SCALE_Y + PLATFORM_HEIGHT * Mathf.Sin(0.436332315f) * 0.5 + PLATFORM_BOTTOM);
        }
        protected int GetDepthZ()
        {
            return (int)(PLATFORM_AMP + PLATFORM_HEIGHT * Mathf.Cos(0.436332315f) * 0.5f);
        }
        protected void BuildPlatform()
        {
            // This makes enough tiles to cover the screen plus the offset margin on both sides,
            // with two spare. For example, screen width 960, offset 100 and width 200 give 1160 /
            // 200 = 5 in integer division, plus 2, which is 7.
            PLATFORM_AMOUNT = (GlobalVars.GetOriginalScreenWidth() + (PLATFORM_OFFSET * 2)) / PLATFORM_WIDTH + 2;
            m_Platforms = new Transform[PLATFORM_AMOUNT];
            SuperDebug.Log(10, PLATFORM_AMOUNT + string.Empty);

            for (int i = 0; i < PLATFORM_AMOUNT; i++)
            {
                // Children named Platform1 to PlatformN must exist under the scene transform,
                // because each result is used at once.
                m_Platforms[i] = m_ScenePosAdjust.Find("Platform" + (i + 1));
                // Tiles sit edge to edge from left to right. The first is centred at width × 0.5 −
                // offset (0 in the example above), and each next one is a width further, so the
                // array stays sorted by X.
                m_Platforms[i].position = new Vector3(PLATFORM_WIDTH * (i + 0.5f) - PLATFORM_OFFSET, GetAmplitudeY(), GetDepthZ());
            }

            m_PlatformItems = new Transform[PLATFORM_ITEM_AMOUNT];
            for (int i = 0; i < PLATFORM_ITEM_AMOUNT; i++)
            {
                m_PlatformItems[i] = m_ScenePosAdjust.Find("PlatformItem" + (i + 1));

                // Z -10000 marks an item as not yet placed, and OnTick places it on its first
                // pass. Until then its X is 0.
                m_PlatformItems[i].position = new Vector3(0, 0, -10000);
            }
        }

        public void OnTick()
        {
            Transform tmpTransform;
            var cameraPos = MonoBasicLevel.levelManager.GetLevelCamera().GetPosition();
            // If a gap opens on the left, the rightmost tile jumps to just left of the first and
            // the array shifts right by one. Otherwise, if a gap opens on the right, the leftmost
            // tile jumps past the last. Either way the array stays sorted and only one tile moves
            // per call; the halving divisions are integer.
            if (m_Platforms[0].position.x - PLATFORM_WIDTH / 2 > cameraPos.x - GlobalVars.GetOriginalScreenWidth() / 2 - PLATFORM_OFFSET)
            {
                tmpTransform = m_Platforms[PLATFORM_AMOUNT - 1];
                tmpTransform.SetX(m_Platforms[0].position.x - PLATFORM_WIDTH);
                for (int j = PLATFORM_AMOUNT - 1; j > 0; j--)
                {
                    m_Platforms[j] = m_Platforms[j - 1];
                }
                m_Platforms[0] = tmpTransform;
            }
            else if (m_Platforms[PLATFORM_AMOUNT - 1].position.x + PLATFORM_WIDTH / 2 < cameraPos.x + GlobalVars.GetOriginalScreenWidth() / 2 + PLATFORM_OFFSET)
            {
                tmpTransform = m_Platforms[0];
                tmpTransform.SetX(m_Platforms[PLATFORM_AMOUNT - 1].position.x + PLATFORM_WIDTH);
                for (int j = 0; j < (PLATFORM_AMOUNT - 1); j++)
                {
                    m_Platforms[j] = m_Platforms[j + 1];
                }
                m_Platforms[PLATFORM_AMOUNT - 1] = tmpTransform;
            }

            for (int i = 0; i < PLATFORM_ITEM_AMOUNT; i++)
            {
                if (m_PlatformItems[i].position.z == -10000)
                {
                    // A random depth between the two AMP bounds sets the item's Z and also its Y
                    // as depth × WORLD_SCALE_Y. The span that CalWidthRange returns at that depth
                    // sets how far ahead the item goes.
                    float ratio = UnityEngine.Random.Range((float)PLATFORMITEM_AMP.x, (float)PLATFORMITEM_AMP.y);
                    var posX = m_Camera.CalWidthRange(new Vector3(0, 0, ratio));
                    float orgWidth = posX.y - posX.x;
                    // X falls between a half and one and a half spans right of the camera's X,
                    // pushed i intervals further for each index, so first placements start spread
                    // out.
                    float xTmp = Random.Range(cameraPos.x + orgWidth / 2.0f + i * PLATFORM_ITEM_INTERVAL, cameraPos.x + orgWidth / 2.0f * 3 + i * PLATFORM_ITEM_INTERVAL);

                    m_PlatformItems[i].position = new Vector3(xTmp, ratio * LevelConstants.WORLD_SCALE_Y, ratio);
                }
                else if (m_PlatformItems[i].position.x < MonoBasicLevel.levelManager.GetMapLeftEdger())
                {
                    // maxX is the largest X over all items, including unplaced ones still at X 0.
                    var maxX = m_PlatformItems[i].position.x;
                    for (int j = 0; j < PLATFORM_ITEM_AMOUNT; j++)
                    {
                        if (maxX < m_PlatformItems[j].position.x)
                        {
                            maxX = m_PlatformItems[j].position.x;
                        }
                    }
                    float ratio = UnityEngine.Random.Range((float)PLATFORMITEM_AMP.x, (float)PLATFORMITEM_AMP.y);
                    var posX = m_Camera.CalWidthRange(new Vector3(0, 0, ratio));
                    float orgWidth = posX.y - posX.x;
                    // The item is placed beyond the furthest one. For example, maxX 1000, span 800
                    // and interval 300 give an X between 1700 and 2500.
                    float xTmp = Random.Range(maxX + orgWidth / 2.0f + PLATFORM_ITEM_INTERVAL, maxX + orgWidth / 2.0f * 3 + PLATFORM_ITEM_INTERVAL);

                    m_PlatformItems[i].position = new Vector3(xTmp, ratio * LevelConstants.WORLD_SCALE_Y, ratio);
                }
            }
        }
    }
}
