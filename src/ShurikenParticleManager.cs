/*
 * Pools and plays Shuriken particle effects. ShurikenParticleManager loads one prefab per prefab
 * id from the asset bundle when first needed, and keeps one ShurikenParticleRepository per
 * particle id. A repository is built on the first spawn, or in the constructor when the equipped
 * gear lists a matching effect name. Each repository holds a fixed number of BaseShurikenParticle
 * instances built from that prefab and hands out free ones; when the manager's zk() runs its
 * per-frame update, it recycles those whose system has stopped with no live particles. A spawn
 * fetches a free particle, shows it at a position and may emit a burst, and zl() tears down all
 * pools and prefabs; the static helpers play, pause, stop, clear, fade or re-queue any particle
 * hierarchy given by transform.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// One pooled instance of a Shuriken prefab, driven through the transform oc held by the base
    /// class; the base od() tells whether it is currently in use.
    /// </summary>
    public class BaseShurikenParticle : BaseParticle
    {
        /// <summary>
        /// Every instance starts hidden. The literal 3100 picks the (Transform, int) overload of
        /// zl, which sets the first material's render queue on each renderer. Particles the prefab
        /// carried are then cleared, the system stopped and the object deactivated, so a freshly
        /// built pool shows nothing until a spawn.
        /// </summary>
        public BaseShurikenParticle(Transform transform, int particleId, int pathFindingLayer) : base(transform, particleId, pathFindingLayer)
        {
		    ShurikenParticleManager.zl(oc, 3100);
		    ((Component) oc).particleSystem.Clear();
		    ((Component) oc).particleSystem.Stop();
		    ((Component) oc).gameObject.SetActive(false);
	    }

	    public override void __nbd4fc42a21f1f860a1030e6e()
        {
		    base.__nbd4fc42a21f1f860a1030e6e();
	    }

	    public override void __ne77b9a9ae9e30b0dbdb6f510()
        {
            base.__ne77b9a9ae9e30b0dbdb6f510();
	    }
	
	    /// <summary>
	    /// Finished only when the system is stopped and no live particles remain. The repository
	    /// update recycles on this, so a stopped effect holds its slot until its last particle
	    /// dies. An idle particle also reports true, but recycling ignores it because it is not in
	    /// use.
	    /// </summary>
	    public override bool __n2f0fd1e89b8de1d57292742e()
        {
		    return ((Component) oc).particleSystem.isStopped && ((Component) oc).particleSystem.particleCount <= 0;
	    }

        /// <summary>
        /// Root transform of the instance, which callers search for child objects such as "snow".
        /// </summary>
        public override Transform __n2b4c342f5433ebe591a1da77()
        {
		    return oc;
	    }

	    /// <summary>
	    /// Show: the base places the particle first, then the object is activated before Play so
	    /// the system starts on an active object.
	    /// </summary>
	    public override void __nca358758f6d27e6cf4527293(Vector3 position)
        {
		    base.__nca358758f6d27e6cf4527293(position);
		    ((Component) oc).gameObject.SetActive(true);
		    ((Component) oc).particleSystem.Play();
	    }
	
	    /// <summary>
	    /// Same as show, plus an immediate Emit of the given count on top of normal emission; null
	    /// skips the burst. The manager's fixed-effect helpers always pass 1.
	    /// </summary>
	    public void zg(Vector3 position, int? maxDynamicParticle)
        {
		    base.__nca358758f6d27e6cf4527293(position);
		    ((Component) oc).gameObject.SetActive(true);
		    ((Component) oc).particleSystem.Play();
		    if (maxDynamicParticle.HasValue)
            {
			    ((Component) oc).particleSystem.Emit(maxDynamicParticle.Value);
		    }
	    }
	
	    /// <summary>
	    /// Release back to the pool: the base clears its state, then the object is deactivated and
	    /// its system stopped.
	    /// </summary>
	    public override void __n452ba1ddef80246c48be7690()
        {
		    base.__n452ba1ddef80246c48be7690();
		    ((Component) oc).gameObject.SetActive(false);
		    ((Component) oc).particleSystem.Stop();
	    }

        /// <summary>
        /// Hands its pool id and itself to zk on the object that MonoBasicLevel.levelManager.arnt()
        /// returns, the same arguments the manager's recycle takes. It then clears any particles
        /// still alive so none are left over.
        /// </summary>
        public virtual void __n01ba4719c80b6fe911b091a7()
        {
		    MonoBasicLevel.levelManager.arnt().zk(apad(), this);
		    ((Component) oc).particleSystem.Clear();
	    }
	
	    /// <summary>
	    /// Only stops emission. Live particles play out, and once their count reaches zero the
	    /// finished check lets the next repository update recycle the particle.
	    /// </summary>
	    public virtual void __ndbc1b4c900ffe48d575b5da5()
        {
		    ((Component) oc).particleSystem.Stop();
	    }

        // The members above under the names the enemies, buffs and effects call.
        public Transform GetRoot() { return oc; }
        public Transform GetBaseTransform() { return oc; }
        public Transform getParticleObject() { return oc; }
        public Transform GetFBX() { return oc; }
        public Transform GetModelTransform() { return oc; }
        public Transform GetColorEffect() { return oc; }
        public Transform cachedTransform { get { return oc; } }
        public Transform transform { get { return oc; } }
        public GameObject GetGO() { return oc.gameObject; }
        /// <summary>
        /// In use as the base od() reports it, which is the flag the repository checks before
        /// updating or handing out a particle.
        /// </summary>
        public bool IsInUse() { return od(); }
        public int GetPoolID() { return apad(); }
        public void Show(Vector3 position) { __nca358758f6d27e6cf4527293(position); }
        /// <summary>
        /// RemoveFromPool and Sleep do not recycle directly; they stop emission and leave the
        /// recycling to the repository update.
        /// </summary>
        public void RemoveFromPool() { __ndbc1b4c900ffe48d575b5da5(); }
        public void Sleep() { __ndbc1b4c900ffe48d575b5da5(); }
        /// <summary>
        /// All four of these recycle at once through __n01ba4719c80b6fe911b091a7; DestroyWithDelay
        /// waits for nothing.
        /// </summary>
        public void Remove() { __n01ba4719c80b6fe911b091a7(); }
        public void MarkForDestroy() { __n01ba4719c80b6fe911b091a7(); }
        public void DestroyWithDelay() { __n01ba4719c80b6fe911b091a7(); }
        public void DestroyParticles() { __n01ba4719c80b6fe911b091a7(); }
    }

    public class ShurikenParticleManager
    {
        /// <summary>
        /// Loaded prefab instances indexed by prefab id 1 to 107, with slot 0 never used. Several
        /// particle ids can map to one prefab through ShurikenParticleData.ist.
        /// </summary>
        private GameObject[] prefabs;
	
	    /// <summary>
	    /// Pools indexed by particle id 1 to 107. Each stays null until EnsureRepository builds it,
	    /// and zl() sets the whole array to null.
	    /// </summary>
	    private ShurikenParticleRepository[] repositories;
	
	    public ShurikenParticleManager()
        {
		    prefabs = new GameObject[108];
		    for (int i = 1; i <= 107; i++)
            {
			    prefabs[i] = null;
		    }
		    repositories = new ShurikenParticleRepository[108];
		    for (int i = 1; i <= 107; i++)
            {
			    repositories[i] = null;
		    }
		    // Suit ids come from the player's equipped weapons, costume and machines and from the
		    // hero's weapon, costume and passive lists, each converted to a table id.
		    List<int> weaponIds = new List<int>();
		    List<int> costumeIds = new List<int>();
		    List<int> passiveIds = new List<int>();
		    List<string> effectNames = new List<string>();
		    weaponIds.AddRange(EquipmentGeneralLogic._TransfromToExcelSuitIds(PlayerGeneralLogicV2.GetEquippedWeaponIdsInList()));
		    costumeIds.Add(EquipmentGeneralLogic._TransfromToExcelSuitId(PlayerGeneralLogicV2.aabp()));
		    passiveIds.AddRange(EquipmentGeneralLogic._TransfromToExcelSuitIds(PlayerGeneralLogicV2.GetEquippedMachineIdsInList()));
		    weaponIds.AddRange(EquipmentGeneralLogic._TransfromToExcelSuitIds(LevelGeneralLogicV2.GetHeroWeaponIDs()));
		    costumeIds.Add(EquipmentGeneralLogic._TransfromToExcelSuitId(LevelGeneralLogicV2.znu()));
		    passiveIds.AddRange(EquipmentGeneralLogic._TransfromToExcelSuitIds(LevelGeneralLogicV2.GetHeroPossiveIDs()));
		    // For each positive id inside the table, aaqo gives how many attribute entries to read
		    // from aaqp, and each entry becomes a name. Ids of 0 or less, or past the table's end,
		    // add nothing. Example: id 5 with aaqo[5] = 2 adds the names of aaqp[5][0] and
		    // aaqp[5][1].
		    for (int i = 0; i < weaponIds.Count; i++)
            {
			    if (weaponIds[i] > 0)
                {
				    if (weaponIds[i] < WeaponGeneralLogicV2.aaqo.Length)
                    {
					    for (int j = 0; j < WeaponGeneralLogicV2.aaqo[weaponIds[i]]; j++)
                        {
						    effectNames.Add(EquipmentGeneralLogicData.GetAttributeName(WeaponGeneralLogicV2.aaqp[weaponIds[i]][j]));
					    }
				    }
			    }
		    }
		    // The same walk for costume ids, using the count table yng and the entry table ynh.
		    for (int i = 0; i < costumeIds.Count; i++)
            {
			    if (costumeIds[i] > 0)
                {
				    if (costumeIds[i] < CostumeGeneralLogicV2.yng.Length)
                    {
					    for (int j = 0; j < CostumeGeneralLogicV2.yng[costumeIds[i]]; j++)
                        {
						    effectNames.Add(EquipmentGeneralLogicData.GetAttributeName(CostumeGeneralLogicV2.ynh[costumeIds[i]][j]));
					    }
				    }
			    }
		    }
		    // The same walk for passive ids, using aade and aadf.
		    for (int i = 0; i < passiveIds.Count; i++)
            {
			    if (passiveIds[i] > 0)
                {
				    if (passiveIds[i] < PossiveGeneralLogicV2.aade.Length)
                    {
					    for (int j = 0; j < PossiveGeneralLogicV2.aade[passiveIds[i]]; j++)
                        {
						    effectNames.Add(EquipmentGeneralLogicData.GetAttributeName(PossiveGeneralLogicV2.aadf[passiveIds[i]][j]));
					    }
				    }
			    }
		    }
		    // A "black_hole" name builds pool 1 now, so its prefab is loaded when the manager is
		    // created rather than on the first spawn. A repeated name changes nothing because
		    // EnsureRepository only builds what is missing.
		    for (int i = 0; i < effectNames.Count; i++)
            {
			    switch (effectNames[i])
			    {
			    case "black_hole":
				    EnsureRepository(1);
				    break;
			    }
		    }
	    }
	
	    /// <summary>
	    /// Per-frame entry: updates every existing pool and recycles its finished particles.
	    /// </summary>
	    public void zk()
        {
		    UpdateRepositories();
	    }
	
	    /// <summary>
	    /// Teardown. Each pool disposes its particles, then the repository array is set to null,
	    /// after which EnsureRepository returns without building anything. The prefab instances are
	    /// destroyed, but their array slots keep the references.
	    /// </summary>
	    public void zl()
        {
		    for (int i = 1; i <= 107; i++)
            {
			    if (repositories[i] != null)
                {
				    repositories[i].zy();
				    repositories[i] = null;
			    }
		    }
		    repositories = null;
		    for (int j = 1; j <= 107; j++)
            {
			    if (prefabs[j] != null)
                {
				    Object.Destroy(prefabs[j]);
			    }
		    }
	    }
	
	    /// <summary>
	    /// Plays the system without checking its state, then turns emission on and enables every
	    /// legacy ParticleEmitter below it, inactive children included.
	    /// </summary>
	    public static void zk(Transform transform)
        {
		    ((Component) transform).particleSystem.Play();
		    Component[] componentsInChildren = ((Component) transform).GetComponentsInChildren(typeof(ParticleEmitter), true);
		    for (int i = 0; i < componentsInChildren.Length; i++)
            {
			    (componentsInChildren[i] as ParticleEmitter).emit = true;
			    (componentsInChildren[i] as ParticleEmitter).enabled = true;
		    }
	    }
	
	    /// <summary>
	    /// Like zk(Transform) but calls Play only when the system is not already playing, so a
	    /// running effect is left as it is.
	    /// </summary>
	    public static void zl(Transform transform)
        {
		    if (!((Component) transform).particleSystem.isPlaying)
            {
			    ((Component) transform).particleSystem.Play();
		    }
		    Component[] componentsInChildren = ((Component) transform).GetComponentsInChildren(typeof(ParticleEmitter), true);
		    for (int i = 0; i < componentsInChildren.Length; i++)
            {
			    (componentsInChildren[i] as ParticleEmitter).emit = true;
			    (componentsInChildren[i] as ParticleEmitter).enabled = true;
		    }
	    }
	
	    /// <summary>
	    /// Pauses a playing system where it stands and disables the legacy emitter components,
	    /// inactive ones included.
	    /// </summary>
	    public static void zm(Transform transform)
        {
		    if (((Component) transform).particleSystem.isPlaying)
            {
			    ((Component) transform).particleSystem.Pause();
		    }
		    foreach (Component component in ((Component) transform).GetComponentsInChildren(typeof(ParticleEmitter), true))
            {
			    (component as ParticleEmitter).enabled = false;
		    }
	    }
	
	    /// <summary>
	    /// Stops new emission on the system and on the legacy emitters without clearing anything,
	    /// so particles already alive finish their lifetime; zo also wipes them.
	    /// </summary>
	    public static void zn(Transform transform)
        {
		    if (((Component) transform).particleSystem.isPlaying)
            {
			    ((Component) transform).particleSystem.Stop();
		    }
		    foreach (Component component in ((Component) transform).GetComponentsInChildren(typeof(ParticleEmitter), true))
            {
			    (component as ParticleEmitter).emit = false;
		    }
	    }
	
	    /// <summary>
	    /// Hard stop: stops the system, then removes every live particle at once, including those
	    /// of legacy emitters.
	    /// </summary>
	    public static void zo(Transform transform)
        {
		    ((Component) transform).particleSystem.Stop();
		    ((Component) transform).particleSystem.Clear();
		    foreach (Component component in ((Component) transform).GetComponentsInChildren(typeof(ParticleEmitter), true))
            {
			    (component as ParticleEmitter).ClearParticles();
		    }
	    }
	
	    /// <summary>
	    /// Turns emission on for every ParticleSystem below, inactive ones included, without
	    /// restarting or clearing them; zq turns it off.
	    /// </summary>
	    public static void zp(Transform transform)
        {
		    foreach (Component component in ((Component) transform).GetComponentsInChildren(typeof(ParticleSystem), true))
            {
			    (component as ParticleSystem).enableEmission = true;
		    }
	    }

        public static void zq(Transform transform)
        {
		    foreach (Component component in ((Component) transform).GetComponentsInChildren(typeof(ParticleSystem), true))
            {
			    (component as ParticleSystem).enableEmission = false;
		    }
	    }
	
	    /// <summary>
	    /// Scales the alpha of every live particle by rate. Mathf.Lerp clamps rate to 0..1, so
	    /// alpha 0.8 at rate 0.5 becomes 0.4. The current alpha is read each time, so repeated
	    /// calls compound: two calls at 0.5 leave a quarter. Only active systems are visited.
	    /// </summary>
	    public static void zk(Transform transform, float rate)
        {
		    foreach (ParticleSystem particleSystem in ((Component) transform).gameObject.GetComponentsInChildren<ParticleSystem>())
            {
			    // The buffer is sized to the current count, and GetParticles reports how many it
			    // filled; only that many are written back.
			    ParticleSystem.Particle[] array = new ParticleSystem.Particle[particleSystem.particleCount];
			    int particles = particleSystem.GetParticles(array);
			    for (int i = 0; i < particles; i++)
                {
				    Color color = array[i].color;
				    color.a = Mathf.Lerp(0f, color.a, rate);
				    array[i].color = color;
			    }
			    particleSystem.SetParticles(array, particles);
		    }
	    }
	
	    /// <summary>
	    /// Sets one render queue on the material of each ParticleSystem renderer and then each
	    /// ParticleEmitter renderer, inactive ones included. Reading renderer.material gives each
	    /// renderer its own copy, so the shared prefab material is left as it is.
	    /// </summary>
	    public static void zk(Transform transform, int renderQueue)
        {
		    Component[] componentsInChildren = ((Component) transform).GetComponentsInChildren(typeof(ParticleSystem), true);
		    for (int i = 0; i < componentsInChildren.Length; i++)
            {
			    if (componentsInChildren[i].renderer.material != null)
                {
				    componentsInChildren[i].renderer.material.renderQueue = renderQueue;
			    }
		    }
		    componentsInChildren = ((Component) transform).GetComponentsInChildren(typeof(ParticleEmitter), true);
		    for (int j = 0; j < componentsInChildren.Length; j++)
            {
			    if (componentsInChildren[j].renderer.material != null)
                {
				    componentsInChildren[j].renderer.material.renderQueue = renderQueue;
			    }
		    }
	    }

        /// <summary>
        /// Sets the start delay on every ParticleSystem below, inactive ones included; it affects
        /// the next Play.
        /// </summary>
        public static void zl(Transform transform, float startDelay)
        {
		    foreach (ParticleSystem particleSystem in ((Component) transform).GetComponentsInChildren<ParticleSystem>(true))
            {
			    particleSystem.startDelay = startDelay;
		    }
	    }
	
	    /// <summary>
	    /// Sets the playback speed on every ParticleSystem below, inactive ones included.
	    /// </summary>
	    public static void zm(Transform transform, float rate)
        {
		    foreach (Component component in ((Component) transform).GetComponentsInChildren(typeof(ParticleSystem), true))
            {
			    (component as ParticleSystem).playbackSpeed = rate;
		    }
	    }
	
	    /// <summary>
	    /// Loads only ids 1 to 107 that are not loaded yet. The copy is stopped and cleared, then
	    /// passed -10000f through aops, the same call the particle classes make when they go idle.
	    /// </summary>
	    private void LoadPrefab(int id)
        {
		    if (1 <= id)
            {
			    if (id <= 107 && prefabs[id] == null)
                {
				    GameObject gameObject = Object.Instantiate(AssetBundleManager.abl().apbh(ShurikenParticleData.iss[id]) as GameObject) as GameObject;
				    gameObject.particleSystem.Clear();
				    gameObject.particleSystem.Stop();
				    prefabs[id] = gameObject;
				    TransformExtension.aops(prefabs[id].transform, -10000f);
			    }
		    }
	    }
	
	    /// <summary>
	    /// Builds at most one pool per particle id, loading the mapped prefab first because the
	    /// repository copies it. It returns early once zl() has run.
	    /// </summary>
	    private void EnsureRepository(int particleId)
        {
		    if (prefabs == null || repositories == null)
            {
			    return;
		    }
		    if (prefabs[ShurikenParticleData.ist[particleId]] == null)
            {
			    LoadPrefab(ShurikenParticleData.ist[particleId]);
		    }
		    if (repositories[particleId] == null)
            {
			    repositories[particleId] = new ShurikenParticleRepository(particleId, prefabs[ShurikenParticleData.ist[particleId]]);
		    }
	    }
	
	    /// <summary>
	    /// Per-frame update of every pool that exists; null slots are skipped.
	    /// </summary>
	    private void UpdateRepositories()
        {
		    for (int i = 1; i <= 107; i++)
            {
			    if (repositories[i] != null)
                {
				    repositories[i].zx();
			    }
		    }
	    }
	
	    /// <summary>
	    /// Releases every in-use particle of one pool and resets its counters. The pool must
	    /// already exist.
	    /// </summary>
	    public void zm(int particleId)
        {
		    repositories[particleId].zz();
	    }
	
	    /// <summary>
	    /// Recycles one particle into the pool of the given id. The pool must exist, and the
	    /// repository throws if the particle belongs to another id.
	    /// </summary>
	    public void zk(int particleId, BaseShurikenParticle reference)
        {
		    repositories[particleId].zx(reference);
	    }
	
	    /// <summary>
	    /// Spawn: builds the pool if needed and takes a free particle. When the pool is full the
	    /// result is null and nothing is shown, so callers must check it.
	    /// </summary>
	    public BaseShurikenParticle zk(int particleId, Vector3 position)
        {
		    EnsureRepository(particleId);
		    BaseShurikenParticle particle = repositories[particleId].apaz();
		    if (particle != null)
            {
			    particle.__nca358758f6d27e6cf4527293(position);
		    }
		    return particle;
	    }

        /// <summary>
        /// The same steps as zk(int, Vector3).
        /// </summary>
        public BaseShurikenParticle zl(int particleId, Vector3 position)
        {
            EnsureRepository(particleId);
            BaseShurikenParticle baseParticle = repositories[particleId].apaz();
            if (baseParticle != null)
            {
                baseParticle.__nca358758f6d27e6cf4527293(position);
            }
            return baseParticle;
        }
	
	    /// <summary>
	    /// Spawn with an optional extra burst; a null count behaves like zk(int, Vector3).
	    /// </summary>
	    public BaseShurikenParticle zk(int particleId, Vector3 position, int? maxDynamicParticle = null)
        {
		    EnsureRepository(particleId);
		    BaseShurikenParticle particle = repositories[particleId].apaz();
		    if (particle != null)
            {
			    particle.zg(position, maxDynamicParticle);
		    }
		    return particle;
	    }

	    // The pool calls above under the names their callers use.
	    public BaseShurikenParticle Create(int particleId, Vector3 position, int? maxDynamicParticle) { return zk(particleId, position, maxDynamicParticle); }
	    public BaseShurikenParticle PlayParticle(int particleId, Vector3 position, int? maxDynamicParticle) { return zk(particleId, position, maxDynamicParticle); }
	    public BaseShurikenParticle LoadShurikenParticle(int particleId, Vector3 position, int? maxDynamicParticle = null) { return zk(particleId, position, maxDynamicParticle); }
	    public BaseShurikenParticle CreateShurikenParticle(int particleId, Vector3 position) { return zk(particleId, position); }
	    public BaseShurikenParticle CreateNewLocalParticle(int particleId, Vector3 position) { return zk(particleId, position); }
	    public BaseShurikenParticle Spawn(int particleId, Vector3 position) { return zk(particleId, position); }
	    public void RecycleParticle(int particleId, BaseShurikenParticle reference) { zk(particleId, reference); }
	    public void DestroyShrk(int particleId, BaseShurikenParticle reference) { zk(particleId, reference); }
	    public BaseShurikenParticle GetParticle(int particleId, Vector3 position) { return zk(particleId, position); }
	    public BaseShurikenParticle FetchParticle(int particleId, Vector3 position) { return zk(particleId, position); }
	    public BaseShurikenParticle CreateShrk(int particleId, Vector3 position) { return zk(particleId, position); }
	    public BaseShurikenParticle CreateBaseShurikenParticle(int particleId, Vector3 position) { return zk(particleId, position); }
	    public BaseShurikenParticle CreateBaseShurikenParticle(int particleId, Vector3 position, int? maxDynamicParticle) { return zk(particleId, position, maxDynamicParticle); }
	    public BaseShurikenParticle poolShurikenParticle(int particleId, Vector3 position) { return zk(particleId, position); }
	    public void poolShurikenParticle(int particleId, BaseShurikenParticle reference) { zk(particleId, reference); }
	    public void Recycle(int particleId, BaseShurikenParticle reference) { zk(particleId, reference); }
	    public void RecycleShurikenParticle(int particleId, BaseShurikenParticle reference) { zk(particleId, reference); }

	    /// <summary>
	    /// Takes a free particle without showing or placing it, so the caller does that; null when
	    /// the pool is full.
	    /// </summary>
	    public BaseShurikenParticle GetParticle(int particleId)
        {
		    EnsureRepository(particleId);
		    BaseShurikenParticle baseParticle = repositories[particleId].apaz();
		    return baseParticle;
	    }

	    /// <summary>
	    /// Spawns from pool 1, the one the constructor prepares for "black_hole".
	    /// </summary>
	    public BaseShurikenParticle zk(Vector3 position)
        {
		    EnsureRepository(1);
		    BaseShurikenParticle particle = repositories[1].apaz();
		    if (particle != null)
            {
			    particle.__nca358758f6d27e6cf4527293(position);
		    }
		    return particle;
	    }
	
	    /// <summary>
	    /// The fixed effects below share one pattern: raise the position by a set height, spawn a
	    /// fixed particle id with one extra emitted particle, and keep nothing of the result.
	    /// </summary>
	    public void apay(Vector3 position)
        {
		    position.y += 70f;
		    BaseShurikenParticle particle = zk(2, position, new int?(1));
	    }
	
	    /// <summary>
	    /// After spawning id 14 it sets the "_Emission" colour on each child system's own material
	    /// copy, inactive children included; a full pool returns before this.
	    /// </summary>
	    public void zl(Vector3 position)
        {
		    position.y += 20f;
		    BaseShurikenParticle particle = zk(14, position, new int?(1));
		    if (particle == null)
            {
			    return;
		    }
		    foreach (Component component in ((Component) particle.__n2b4c342f5433ebe591a1da77()).GetComponentsInChildren(typeof(ParticleSystem), true))
            {
			    ParticleSystem particleSystem = component as ParticleSystem;
			    if (particleSystem)
                {
				    ((Component) particleSystem).renderer.material.SetColor("_Emission", new Color(0.9843137f, 0.5294118f, 0.23529412f, 1f));
			    }
		    }
	    }
	
	    public void zm(Vector3 position)
        {
		    position.y += 30f;
		    BaseShurikenParticle particle = zk(54, position, new int?(1));
	    }
	
	    public void zn(Vector3 position)
        {
		    position.y += 70f;
		    BaseShurikenParticle particle = zk(31, position, new int?(1));
	    }
	
	    public void zo(Vector3 position)
        {
		    position.y += 70f;
		    BaseShurikenParticle particle = zk(36, position, new int?(1));
	    }
	
	    public void zp(Vector3 position)
        {
		    position.y += 70f;
		    BaseShurikenParticle particle = zk(38, position, new int?(1));
	    }
	
	    /// <summary>
	    /// Maps model types 12 to 15 to particle ids 45, 46, 43 and 44. Example: model type 15
	    /// spawns id 44. Any other type leaves the id at 0.
	    /// </summary>
	    public void zk(Vector3 position, int modelType)
        {
		    int particleId = 0;
            int num = modelType;
		    switch (num)
            {
		    case 14:
			    particleId = 43;
			    break;
		    case 15:
			    particleId = 44;
			    break;
		    case 12:
			    particleId = 45;
			    break;
		    case 13:
			    particleId = 46;
			    break;
		    }
		    BaseShurikenParticle particle = zk(particleId, position, new int?(1));
	    }
	
	    /// <summary>
	    /// Maps model types 12 to 15 to particle ids 49, 50, 47 and 48, in the same pattern as
	    /// zk(Vector3, int).
	    /// </summary>
	    public void zl(Vector3 position, int modelType)
        {
		    int particleId = 0;
            int num = modelType;
		    switch (num)
            {
		    case 14:
			    particleId = 47;
			    break;
		    case 15:
			    particleId = 48;
			    break;
		    case 12:
			    particleId = 49;
			    break;
		    case 13:
			    particleId = 50;
			    break;
		    }
		    BaseShurikenParticle particle = zk(particleId, position, new int?(1));
	    }
	
	    public void zq(Vector3 position)
        {
		    position.y += 110f;
		    BaseShurikenParticle particle = zk(53, position, new int?(1));
	    }
	
	    /// <summary>
	    /// Spawns id 55 at a fixed height and depth, 1000 units right or left of the x that
	    /// arnh().apbz() returns. The "snow" child's start speed gets the opposite sign to that
	    /// offset: with atRight it spawns at +1000 with speed -1500.
	    /// </summary>
	    public void zk(bool atRight)
        {
		    Vector3 vector;
		    vector.x = MonoBasicLevel.levelManager.arnh().apbz().x + (float) (atRight ? 1000 : -1000);
		    vector.y = 480f;
		    vector.z = 280f;
		    Vector3 position = vector;
		    BaseShurikenParticle particle = zk(55, position, new int?(1));
		    if (particle == null)
		    {
			    return;
		    }
		    ((Component) particle.__n2b4c342f5433ebe591a1da77().Find("snow")).particleSystem.startSpeed = (float) ((!atRight) ? 1500 : -1500);
	    }
	
	    // The statics above under the names their callers use.
	    public static void Play(Transform transform) { zk(transform); }
	    /// <summary>
	    /// The int argument picks the (Transform, int) overload of zl, which sets the
	    /// first-material render queue on every renderer before playing.
	    /// </summary>
	    public static void Play(Transform transform, int queue) { zl(transform, queue); zk(transform); }
	    public static void PlayShurikenParticle(Transform transform) { zl(transform); }
	    /// <summary>
	    /// Sets the start delay on every system first, then plays only if the root system is not
	    /// already playing.
	    /// </summary>
	    public static void PlayShurikenParticle(Transform transform, float startDelay) { zl(transform, startDelay); zl(transform); }
	    public static void Restart(Transform transform) { zo(transform); zk(transform); }
	    public static void Pause(Transform transform) { zm(transform); }
	    public static void Stop(Transform transform) { zn(transform); }
	    /// <summary>
	    /// Despite the name, this only sets the playback speed of every system; nothing is stopped.
	    /// </summary>
	    public static void Stop(Transform transform, float rate) { zm(transform, rate); }
	    public static void stop(Transform transform) { zn(transform); }
	    public static void setStop(Transform transform) { zn(transform); }
	    public static void stopParticle(Transform transform) { zn(transform); }
	    public static void Clear(Transform transform) { zo(transform); }
	    // Growing turns emission on; releasing turns it off so the live particles fade out (the
	    // fire pillar releases its beam in its last second), as does hibernating while paused.
	    public static void setGrowth(Transform transform) { zp(transform); }
	    public static void setRelease(Transform transform) { zq(transform); }
	    public static void setHibernate(Transform transform) { zq(transform); }
	    public static void play(Transform transform) { zk(transform); }
	    public static void playParticle(Transform transform) { zk(transform); }
	    public static void pause(Transform transform) { zm(transform); }
	    public static void powerOff(Transform transform) { zn(transform); }
	    public static void playWithStop(Transform transform) { Restart(transform); }
	    public static void playForTime(Transform transform, int queue) { Play(transform, queue); }
	    public static void ApplyShurikenParticleAssociateWithParsAnimation(Transform transform, int queue) { Play(transform, queue); }
	    public static void ForceStopShurikenParticle(Transform transform) { zo(transform); }
	    public static void DestroyShrk(Transform transform) { zo(transform); }
	    public static void RecycleShurikenParticle(Transform transform) { zo(transform); }
	    public static void SetAlpha(Transform transform, float rate) { zk(transform, rate); }
	    /// <summary>
	    /// SetInactiveRenderer and SetRenderQueue set the queue on the first material of every
	    /// Renderer. SetParticleLayer and SetMaterial(int) go through zk(Transform, int), which
	    /// touches only the materials of ParticleSystem and ParticleEmitter renderers.
	    /// </summary>
	    public static void SetInactiveRenderer(Transform transform, int queue) { zl(transform, queue); }
	    public static void SetRenderQueue(Transform transform, int queue) { zl(transform, queue); }
	    public static void SetParticleLayer(Transform transform, int queue) { zk(transform, queue); }
	    public static void SetShurikenAlpha(Transform transform, float rate) { zk(transform, rate); }
	    public static void SetMaterial(Transform transform, int renderQueue) { zk(transform, renderQueue); }

	    /// <summary>
	    /// Sets the render queue of the first material of every renderer below, inactive ones
	    /// included; renderers with other materials keep those queues.
	    /// </summary>
	    public static void zl(Transform transform, int queue = 3100)
        {
		    foreach (Component component in ((Component) transform).GetComponentsInChildren(typeof(Renderer), true))
            {
			    Renderer renderer = component as Renderer;
			    if (renderer != null)
                {
				    renderer.materials[0].renderQueue = queue;
			    }
		    }
	    }
	
	    /// <summary>
	    /// Makes every renderer below share the material of the first renderer found. Each later
	    /// renderer's own copy is destroyed before it is replaced, so no per-renderer copies
	    /// remain.
	    /// </summary>
	    public static void SetMaterial(Transform transform)
        {
		    Material material = null;
		    foreach (Component component in ((Component) transform).GetComponentsInChildren(typeof(Renderer), true))
            {
			    Renderer renderer = component as Renderer;
			    if (renderer != null)
                {
				    if (material == null)
                    {
					    material = renderer.material;
				    }
                    else
                    {
					    Object.Destroy(renderer.material);
					    renderer.material = material;
				    }
			    }
		    }
	    }
    }

    /// <summary>
    /// A fixed-size pool of BaseShurikenParticle for one particle id, with its size read from
    /// ShurikenParticleData.isu.
    /// </summary>
    public class ShurikenParticleRepository
    {
        private BaseShurikenParticle[] particles;

        /// <summary>
        /// Shared by every repository and never reset, so each particle ever built gets the next
        /// number as its pathFindingLayer.
        /// </summary>
        private static int layerCounter;

        /// <summary>
        /// Count of particles handed out and not yet recycled; apaz returns null once it reaches
        /// the pool size.
        /// </summary>
        private int activeCount;
	
	    private int particleId;
	
	    /// <summary>
	    /// Slot where the next search for a free particle begins; it moves by one for each particle
	    /// handed out and wraps to 0.
	    /// </summary>
	    private int nextIndex;

        /// <summary>
        /// Builds the whole pool at once, with every particle copying the same prefab transform.
        /// </summary>
        public ShurikenParticleRepository(int particleId, GameObject go)
        {
		    this.particleId = particleId;
		    particles = new BaseShurikenParticle[ShurikenParticleData.isu[this.particleId]];
		    activeCount = 0;
		    nextIndex = 0;
		    for (int i = 0; i < ShurikenParticleData.isu[this.particleId]; i++)
            {
			    particles[i] = new BaseShurikenParticle(go.transform, this.particleId, ++layerCounter);
		    }
	    }
	
	    /// <summary>
	    /// Per-frame pass: in-use particles update first, then any that report finished are
	    /// recycled in the same pass.
	    /// </summary>
	    public void zx()
        {
		    for (int i = 0; i < ShurikenParticleData.isu[particleId]; i++)
            {
			    if (particles[i].od())
                {
				    particles[i].__ne77b9a9ae9e30b0dbdb6f510();
			    }
			    if (particles[i].__n2f0fd1e89b8de1d57292742e())
                {
				    zx(particles[i]);
			    }
		    }
	    }
	
	    /// <summary>
	    /// Disposes every particle and drops the array.
	    /// </summary>
	    public void zy()
        {
		    for (int i = 0; i < particles.Length; i++)
            {
			    particles[i].__nbd4fc42a21f1f860a1030e6e();
			    particles[i] = null;
		    }
		    particles = null;
	    }
	
	    /// <summary>
	    /// Searches from nextIndex to the end, then from 0 up to nextIndex, for a particle not in
	    /// use. nextIndex advances by one, not to the slot returned: with 3 slots, nextIndex 0 and
	    /// slot 0 busy, slot 1 is returned and nextIndex becomes 1.
	    /// </summary>
	    public BaseShurikenParticle apaz()
        {
            if (activeCount >= ShurikenParticleData.isu[particleId])
            {
			    return null;
		    }
		    for (int i = nextIndex; i < ShurikenParticleData.isu[particleId]; i++)
            {
			    if (!particles[i].od())
                {
				    activeCount++;
				    nextIndex++;
				    if (nextIndex == ShurikenParticleData.isu[particleId])
                    {
					    nextIndex = 0;
				    }
				    return particles[i];
			    }
		    }
		    for (int j = 0; j < nextIndex; j++)
            {
			    if (!particles[j].od())
                {
				    activeCount++;
				    nextIndex++;
				    if (nextIndex == ShurikenParticleData.isu[particleId])
                    {
					    nextIndex = 0;
				    }
				    return particles[j];
			    }
		    }
		    // Reached only when activeCount says a slot is free but none is.
		    throw new MoleExceptions.InvalidStateException();
	    }
	
	    /// <summary>
	    /// Throws for a particle from another pool. A particle that is not in use is left alone, so
	    /// recycling it twice changes the count once.
	    /// </summary>
	    public void zx(BaseShurikenParticle particle)
        {
		    if (particle.apad() != particleId)
            {
			    throw new MoleExceptions.InvalidStateException();
		    }
		    if (particle.od())
            {
			    particle.__n452ba1ddef80246c48be7690();
			    activeCount--;
		    }
	    }
	
	    /// <summary>
	    /// Releases the in-use particles and resets both counters, without recycling them one by
	    /// one.
	    /// </summary>
	    public void zz()
        {
		    if (particles != null)
            {
			    for (int i = 0; i < particles.Length; i++)
                {
				    if (particles[i].od())
                    {
					    particles[i].__n452ba1ddef80246c48be7690();
				    }
			    }
			    activeCount = 0;
			    nextIndex = 0;
		    }
	    }
    }
}
