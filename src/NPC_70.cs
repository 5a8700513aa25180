/*
 * Runs a slow enemy through birth (0), roaming toward its target (1), a charge (2) and dying (3),
 * with updateIncludeState moving it and changing state and animationPlayByState choosing clips. It
 * has no chargeAttack of its own, so state 2 calls the inherited one each frame. setAttackedState
 * scales incoming damage by an extra 0.3 before turning it into knockback, so hits push it less.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace QuavaVan
{
	public class NPC_70 : BaseNPC
	{ 
		/// <summary>Set by a hit and cleared once the flinch has played.</summary>
		protected new bool beAttacked;
		protected const float yearningcd=5f;
		protected int prefab_NPC_70;
		protected string runAnimationName;
		protected string hitAnimationName;
		protected string attackAnimationName;
		protected string dieAnimationName;
		protected string bornAnimationName;
		/// <summary>
		/// Render queue of the first material, saved at setup and restored when birth ends.
		/// </summary>
		private int originalRenderQueue;
		/// <summary>
		/// Seconds until the roaming state raises stateNotifier.kji(2), refilled from 0 to 5.
		/// </summary>
		protected float baseYearning;

		public NPC_70(GameObject prefab, int id, int unknown, bool isStatic, int npcSecondType, List<int> dropPoolID1, 
		              List<int> dropPoolID2, List<int> dropRateFirst, List<int> dropRateSecond, List<int> unknown2, bool isOnNPCDieExist, bool unknown3, 
		              int bornMode)
		{
			int level=MonoBasicLevel.levelManager.getCurrentLevelID();
			prefab_NPC_70=805308416;
			runAnimationName="NPC_70Run";
			hitAnimationName="NPC_70Hit";
			attackAnimationName="NPC_70Attack";
			dieAnimationName="NPC_70Die";
			bornAnimationName="NPC_70Born";
			HPLimit=60;
			NPCName=NPC_70_Data.getNPC_70Name(level); 
			weight=100;
			baseMoveSpeed=33f;
			runSpeed=33f;
			showHPBarHeight=120f;
			bodyScale=1f; 
			AISize=866f;
			dieTime=NPC_70_Data.getNPC_70DieTime(level); 
			// Short cooldown passed to the inherited charge logic.
			attackCooldown=0.11f;
			MoveSpeed=100f;
			minYearningFlyRange=50f;
			maxYearningFlyRange=110f;
			knockBackForce=0.8f;
			attackMoveSpeed=800f;
			attackPower=NPC_70_Data.getNPC_70AttackPower(level);
			attackCount=NPC_70_Data.getNPC_70AttackCount(level);
			// Stats and clip names must be set before this point, because initializeAnimationState
			// calls initAnimation, which reads them.
			initializeState(prefab, prefab_NPC_70, id, unknown,npcSecondType,  dropPoolID1, dropPoolID2, dropRateFirst, dropRateSecond,  unknown2, isOnNPCDieExist, unknown3, bornMode);
			initializeAnimationState(isStatic);
		}
		
		public override void initAnimation()
		{
			animation.wrapMode = WrapMode.Loop;
			// Run and base speed are both 33, so the run clip plays at 1, or about 0.769 when
			// haveFairy() is true.
			animation[runAnimationName].speed = runSpeed / baseMoveSpeed * (haveFairy () ? 0.7692308f : 1f);
			// The flinch is an additive, play-once clip on layer 3 that overlays the run clip.
			animation[hitAnimationName].layer = 3;
			animation[hitAnimationName].blendMode = AnimationBlendMode.Additive;
			animation[hitAnimationName].weight = 1f;
			animation[hitAnimationName].wrapMode = WrapMode.Once;
			animation[hitAnimationName].speed = 1f;
			animation[dieAnimationName].speed = 1.2f;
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
		
		protected override void animationPlayByState()
		{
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
					// The countdown stops below zero and is refilled in the same frame by the
					// check below.
					if (baseYearning>=0)
					{
						baseYearning -= Time.deltaTime;
					}				
					if (beAttacked)
					{
						animation.Play(hitAnimationName);
						stateNotifier.kji(3);
					}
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
					// The death clip starts only after the current clip has finished.
					if(!isAnimationPlaying())
					{			
						animation.Play(dieAnimationName);
						stateNotifier.kji(4);
					}					
					break;
				}
				default:
					throw new MoleExceptions.InvalidStateException();
			}
		}
		
		protected override void updateIncludeState()
		{
			switch (animationState)
			{
				case 0:	//出生
				{
					// True only on the first birth frame, since the counter is lowered right
					// after.
					if (animationCounter == _animSecond[0])
					{
						setDisplayState(1, false);
					}
					
					animationCounter -= Time.deltaTime;
					// The saved render queue is restored before roaming starts.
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
					if (!leftBlock()&&!bottomBlock()&&!rightBlock())
					{
						if (yearningAttackAvailable())
						{
							animationState=2;
							animationCounter=_animSecond[2];
						}
					}
					break;
				}
				case 2:	
				{
					// The inherited chargeAttack runs every frame; nothing here leaves state 2.
					chargeAttack();
					break;
				}
				case 3:
				{
					clearMoveSpeed();
	
					animationCounter -= Time.deltaTime;
					// The blink starts once the death timer has 0.72 seconds or less and is not
					// restarted while still flashing.
					if (animationCounter <= 0.72f)
					{
						if(!dieFadeOut.IsFlashing())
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
		
		protected void moveToTarget()
		{
			if (beingSmashedControl())
			{
				return;
			}
			// Defaults to its own position, so with no target and no player it aims where it
			// stands.
			Vector3 targetPosition1= _npctransform.position;
			
			if (hasTarget())
			{
				targetPosition1=currentTarget.getPosition();
			}
			else if (playerAvailable())
			{
				targetPosition1=MonoBasicLevel.levelManager.getCurrentPlayer().getPosition();
			}
			
			// A reported block overrides the chosen point; bottom is checked first, then left,
			// then right.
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
			if (npcStatus.arek())
				return;
			base.dealWithDamage(isCurPlayer,count,feature,type,level,range,mode,customAtkC);
			// After normal damage the flinch speed is reset to 1.
			animation[hitAnimationName].speed =1;
		}		

		public override void setAttackedState(int dam,float p)
		{
			if (npcStatus.arek())
				return;
			
			// The extra 0.3 factor and truncation cut knockback hard: 10 becomes 3, and 3 becomes
			// 0.
			dam = (int)(dam * (damageRate * additionalDamage * 0.3f *NPCData.GetMixingData(MonoBasicLevel.levelManager.getCurrentLevelID(),getExtraTags(null))));
			
			if (animationState != 3)
			{
				// Any state except dying returns to roaming, and a landed charge is cleared and
				// its yearning reset.
				animationState=1;
				
				if (yearningRefreshed)
				{
					yearningRefreshed=false;
					resetYearning();
				}
				currentMoveSpeedVX += dam * Mathf.Cos(p);
				currentMoveSpeedVY += dam * Mathf.Sin(p);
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
	}
}
