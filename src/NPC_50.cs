/*
 * Runs one enemy type through four states kept in animationState: birth (0), roaming toward a
 * target (1), a charge (2) and dying (3). Each frame, updateIncludeState moves the enemy and
 * changes state, while animationPlayByState picks the clip for the current state and, while
 * roaming, counts baseYearning down to raise stateNotifier events. The constructor must set stats
 * and clip names before initializeState and initializeAnimationState run, because initAnimation
 * reads them. A hit that arrives with no custom attacker skips normal damage and calls
 * doYearingAttack, which ends the enemy at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class NPC_50 : BaseNPC
	{
		/// <summary>Set by a hit and cleared once the flinch has played.</summary>
		protected new bool beAttacked;
		protected const float yearningcd=5f;
		protected int prefab_NPC_50;
		protected string runAnimationName;
		protected string hitAnimationName;
		protected string attackAnimationName;
		protected string dieAnimationName;
		protected string bornAnimationName;
		/// <summary>
		/// Render queue of the first material, captured in initializeAnimationState and written
		/// back when the birth state ends.
		/// </summary>
		private int originalRenderQueue;
		/// <summary>
		/// Seconds left until the roaming state raises stateNotifier.kji(2); it is refilled with a
		/// random value from 0 to 5 each time it runs out.
		/// </summary>
		protected float baseYearning;
		/// <summary>
		/// Strength and length of the screen shake started by doYearingAttack, set to 0.4 and 15 by
		/// the constructor.
		/// </summary>
		protected float yearningAttackShakeScreenStrongness;
		protected float yearningAttackShakeScreenLastTime;
		/// <summary>
		/// Returned truncated to an int by getFinalAttackPower, so 200f gives 200.
		/// </summary>
		protected float finalAttackPower;

		public NPC_50(GameObject prefab, int id, int unknown, bool isStatic, int npcSecondType, List<int> dropPoolID1, 
		             List<int> dropPoolID2, List<int> dropRateFirst, List<int> dropRateSecond, List<int> unknown2, bool isOnNPCDieExist, bool unknown3, 
		             int bornMode) {
			// The level id is read once and used for every per-level lookup below.
			int level=MonoBasicLevel.levelManager.getCurrentLevelID();
			prefab_NPC_50=805307904;
			runAnimationName="NPC_50Run";
			hitAnimationName="NPC_50Hit";
			attackAnimationName="NPC_50Attack";
			// One roll picks the death clip: below 0.1 gives Die_3 (10%), below 0.55 gives Die_2
			// (45%), anything else gives Die_1 (45%); a roll of 0.3 gives Die_2.
			float temp=UnityEngine.Random.value;
			if (temp<0.1f)
				dieAnimationName="NPC_50Die_3";
			else if (temp<0.55)
				dieAnimationName="NPC_50Die_2";
			else
				dieAnimationName="NPC_50Die_1";
			bornAnimationName="NPC_50Born";
			HPLimit=60;
			NPCName=NPC_50_Data.getNPC_50Name(level); 
			weight=100;
			baseMoveSpeed=100f;
			runSpeed=132f;
			showHPBarHeight=120f;
			bodyScale=1f; 
			AISize=866f;
			dieTime=NPC_50_Data.getNPC_50DieTime(level); 
			// Copied into refreshCounter when a charge lands.
			attackCooldown=10000f;
			MoveSpeed=55f;
			minYearningFlyRange=45f;
			maxYearningFlyRange=65f;
			knockBackForce=0.8f;
			attackMoveSpeed=800f;
			attackPower=NPC_50_Data.getNPC_50AttackPower(level);
			yearningAttackShakeScreenStrongness=0.4f;
			yearningAttackShakeScreenLastTime=15f;
			finalAttackPower=200f;
			attackCount=NPC_50_Data.getNPC_50AttackCount(level);
			// Runs after every field above is set, because initializeAnimationState calls
			// initAnimation, which looks clips up by these names and speeds.
			initializeState(prefab, prefab_NPC_50, id, unknown,npcSecondType,  dropPoolID1, dropPoolID2, dropRateFirst, dropRateSecond,  unknown2, isOnNPCDieExist, unknown3, bornMode);
			initializeAnimationState(isStatic);
		}

		/// <summary>
		/// Leaves every field at its default; the caller must set clip names and stats itself
		/// before using initNPC.
		/// </summary>
		protected NPC_50()
		{
		}
			
		/// <summary>
		/// Runs only initializeState with the given prefab id; unlike the public constructor it
		/// does not call initializeAnimationState.
		/// </summary>
		protected void initNPC(GameObject prefab, int prefabId, int id, int unknown, int npcSecondType,
			List<int> dropPoolID1, List<int> dropPoolID2, List<int> dropRateFirst, List<int> dropRateSecond,
			List<int> unknown2, bool isOnNPCDieExist, bool unknown3, int bornMode)
		{
			initializeState(prefab, prefabId, id, unknown,npcSecondType,  dropPoolID1, dropPoolID2, dropRateFirst, dropRateSecond,  unknown2, isOnNPCDieExist, unknown3, bornMode);
		}
			
		public override void initAnimation()
		{
			animation.wrapMode = WrapMode.Loop;
			// Run clip speed is runSpeed / baseMoveSpeed: 132 / 100 plays at 1.32, or about 1.015
			// when haveFairy() is true.
			animation[runAnimationName].speed = runSpeed / baseMoveSpeed * (haveFairy () ? 0.7692308f : 1f);
			// The flinch sits on layer 3 as an additive, play-once clip, so it overlays the run
			// clip instead of replacing it.
			animation[hitAnimationName].layer = 3;
			animation[hitAnimationName].blendMode = AnimationBlendMode.Additive;
			animation[hitAnimationName].weight = 1f;
			animation[hitAnimationName].wrapMode = WrapMode.Once;
			animation[hitAnimationName].speed = 1f;
			animation[dieAnimationName].speed = 1.2f;
			// ClampForever holds the last frame of the death and birth clips after they end.
			animation[dieAnimationName].wrapMode = WrapMode.ClampForever;
			animation[bornAnimationName].wrapMode=WrapMode.ClampForever;	
		}
		
		protected override void initializeAnimationState(bool isStatic)
		{
			stayCounter =0f;
			faceOppositeCounter=0f;
			initAnimation();	
			refreshCounter=0f;
			yearningRefreshed=false;
			originalRenderQueue=((Renderer)getRenderer()).materials[0].renderQueue;
			currentMoveSpeedVX=0f;
			currentMoveSpeedVY=0f;
			// A static enemy skips birth and starts roaming; otherwise the birth timer starts from
			// _animSecond[0].
			if (!isStatic)
			{
				animationState=0;
				animationCounter= _animSecond[0];
				willBeBeatenForSureAudio();
			}
			else
			{
				animationState=1;
			}
			
			baseYearning=UnityEngine.Random.value*5f;
		}
		
		protected override void animationPlayByState()		{
			switch (animationState)
			{
				case 0:	//出生
				{
					animation.CrossFade(bornAnimationName);
					break;
				}
				case 1:	//休息
				{			
					animation.CrossFade(runAnimationName);
					// The countdown stops once below zero, and the check further down refills it
					// in the same frame.
					if (baseYearning>=0)
					{
						baseYearning -= Time.deltaTime;
					}				
					// Plays the flinch over the run clip and notifies with 3 while beAttacked is
					// set.
					if (beAttacked)
					{
						animation.Play(hitAnimationName);
						stateNotifier.kji(3);
					}
					// With baseYearning at 0.3 and a 0.5 second frame, it reaches -0.2 here, is
					// refilled with a new 0 to 5 value and kji(2) is raised.
					if (baseYearning<0)
					{
						baseYearning=UnityEngine.Random.value*5f;
						stateNotifier.kji(2);
					}
					break;
				}
				case 2:	
				{
					animation.CrossFade(attackAnimationName,0.1f);
					break;
				}
				case 3:
				{
					// Waits until the current clip ends before starting the death clip, so the
					// flinch is not cut off.
					if (!isAnimationPlaying())
					{
						// When dieAnimationIsPrimary is set, Die_2 replaces whichever clip the
						// constructor rolled.
						if (dieAnimationIsPrimary)
						{
							dieAnimationName="NPC_50Die_2";
						}
						
						animation.Play(dieAnimationName);
						stateNotifier.kji(4);
					}
					break;
				}
				default:
					throw new MoleExceptions.InvalidStateException();
			}
		}
		
		protected override void updateIncludeState()		{
			switch (animationState)
			{
				case 0:	//出生
				{
					// The counter is still exactly its starting value only on the first birth
					// frame, so setDisplayState(1) runs once.
					if (animationCounter == _animSecond[0])
					{
						setDisplayState(1, false);
					}
					
					animationCounter -= Time.deltaTime;
					// When the birth timer runs out, the render queue captured at setup is
					// restored before roaming starts.
					if (animationCounter <= 0)
					{
						((Renderer)getRenderer()).materials[0].renderQueue = originalRenderQueue;
						animationState=1;
					}
					break;
				}
				case 1:	//休息
				{
					checkShouldWander();
					moveToTarget();
					
					// A charge can start only when no left, bottom or right block is reported and
					// the base class allows it.
					if (!leftBlock()&&!bottomBlock())
					{
						if (!rightBlock())
						{
							if (yearningAttackAvailable())
							{
								animationState=2;
								animationCounter=_animSecond[2];
							}
						}
					}
					break;
				}
				case 2:	
				{
					// Called every frame while charging; nothing here leaves state 2.
					chargeAttack();
					break;
				}
				case 3:
				{
					clearMoveSpeed();
	
					animationCounter -= Time.deltaTime;
					// The death blink starts once 0.72 seconds or less remain, and is not
					// restarted while it is still flashing.
					if (animationCounter <= 0.72f)
					{
						if (!dieFadeOut.IsFlashing()) 
						{				
							dieFadeOut.StartFlash(6);				
						}
					}
					break;
				}
				default:
					throw new MoleExceptions.InvalidStateException();
			}
		}
		
		protected override void chargeAttack()
		{
			// Without a target the charge does nothing this frame.
			if (!hasTarget())
			{
				return;
			}
			Vector3 targetPos=currentTarget.getPosition();
			// Once a charge has landed, later frames skip the dash until yearningRefreshed is
			// cleared by a hit or by doYearingAttack.
			if (!yearningRefreshed)
			{
				Vector2 direction=new Vector2(targetPos.x-_npctransform.position.x, targetPos.z-_npctransform.position.z);
				// The step is attackMoveSpeed times frame time along the ground direction to the
				// target: 800 per second at 60 frames per second moves about 13.3 units per frame.
				float moveX=direction.normalized.x*attackMoveSpeed*Time.deltaTime;
				float moveZ=direction.normalized.y*attackMoveSpeed*Time.deltaTime;
				// Height is derived from the new depth times
				// LevelConstants.CHESSBOARD_BLOCK_HEIGHT, keeping the same rule as other ground
				// positions.
				_npctransform.position=new Vector3(_npctransform.position.x+moveX, (_npctransform.position.z+moveZ)*LevelConstants.CHESSBOARD_BLOCK_HEIGHT, _npctransform.position.z+moveZ);
				// Without an available player, only NPC layers are tested for contact.
				int[] layers=!playerAvailable() ? EntityData.npcLayers : EntityData.allLayers;
				List<ICollision> collisions=CollisionManager.getCollisions(this, layers, 5);
				// On contact: mark the charge as landed, set the cooldown, build a heavy melee
				// attack of power 1, apply it and reset the yearning timer.
				if (collisions.Count > 0)
				{
					yearningRefreshed=true;
					refreshCounter=attackCooldown;
					InteractiveManager.getInteractives(this, !playerAvailable() ? EntityData.npcInteractLayers : EntityData.allLayers, new int[]{1});
					AttackData attackData=new AttackData(null, 1f, _npctransform.localScale.x < 0f, false, 0f, 0f,
						AttackData.AttackFeature.NORMAL, AttackData.AttackType.PHYSICAL, AttackData.AttackSource.NPC,
						AttackData.AttackRange.SINGLE, AttackData.AttackMode.MELEE, AttackData.AttackLevel.HEAVY);
					applyAttack(this, attackData);
					resetYearning();
				}
			}
		}
		
		protected void moveToTarget()
		{
			// While beingSmashedControl() is true, no move target is sent.
			if (beingSmashedControl())
			{
				return;
			}
			// Starts as the enemy's own position, so with no target and no player it aims at where
			// it stands.
			Vector3 targetPosition1= _npctransform.position;
			
			if (hasTarget())
			{
				targetPosition1=currentTarget.getPosition();
			}
			else if (playerAvailable())
			{
				targetPosition1=MonoBasicLevel.levelManager.getCurrentPlayer().getPosition();
			}
			
			// A reported block overrides the chosen point with a fixed offset; bottom is checked
			// first, then left, then right.
			if (bottomBlock())
			{
				targetPosition1 =_npctransform.position + bottomVec3;
			}
			else if (leftBlock())
			{
				targetPosition1 =_npctransform.position + leftVec3;
			}
			else if (rightBlock())
			{
				targetPosition1 =_npctransform.position + rightVec3;
			}
			
			CollisionManager.kjs(this, targetPosition1);
		}
		
		protected override void dealWithDamage(bool isCurPlayer,float count,AttackData.AttackFeature feature,AttackData.AttackType type,AttackData.AttackLevel level,AttackData.AttackRange range,AttackData.AttackMode mode,IEntity customAtkC)
		{
			// When npcStatus.arek() is true, the hit is ignored.
			if(npcStatus.arek())
				return;
			// Only hits carrying a custom attacker go through normal damage and reset the flinch
			// speed to 1.
			if (customAtkC!=null)
			{
				base.dealWithDamage(isCurPlayer,count,feature,type,level,range,mode,customAtkC);
				animation[hitAnimationName].speed =1;
			}
			else
			{
				doYearingAttack(isCurPlayer);
			}
		}		

		public override void setAttackedState(int dam,float p)
		{
			if (npcStatus.arek())
				return;
			
			// Damage is scaled by the combined modifiers and truncated: 10 with a product of 1.25
			// gives 12.
			dam = (int)(dam * (damageRate * additionalDamage * NPCData.GetMixingData(MonoBasicLevel.levelManager.getCurrentLevelID(),getExtraTags(null))));
			
			// Any state except dying is forced back to roaming, ending a charge in progress.
			if (animationState != 3)
			{
				animationState=1;
				
				if (yearningRefreshed)
				{
					yearningRefreshed=false;
					resetYearning();
				}
				// Knockback adds dam along angle p: 12 at p = 0 adds 12 to VX and nothing to VY.
				currentMoveSpeedVX += dam * Mathf.Cos(p);
				currentMoveSpeedVY += dam * Mathf.Sin(p);
				// The flinch plays at 0.3 speed after a hit here; dealWithDamage sets it back to
				// 1.
				animation[hitAnimationName].speed =0.3f;
			}
		}
		
		protected override bool yearningAttackAvailable()
		{		
			var temp = base.yearningAttackAvailable();
			
			return temp;
		}

		public override void resetYearning()
		{
			base.resetYearning();
		}
		
		/// <summary>
		/// Kill sequence: HP to 0, dying state with its timer, cancel a landed charge, drop its buffs,
		/// drop items, hide, then play the effect and shake the screen.
		/// </summary>
		public void doYearingAttack(bool isCurPlayer)
		{
			npcStatus.SetCur(0f);
			beAttacked=false;
			animationState=3;
			// Uses _animSecond[3] as the timer that the dying state counts down.
			animationCounter=_animSecond[3];
			if (yearningRefreshed)
			{
				yearningRefreshed=false;
				resetYearning();
			}
			buffManager.Clear();
			setDisplayState(0, false);
			dropItems(isCurPlayer);
			hide();
			// The effect and shake are started after hide(), at the position the enemy had.
			MonoBasicLevel.levelManager.getEffectManager().playEffect(_npctransform.position, false, 1, 1f);
			setDisplayState(3, false);
			MonoBasicLevel.levelManager.getScreenControl().Shake(yearningAttackShakeScreenStrongness, yearningAttackShakeScreenLastTime);
		}
		
		public override int getFinalAttackPower()
		{
			return (int)finalAttackPower;
		}
		
		public override float getFinalKnockBackforce()
		{
			return knockBackForce;
		}

		public override AttackData getAttackData(ICollision target)
		{
			IEntity owner=getEntity();
			float power=attackPower;
			bool facingLeft=isFacingLeft();
			// Builds a light melee physical attack from attackPower and facing, and returns it
			// after DataLogicV2.applyModifiers.
			AttackData result=DataLogicV2.applyModifiers(new AttackData(owner, power, facingLeft, true, 0f, 0f,
				AttackData.AttackFeature.NORMAL, AttackData.AttackType.PHYSICAL, AttackData.AttackSource.NPC,
				AttackData.AttackRange.SINGLE, AttackData.AttackMode.MELEE, AttackData.AttackLevel.LIGHT));
			return result;
		}
	}
}
