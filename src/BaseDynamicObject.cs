using MoleExceptions;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Base for level objects that move or act each frame. Each instance owns its spawned
    /// GameObject and a per-name cache of AudioSources, and both are destroyed together on
    /// teardown.
    /// </summary>
    public class BaseDynamicObject : ICollision, IEntity, IEvader
    {
        protected int entityId;
        protected GameObject rootObject;
        protected Animation objectAnimation;
        protected Transform objectTransform;
        protected int objectType;
        protected int auxValue;
        protected float auxTimer;
        protected int ownerId;
        protected bool usesDepthLayout;
        protected bool isMarked;
        protected int markId;
        private Dictionary<string, AudioSource> soundSources;

        public BaseDynamicObject()
        {
        }

        public BaseDynamicObject(
            GameObject prefab,
            int type,
            float x,
            float z,
            int id,
            bool useDepthLayout = true,
            bool useExisting = false) => __naf6e7a8f6997348343d9e0e7(prefab, type, x, z, id, useDepthLayout, useExisting);

        /// <summary>
        /// Shared initialiser behind the constructor. When useExisting is true the prefab itself
        /// becomes the root and is not cloned, so teardown will destroy the caller's object.
        /// </summary>
        public virtual void __naf6e7a8f6997348343d9e0e7(
            GameObject prefab,
            int type,
            float x,
            float z,
            int id,
            bool useDepthLayout = true,
            bool useExisting = false)
        {
            entityId = id;
            rootObject = !useExisting ? Object.Instantiate((Object)prefab) as GameObject : prefab;
            objectAnimation = rootObject.animation;
            objectTransform = rootObject.transform;
            usesDepthLayout = useDepthLayout;
            // With depth layout the height is derived from depth, y = z * LevelConstants.agxh.
            // With a factor of 0.5, z = 10 gives y = 5. Without it the caller must place the
            // transform, and x and z are ignored.
            if (usesDepthLayout)
                objectTransform.position = new Vector3(x, z * LevelConstants.agxh, z);
            objectType = type;
            // -1 marks "no owner" and is restored on teardown.
            ownerId = -1;
            isMarked = false;
            soundSources = new Dictionary<string, AudioSource>();
        }

        /// <summary>
        /// Per-frame step. The first hook runs before the second, then the depth-derived height is
        /// reapplied so movement in z keeps y in step.
        /// </summary>
        public virtual void __nc555eab45d08845ae9f10d45()
        {
            __n4e399d0536e9eb556ea05e7c();
            __nca6c6588fa01171b20074034();
            if (!usesDepthLayout)
                return;
            objectTransform.aopr(objectTransform.position.z * LevelConstants.agxh);
        }

        protected virtual void __nca6c6588fa01171b20074034() => throw new AbstractFunctionException();

        protected virtual void __n4e399d0536e9eb556ea05e7c() => throw new AbstractFunctionException();

        public int __ndbc1b4c900ffe48d575b5da5() => objectType;

        /// <summary>
        /// Returns Vector3.zero once the transform has been destroyed, so callers polling after
        /// teardown get the origin rather than an exception.
        /// </summary>
        public virtual Vector3 __nbd4fc42a21f1f860a1030e6e() => (Object)objectTransform == (Object)null ? Vector3.zero : objectTransform.position;

        public virtual bool __nab897fbdedfa502b2d839b6a() => throw new AbstractFunctionException();

        /// <summary>
        /// Destroys the root object, clears the owner and stops and frees every cached sound.
        /// </summary>
        public virtual void __n064b59039fc2d97b04d82933()
        {
            Object.Destroy((Object)rootObject);
            ownerId = -1;
            StopAllSounds();
        }

        public virtual int __nce43ee4403938454977cd110() => entityId;

        public virtual void __n42809720add7c9285d851b6b() => throw new AbstractFunctionException();

        public virtual int __na768f894220cdae2ac798d95() => ownerId;

        public virtual void __nc3aefc14ee1131201d705d4d(int id) => ownerId = id;

        public virtual bool __n3e8bc906d747a3ebcfcef434() => isMarked;

        public virtual void __nf028317dba283095d41cf211(int id)
        {
            isMarked = true;
            markId = id;
        }

        public virtual bool __nf2a8f5a7237bff17cfc695b8(int id) => markId == id;

        /// <summary>
        /// These throw unless a subclass overrides them; the base object has no value for them.
        /// </summary>
        public virtual int __nca358758f6d27e6cf4527293() => throw new InvalidStateException();

        public virtual int __n452ba1ddef80246c48be7690() => throw new InvalidStateException();

        public virtual int __ne77b9a9ae9e30b0dbdb6f510() => throw new InvalidStateException();

        public virtual int __n2b4c342f5433ebe591a1da77() => throw new InvalidStateException();

        public virtual bool __ne7cf46a078fed4fafd0b5e3a() => true;

        /// <summary>
        /// True while the object faces right, meaning positive x scale. It also returns true after
        /// the transform is gone.
        /// </summary>
        public virtual bool __n1f18d650d205d71d934c3646() => (Object)objectTransform == (Object)null || (double)objectTransform.localScale.x > 0.0;

        public virtual float __n01ba4719c80b6fe911b091a7() => 1f;

        public virtual IEntity __n52b8ce9529783f5de541b487() => (IEntity)null;

        public virtual int __n2f0fd1e89b8de1d57292742e() => 0;

        public virtual int __n17ad7c180b87fe33a4031ee9() => -1;

        /// <summary>
        /// Builds one AudioSource per name ahead of time. A name that is already cached, or
        /// repeated in the array, makes Dictionary.Add throw.
        /// </summary>
        public void PreloadSounds(string[] soundNames)
        {
            foreach (string key in soundNames)
            {
                AudioSource component = (Object.Instantiate((Object)AssetBundleManager.abl().apbh(key)) as GameObject).GetComponent<AudioSource>();
                component.loop = false;
                soundSources.Add(key, component);
            }
        }

        /// <summary>
        /// Creates the source on first use. A source that is already playing is not restarted, and
        /// nothing plays while AudioGeneralLogicV2.apwa() is true. Looping is set after Play, so it
        /// only affects this playback onward.
        /// </summary>
        public void PlaySound(string soundName, bool loop = false)
        {
            if (!soundSources.ContainsKey(soundName))
            {
                AudioSource component = (Object.Instantiate((Object)AssetBundleManager.abl().apbh(soundName)) as GameObject).GetComponent<AudioSource>();
                component.loop = false;
                soundSources.Add(soundName, component);
            }
            if (AudioGeneralLogicV2.apwa() || soundSources[soundName].isPlaying)
                return;
            soundSources[soundName].Play();
            soundSources[soundName].loop = loop;
        }

        /// <summary>
        /// Limits a sound to the first maxPlayers objects of this type in the level manager's list
        /// and stops it on the rest. With the default of 4 and six objects, indexes 4 and 5 are
        /// silenced.
        /// </summary>
        public void PlaySoundForGroup(string soundName, bool loop = false, int maxPlayers = 4)
        {
            List<BaseDynamicObject> baseDynamicObjectList = MonoBasicLevel.levelManager.arnr().agvv(new int[1]
            {
        objectType
            }, -1);
            for (int index = 0; index < baseDynamicObjectList.Count; ++index)
            {
                if (index < maxPlayers)
                    baseDynamicObjectList[index].PlaySound(soundName, loop);
                else
                    baseDynamicObjectList[index].StopSound(soundName);
            }
        }

        public void SetSoundVolume(string soundName, float volume)
        {
            // Volume only changes on a cached source that is currently playing, so a volume set
            // before PlaySound is lost.
            if (!soundSources.ContainsKey(soundName) || !soundSources[soundName].isPlaying)
                return;
            soundSources[soundName].volume = volume;
        }

        /// <summary>
        /// Destroys each source's GameObject as well as stopping it, so the cache must be rebuilt
        /// before any further playback.
        /// </summary>
        public void StopAllSounds()
        {
            foreach (AudioSource audioSource in soundSources.Values)
            {
                audioSource.Stop();
                Object.Destroy((Object)audioSource.gameObject);
            }
            soundSources.Clear();
        }

        public void StopSound(string soundName)
        {
            if (!soundSources.ContainsKey(soundName))
                return;
            soundSources[soundName].Stop();
        }

        /// <summary>
        /// Pauses every playing source while the level manager reports pause. Otherwise it resumes
        /// sources with a nonzero play position, so sounds that ended or never started stay silent.
        /// </summary>
        public virtual void __nace2f803026668b66bf08686()
        {
            if (MonoBasicLevel.levelManager.arpa())
            {
                foreach (string key in soundSources.Keys)
                {
                    if (soundSources[key].isPlaying)
                        soundSources[key].Pause();
                }
            }
            else
            {
                foreach (string key in soundSources.Keys)
                {
                    if (!AudioGeneralLogicV2.apwa() && (double)soundSources[key].time != 0.0 && !soundSources[key].isPlaying)
                        soundSources[key].Play();
                }
            }
        }
    }
}
