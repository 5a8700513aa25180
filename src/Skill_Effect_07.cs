/*
 * Pre-animated and plain particle effects that count down a lifetime ql and move out of view
 * through aops when released. The smoke, reflex-damage and spray variants scale their prefab, set
 * their animation speed from a constant and start a Flasher once the countdown reaches a fade
 * time; their release stops and rewinds the animation and resets the flasher. The coin particle is
 * pulled toward the player and shrinks, the weapon explosion bounces and flashes, and the shadow
 * follows a target, shrinking as the target rises, until it loses the target and reports itself
 * finished.
 */
using UnityEngine;

namespace QuavaVan
{
    public class RPGSmokeEffectParticle : BasePreAnimatedParticle
    {
        /// <summary>
        /// The base is built from ApplyScale with 0.75, and ql is then divided by PlaybackSpeed so a faster
        /// playback shortens the lifetime in proportion; at speed 1 it is unchanged.
        /// </summary>
        public RPGSmokeEffectParticle(Transform transform, int particleId, int pathFindingLayer) : base(BasePreAnimatedParticle.ApplyScale(transform, 0.75f), particleId, pathFindingLayer)
        {
		    qk[ParticleData.hml[apad()]].speed = PlaybackSpeed;
		    ql /= PlaybackSpeed;
		    yf = new Flasher(((Component) oc).GetComponentInChildren<Renderer>(), ParticleData.hmv, PlaybackSpeed, FadeStartTime, 0f, Flasher.FlashType.MaterialProp, null, 0f, true);
	    }
	
	    /// <summary>
	    /// Counts ql down by the frame time. Once it is at or below one second, the flasher is
	    /// started if it is not already running, and it is updated every frame while the particle
	    /// is in use.
	    /// </summary>
	    public override void __ne77b9a9ae9e30b0dbdb6f510()
        {
		    if (od())
            {
			    ql -= Time.deltaTime;
			    if (ql <= FadeStartTime)
                {
				    if (!yf.aozx())
                    {
					    yf.aozw(1);
				    }
			    }
			    yf.Update();
		    }
	    }
	
	    /// <summary>
	    /// Throws if released while not in use. Otherwise it clears the in-use flag, moves the
	    /// particle off through aops, rewinds the animation state chosen by ParticleData.hml for
	    /// this pool id, stops the animation and resets the flasher.
	    /// </summary>
	    public override void __n452ba1ddef80246c48be7690()
        {
		    if (!ob)
            {
			    throw new MoleExceptions.InvalidStateException();
		    }
		    ob = false;
		    TransformExtension.aops(oc, -10000f);
		    qk[ParticleData.hml[apad()]].time = 0f;
		    qk.Stop();
		    yf.mp();
	    }
	
	    private const float PlaybackSpeed = 1f;

	    private const float FadeStartTime = 1f;

	    protected Flasher yf;
    }

    public class ReflexDamageEffectParticle : BasePreAnimatedParticle
    {
        /// <summary>
        /// Half-size copy of the prefab; the speed and lifetime setup matches the smoke effect's.
        /// </summary>
        public ReflexDamageEffectParticle(Transform transform, int particleId, int pathFindingLayer) : base(BasePreAnimatedParticle.ApplyScale(transform, 0.5f), particleId, pathFindingLayer)
        {
		    qk[ParticleData.hml[apad()]].speed = PlaybackSpeed;
		    ql /= PlaybackSpeed;
		    yj = new Flasher(((Component) oc).GetComponentInChildren<Renderer>(), ParticleData.hnr, 0.25f, PlaybackSpeed, 0f, Flasher.FlashType.MaterialProp, null, 0f, true);
	    }

	    /// <summary>
	    /// The flash starts once ql falls to 0.3 seconds or less. Example: a lifetime of 0.5 leaves
	    /// about 0.2 seconds before the flash begins.
	    /// </summary>
	    public override void __ne77b9a9ae9e30b0dbdb6f510()
        {
		    if (od())
            {
			    ql -= Time.deltaTime;
			    if (ql <= FadeStartTime)
                {
				    if (!yj.aozx())
                    {
					    yj.aozw(1);
				    }
			    }
			    yj.Update();
		    }
	    }
	
	    /// <summary>
	    /// The same release steps as the smoke effect, resetting this class's flasher.
	    /// </summary>
	    public override void __n452ba1ddef80246c48be7690()
        {
		    if (!ob)
            {
			    throw new MoleExceptions.InvalidStateException();
		    }
		    ob = false;
		    TransformExtension.aops(oc, -10000f);
		    qk[ParticleData.hml[apad()]].time = 0f;
		    qk.Stop();
		    yj.mp();
	    }
	
	    private const float FadeStartTime = 0.3f;

	    private const float PlaybackSpeed = 1f;

	    private const float Duration = 0.5f;

	    protected Flasher yj;
    }

    public class RunCoinMagnetedParticle : BasePreAnimatedParticle
    {
        public RunCoinMagnetedParticle(Transform transform, int particleId, int pathFindingLayer) : base(BasePreAnimatedParticle.ApplyScale(transform, 1f), particleId, pathFindingLayer)
        {
	    }
	
	    /// <summary>
	    /// Each show restarts the two-second pull and restores full scale, undoing the shrink from
	    /// the previous use.
	    /// </summary>
	    public override void __nca358758f6d27e6cf4527293(Vector3 position, bool isFaceToRight)
        {
		    base.__nca358758f6d27e6cf4527293(position, isFaceToRight);
		    ql = MagnetDuration;
		    oc.localScale = Vector3.one;
	    }
	
	    /// <summary>
	    /// While a player exists and its __ne7cf46a078fed4fafd0b5e3a check passes, position and
	    /// scale are blended toward the player's position and toward zero with t = ql / 2 clamped
	    /// to 0..1. Each frame starts from the current value: at ql 1 it covers half the remaining
	    /// distance. Without a player, ql is set to 0.
	    /// </summary>
	    public override void __ne77b9a9ae9e30b0dbdb6f510()
        {
            base.__ne77b9a9ae9e30b0dbdb6f510();
            BasicPlayer player = MonoBasicLevel.levelManager.arnk();
		    if (player != null)
            {
			    if (player.__ne7cf46a078fed4fafd0b5e3a())
                {
				    oc.position = Vector3.Lerp(player.__nbd4fc42a21f1f860a1030e6e(), oc.position, Mathf.Clamp01(ql / MagnetDuration));
				    oc.localScale = Vector3.Lerp(Vector3.zero, oc.localScale, Mathf.Clamp01(ql / MagnetDuration));
				    return;
			    }
		    }
		    ql = 0f;
	    }
	
	    /// <summary>
	    /// Release only clears the flag and moves the particle off, since this class has no
	    /// flasher.
	    /// </summary>
	    public override void __n452ba1ddef80246c48be7690()
        {
		    if (!ob)
            {
			    throw new MoleExceptions.InvalidStateException();
		    }
		    ob = false;
		    TransformExtension.aops(oc, -10000f);
	    }
	
	    private const float MagnetDuration = 2f;
    }

    public class SpraySmokeEffectParticle : BasePreAnimatedParticle
    {
        /// <summary>
        /// Double-size copy of the prefab, with the same countdown and flash timing as the RPG
        /// smoke.
        /// </summary>
        public SpraySmokeEffectParticle(Transform transform, int particleId, int pathFindingLayer) : base(BasePreAnimatedParticle.ApplyScale(transform, 2f), particleId, pathFindingLayer)
        {
		    qk[ParticleData.hml[apad()]].speed = PlaybackSpeed;
		    ql /= PlaybackSpeed;
		    yn = new Flasher(((Component) oc).GetComponentInChildren<Renderer>(), ParticleData.hmv, PlaybackSpeed, FadeStartTime, 0f, Flasher.FlashType.MaterialProp, null, 0f, true);
	    }

	    public override void __ne77b9a9ae9e30b0dbdb6f510()
        {
		    if (od())
            {
			    ql -= Time.deltaTime;
			    if (ql <= FadeStartTime)
                {
				    if (!yn.aozx())
                    {
					    yn.aozw(1);
				    }
			    }
			    yn.Update();
		    }
	    }
	
	    public override void __n452ba1ddef80246c48be7690()
        {
		    if (!ob)
            {
			    throw new MoleExceptions.InvalidStateException();
		    }
		    ob = false;
		    TransformExtension.aops(oc, -10000f);
		    qk[ParticleData.hml[apad()]].time = 0f;
		    qk.Stop();
		    yn.mp();
	    }
	
	    private const float PlaybackSpeed = 1f;

	    private const float FadeStartTime = 1f;

	    protected Flasher yn;
    }

    public class TeslaExplodeEffectParticle : BasePreAnimatedParticle
    {
        /// <summary>
        /// Three-quarter-size copy, with the animation speed and lifetime adjusted as in the smoke
        /// effects; update and release come from the base.
        /// </summary>
        public TeslaExplodeEffectParticle(Transform transform, int particleId, int pathFindingLayer) : base(BasePreAnimatedParticle.ApplyScale(transform, 0.75f), particleId, pathFindingLayer)
        {
		    qk[ParticleData.hml[apad()]].speed = PlaybackSpeed;
		    ql /= PlaybackSpeed;
	    }
	
	    private const float PlaybackSpeed = 1f;

	    private const float FadeStartTime = 1f;
    }

    public class WeaponDieExplodeEffectParticle : BasePreAnimatedParticle
    {
        public WeaponDieExplodeEffectParticle(Transform transform, int particleId, int pathFindingLayer) : base(transform, particleId, pathFindingLayer)
        {
		    yt = new Flasher(((Component) oc).GetComponentInChildren<Renderer>(), ParticleData.hnj, 0.2f, 1f, 0f, Flasher.FlashType.MaterialProp, null, 0f, true);
		    yu = new Bounce();
	    }

        protected static readonly Vector3 yv = new Vector3(0.45f, 0.45f, 0.45f);

	    /// <summary>
	    /// The flasher is updated before the start check, so a flash started this frame gets its
	    /// first update on the next one. The bounce advances every frame while the particle is in
	    /// use.
	    /// </summary>
	    public override void __ne77b9a9ae9e30b0dbdb6f510()
        {
		    if (od())
            {
			    ql -= Time.deltaTime;
			    yt.Update();
			    if (ql <= FlashStartTime)
                {
				    if (!yt.aozx())
                    {
					    yt.aozw(1);
				    }
			    }
			    yu.aocj();
		    }
	    }
	
	    /// <summary>
	    /// Passes 180 to aoqs when facing right and 0 otherwise, then starts the bounce on the root
	    /// object with the constants yr, yv and ys.
	    /// </summary>
	    public override void __nca358758f6d27e6cf4527293(Vector3 position, bool isFaceToRight)
        {
		    base.__nca358758f6d27e6cf4527293(position, isFaceToRight);
		    TransformExtension.aoqs(oc, isFaceToRight ? 180 : 0);
		    yu.aocj(((Component) __n2b4c342f5433ebe591a1da77()).gameObject, yr, new Vector3(0f, 0f, 0f), yv, ys);
	    }
	
	    public override void __n452ba1ddef80246c48be7690()
        {
		    if (!ob)
            {
			    throw new MoleExceptions.InvalidStateException();
		    }
		    ob = false;
		    TransformExtension.aops(oc, -10000f);
		    yt.mp();
	    }
	
	    private const float FlashStartTime = 0.33f;

	    protected const float yr = 0.5f;

	    protected const float ys = 5f;

	    protected Flasher yt;

	    protected Bounce yu;
    }

    public class ShadowParticle : BaseParticle
    {
        /// <summary>
        /// The shadow starts at zero scale, so nothing shows before ze attaches it.
        /// </summary>
        public ShadowParticle(Transform transform, int particleId, int pathFindingLayer) : base(transform, particleId, pathFindingLayer)
        {
		    finished = false;
		    oc.localScale = Vector3.zero;
		    shadowScale = 1f;
	    }
	
	    /// <summary>
	    /// The follow target is dropped before the base disposes the object.
	    /// </summary>
	    public override void __nbd4fc42a21f1f860a1030e6e()
        {
		    yw = null;
		    base.__nbd4fc42a21f1f860a1030e6e();
	    }
	
	    /// <summary>
	    /// Attach: throws if the shadow is already in use, or if a target is still set. It records
	    /// the target's height as originY and places the shadow with the same offsets Update
	    /// applies each frame. It starts at full shadowScale only when alwaysShow is set or its
	    /// height matches the target's. A scaleX other than 1 stretches the x scale by that factor.
	    /// </summary>
	    public void ze(Transform follow, float scale, bool alwaysShow, float scaleX, float dist, float offsetZ)
        {
		    if (ob)
            {
			    throw new MoleExceptions.MoreThanOneReferenceException();
		    }
		    alwaysVisible = alwaysShow;
		    shadowScale = scale;
		    shadowScaleX = scaleX;
		    distance = dist;
		    zOffset = offsetZ;
		    oc.localScale = Vector3.zero;
		    ob = true;
		    finished = false;
		    if (yw != null)
            {
			    throw new MoleExceptions.InvalidStateException();
		    }
		    yw = follow;
		    originY = yw.position.y;
		    oc.position = yw.position;
		    TransformExtension.aopr(oc, yw.position.z * LevelConstants.agxh);
		    TransformExtension.aopv(oc, zOffset);
		    if (!alwaysVisible && oc.position.y != yw.position.y)
            {
			    oc.localScale = Vector3.zero;
		    }
		    else
		    {
			    oc.localScale = Vector3.one * shadowScale;
		    }
		    if (shadowScaleX != 1f)
            {
			    TransformExtension.aoqi(oc, scaleX * oc.localScale.x);
		    }
	    }
	
	    /// <summary>
	    /// Release drops the target and clears finished, so the next ze starts from a clean state.
	    /// </summary>
	    public override void __n452ba1ddef80246c48be7690()
        {
		    if (!ob)
            {
			    throw new MoleExceptions.InvalidStateException();
		    }
		    ob = false;
		    yw = null;
		    TransformExtension.aops(oc, -10000f);
		    finished = false;
	    }

	    /// <summary>
	    /// While in use and the target still exists, the shadow follows it. Unless alwaysVisible is
	    /// set, it scales by 1 - rise / originY: with originY 100, target y 150 and shadow y 100
	    /// the factor is 0.5 times shadowScale. A zero originY skips the scaling. This uniform
	    /// scale replaces any x stretch from ze. Losing the target marks it finished.
	    /// </summary>
	    public override void __ne77b9a9ae9e30b0dbdb6f510()
        {
		    if (od() && yw)
            {
			    oc.position = yw.position;
			    TransformExtension.aopr(oc, yw.position.z * LevelConstants.agxh);
			    TransformExtension.aopv(oc, zOffset);
			    if (!alwaysVisible)
                {
				    if (oc.position.y != yw.position.y && originY != 0f)
                    {
					    oc.localScale = Vector3.one * (1f - (yw.position.y - oc.position.y) / originY) * shadowScale;
				    }
			    }
			    if (distance != 0f)
                {
				    TransformExtension.aopt(oc, distance);
			    }
		    }
            else
            {
			    zf();
		    }
	    }
	
	    public void zf()
        {
		    // Only sets the flag that __n2f0fd1e89b8de1d57292742e reports, so the pool's next
		    // update releases the shadow.
		    finished = true;
	    }

	    // zf under the names the throwers and bullets call when they go.
	    public void DestroySelf() { zf(); }
	    public void DestroyObject() { zf(); }
	    public void Recycle() { zf(); }
	    public void destroy() { zf(); }
	    public void Release() { zf(); }
	
        public override bool __n2f0fd1e89b8de1d57292742e()
        {
		    return finished;
	    }
	
	    /// <summary>
	    /// Changes the distance passed to aopt on later updates; 0 skips that call.
	    /// </summary>
	    public void zf(float dist)
        {
		    distance = dist;
	    }

	    protected Transform yw;

	    private bool finished;

	    private float originY;

	    private float shadowScale;

	    private float shadowScaleX;

	    private float distance;

	    private float zOffset;

	    private bool alwaysVisible;
    }
}
