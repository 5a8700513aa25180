/*
 * A timed area object owned by a player. Each fixed update it counts down a collision timer and
 * runs a faction-scoped collision pass every 0.05 s. It also counts down its lifetime and flags
 * removal once that goes negative. During the last waveFlashDuration of life, the battle update
 * makes the head and ground parts flash. Removal is only flagged, by expiry or by OnRemove, and is
 * reported through IsRemovalStarted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class StimulateArea : BaseDynamicObject, IRemovee, IStimulater
	{
        private const int SCENEOBJ_STIMULATOR_V2 = 0x20001100;

		private const float STATIC_GRID_WIDTH = 220f;

		private const float ROTATE_SPEED = 0f;

		private bool _removeeState;
		
		private float _needDepth;

		/// <summary>
		/// Remaining lifetime in seconds, counted down in _BattleFixedUpdate. _EnterBattleMapBattle
		/// also reads it to start flashing near the end.
		/// </summary>
		private float _lifeDepth;
		
		private float _attack;

		/// <summary>
		/// Seconds until the next collision pass. Starting at zero makes the first
		/// _BattleFixedUpdate run a pass at once; after that one follows every
		/// _collisionDetectInterval (0.05 s).
		/// </summary>
		private float _collisionDetectTicker;

		protected BasicPlayer curPlayer;

		private Transform head;

		private Transform ground;

		private Flasher waveHeadFlasher;

		private Flasher waveGroundFlasher;

		protected float flashDuration;

		private float _collisionDetectInterval = 0.05f;

		protected Color waveFlashColor = new Color(1f, 1f, 1f, 0.05f);

		protected float waveFlashDuration = 1f;

		protected float waveFlashTime = 0.1f;

		protected int flashLoopTime = 1;

		public StimulateArea(GameObject prototypeObject, int hashX, int posY, int hashZ, float attack, float needDepth, float lifeDepth, BasicPlayer player) : base(prototypeObject, SCENEOBJ_STIMULATOR_V2, hashX, posY, hashZ, true, false)
		{
			_attack = attack;
			_needDepth = needDepth;
			_removeeState = false;
			_lifeDepth = lifeDepth;
			curPlayer = player;
            _collisionDetectTicker = 0;
			head = objectTransform.Find("Head");
			ground = objectTransform.Find("Ground");
			head.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
			ground.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
			waveHeadFlasher = new Flasher(head.GetComponentInChildren<MeshRenderer>(),waveFlashColor,waveFlashDuration,waveFlashTime,flashDuration,2,null,0f);
			waveGroundFlasher = new Flasher(ground.GetComponentInChildren<MeshRenderer>(),waveFlashColor,waveFlashDuration,waveFlashTime,flashDuration,2,null,0f);
			animation.Play("ViolentAni");
		}

		protected override void _LateEnterBattleMap()
		{
            TransformExtension.RotateSelf(head, Time.deltaTime * ROTATE_SPEED);
		}

		protected override void _BattleFixedUpdate()
		{
            _collisionDetectTicker -= Time.deltaTime;
            if (_collisionDetectTicker < 0)
            {
                _collisionDetectTicker = _collisionDetectInterval;
                // Detection is limited to the owning player's faction.
                List<ICollision> detectedCollisions = InteractiveManager.DetectCollisions(this, new[] { curPlayer.GetFaction() }, new[] { 26 });
            }

			// Example: a lifeDepth of 3 gives about 3 s of fixed updates before the flag flips.
			// Removal is only flagged here, and IsRemovalStarted reports it.
			_lifeDepth -= Time.deltaTime;
			if (_lifeDepth < 0)
			{
				_removeeState = true;
			}
		}

		public override bool IsRemovalStarted()
		{
			return _removeeState;
		}

		public override void _EnterBattleMapBattle()
		{
			base._EnterBattleMapBattle();
			// With waveFlashDuration 1, flashing starts once less than 1 s of life remains. The
			// IsInLoop check keeps a running loop from being restarted on each call, while
			// DoUpdate runs on every call to advance the loop.
			if (_lifeDepth < waveFlashDuration)
			{
				if (waveHeadFlasher.IsInLoop() == false)
				{
					waveHeadFlasher.RunFlashLoop(flashLoopTime);
				}
			}
			waveHeadFlasher.DoUpdate();
			if (_lifeDepth < waveFlashDuration && waveGroundFlasher.IsInLoop() == false)
			{
				waveGroundFlasher.RunFlashLoop(flashLoopTime);
			}
			waveGroundFlasher.DoUpdate();
		}

		public override void _BeforeDestorySetProperty()
		{
			base._BeforeDestorySetProperty();
		}

		public override int _GetStaticCircleGridWidth()
		{
			return 220;
		}

		public override int _GetStaticCircleGridHeight()
		{
			return 50;
		}

		public override float _GetStaticCircleRadius()
		{
			return 1f;
		}

		public override IEntity _GetEntityOwner()
		{
			return curPlayer;
		}

		public float GetAttack()
		{
			return _attack;
		}

		public float GetNeedDepth()
		{
			return _needDepth;
		}

		/// <summary>What the stimulated player is given: the area's attack for its time.</summary>
		public float GetStimulateDuration() { return GetNeedDepth(); }
		public float GetStimulateRatio() { return GetAttack(); }

		/// <summary>
		/// Forced removal from outside sets the same flag as lifetime expiry.
		/// </summary>
		public void OnRemove()
		{
			_removeeState = true;
		}
	}
}
