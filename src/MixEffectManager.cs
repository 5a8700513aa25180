/*
 * Owns the per-type pools of BaseMixEffect and the template objects they copy. Both arrays have
 * three slots, and every loop covers only indices 1 and 2. On the first Spawn or Acquire of a
 * type, EnsureRepository loads the template at MixEffectData.Type[type] and builds that type's
 * repository. Update ticks each existing repository, and Destroy tears the repositories down and
 * destroys the loaded templates.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class MixEffectManager
    {
        private UnityEngine.GameObject[] templates;
        private MixEffectRepository[] repositories;

        public MixEffectManager()
        {
            this.templates = new UnityEngine.GameObject[3];
            // New arrays already hold null, so this loop changes nothing.
            for (int i = 1; i <= (this.templates.Length - 1); i++)
            {
                this.templates[i] = null;
            }
            this.repositories = new MixEffectRepository[3];
            for (int j = 1; j <= (this.repositories.Length - 1); j++)
            {
                this.repositories[j] = null;
            }
        }

        public void Update()
        {
            this.UpdateRepositories();
        }

        public void Destroy()
        {
            for (int i = 1; i <= (this.repositories.Length - 1); i++)
            {
                if (this.repositories[i] != null)
                {
                    this.repositories[i].Destroy();
                    this.repositories[i] = null;
                }
            }
            for (int j = 1; j <= (this.templates.Length - 1); j++)
            {
                if (this.templates[j] != null)
                {
                    UnityEngine.Object.Destroy(this.templates[j]);
                }
            }
            // After this, any call that indexes repositories (Update, Spawn, Release) throws.
            this.repositories = null;
        }

        private void LoadTemplate(int templateIndex)
        {
            // An index outside 1..2 is ignored, and the template stays null.
            if ((1 <= templateIndex) && (templateIndex <= (this.templates.Length - 1)))
            {
                if (this.templates[templateIndex] == null)
                {
                    // The template is instantiated from MIXEFFECT_PATHS once, gets aops(-10000f),
                    // and is then only copied by the pools.
                    UnityEngine.GameObject obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(MixEffectData.MIXEFFECT_PATHS[templateIndex])) as UnityEngine.GameObject;
                    this.templates[templateIndex] = obj2;
                    this.templates[templateIndex].transform.aops(-10000f);
                }
            }
        }

        private void EnsureRepository(int type)
        {
            // Types map to template slots through MixEffectData.Type, so types that map to the
            // same slot share one loaded template.
            if (this.templates[MixEffectData.Type[type]] == null)
            {
                this.LoadTemplate(MixEffectData.Type[type]);
            }
            if (this.repositories[type] == null)
            {
                this.repositories[type] = new MixEffectRepository(type, this.templates[MixEffectData.Type[type]]);
            }
        }

        private void UpdateRepositories()
        {
            for (int i = 1; i <= (this.repositories.Length - 1); i++)
            {
                if (this.repositories[i] != null)
                {
                    this.repositories[i].Update();
                }
            }
        }

        public void ReleaseAll(int type)
        {
            // Release and ReleaseAll expect the type's repository to exist, so call them only for
            // a type already spawned or acquired.
            this.repositories[type].ReleaseAll();
        }

        public void Release(int type, BaseMixEffect effect)
        {
            this.repositories[type].Release(effect);
        }

        public BaseMixEffect Spawn(int type, UnityEngine.Vector3 position)
        {
            this.EnsureRepository(type);
            BaseMixEffect effect = this.repositories[type].Acquire();
            // A full pool returns null, and Spawn passes that null on, so callers must check the
            // result.
            if (effect != null)
            {
                effect.Activate(position);
            }
            return effect;
        }

        public BaseMixEffect Acquire(int type)
        {
            this.EnsureRepository(type);
            // Acquire does not activate the effect; the caller activates it itself.
            return this.repositories[type].Acquire();
        }

        public static void SetRenderQueue(UnityEngine.Transform root, int renderQueue)
        {
            foreach (UnityEngine.Component component in root.GetComponentsInChildren(typeof(UnityEngine.Renderer), true))
            {
                UnityEngine.Renderer current = component as UnityEngine.Renderer;
                if (current != null)
                {
                    // Only the first material of each renderer is set, and renderers on inactive
                    // children are included.
                    current.materials[0].renderQueue = renderQueue;
                }
            }
        }
    }
}
