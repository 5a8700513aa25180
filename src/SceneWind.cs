/*
 * Holds the scene's wind force and applies it to registered wind particle objects. SceneWind keeps
 * a base force and an optional timed special force. It pushes whichever force is current to every
 * registered SceneWindObject when the force changes, and to each new object when it is pushed. Its
 * tick prunes destroyed entries and counts down the special wind.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class SceneWindObject
    {
        GameObject windObj;

        bool isDestroy = false;

        public SceneWindObject(GameObject obj)
        {
            windObj = obj;
        }

        public bool IsDestroy() { return isDestroy; }


        public void Destroy()
        {
            // The flag is set before the object is destroyed, so SceneWind prunes the entry even
            // when the object was already gone.
            isDestroy = true;
            if (windObj)
            {
                GameObject.Destroy(windObj);
                windObj = null;
            }
        }

        public void SetWindForce(Vector3 force)
        {
            if (windObj == null)
                return;

            // Inactive children are included, so every ParticleAnimator under the object receives
            // the force.
            Component[] components = windObj.transform.GetComponentsInChildren(typeof(ParticleAnimator), true);
            foreach (Component component in components)
            {
                ParticleAnimator ani = component as ParticleAnimator;
                if (ani)
                {
                    ani.force = force;
                }
            }
        }

        public void OnTick()
        {

        }
    }
    public class SceneWind
    {
        public const bool USE_WIND = true;

        Vector3 winForce;
        private float windTime;
        private Vector3 nowWindForce;
        private List<SceneWindObject> g_SceneWindObjects;



        public SceneWind(Vector3 winForce)
        {
            this.winForce = winForce;
            this.g_SceneWindObjects = new List<SceneWindObject>();

            UpdateWind();
        }
        public void UpdateWind()
        {
            windTime = 0;
            nowWindForce = winForce;
        }

        public void OnTick()
        {
            for (int i = 0; i < g_SceneWindObjects.Count; ++i)
            {
                SceneWindObject sceneWindObj = g_SceneWindObjects[i];

                // Null and destroyed entries are removed here. i steps back after RemoveAt so that
                // the entry moved into slot i is not skipped.
                if (sceneWindObj == null || sceneWindObj.IsDestroy())
                {
                    if (sceneWindObj != null)
                        sceneWindObj.OnTick();
                    g_SceneWindObjects[i] = null;
                    g_SceneWindObjects.RemoveAt(i);
                    i--;
                }
            }

            //windTime > 0 means special wind
            if (windTime > 0)
            {
                windTime -= Time.deltaTime;
            }
            else if (windTime <= 0)
            {
                // The tick that brings the timer to zero or below only counts down, and the next
                // tick restores the base force if the current force differs. For example,
                // SetSpecialWind(2, w) holds w for about 2 seconds of ticks. Unity's Vector3
                // inequality is approximate.
                if (nowWindForce != winForce)
                {
                    nowWindForce = winForce;
                    UpdateEveryWind();
                }
            }
        }


        public void SetSpecialWind(float time, Vector3 wind)
        {
            // A zero or negative time is ignored and leaves the current wind unchanged.
            if (time <= 0)
                return;

            windTime = time;
            nowWindForce = wind;
            UpdateEveryWind();

        }

        public void DestroyAllSceneWindObject()
        {
            for (int i = 0; i < g_SceneWindObjects.Count; ++i)
            {
                SceneWindObject sceneWindObj = g_SceneWindObjects[i];

                if (sceneWindObj != null && !sceneWindObj.IsDestroy())
                {
                    sceneWindObj.Destroy();
                    sceneWindObj.OnTick();
                    // Entries are nulled but left in the list, and the next OnTick removes them.
                    g_SceneWindObjects[i] = null;
                }
            }
        }

        public void PushWindObject(SceneWindObject obj)
        {
            // A new object takes the current force, special or base, before it joins the list.
            obj.SetWindForce(nowWindForce);
            g_SceneWindObjects.Add(obj);
        }

        void UpdateEveryWind()
        {
            for (int i = 0; i < g_SceneWindObjects.Count; ++i)
            {
                if (g_SceneWindObjects[i] != null)
                    g_SceneWindObjects[i].SetWindForce(nowWindForce);
            }
        }
    }
}
