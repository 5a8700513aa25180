/*
 * Runs a digging enemy through birth (0), moving above ground (1), an underground state
 * (ANIMATION_STATE_FRONT_FLEE, 4) and dying (3); it has no charge state. Underground it waits out
 * a 4 to 6 second digCounter, then surfaces and heads to a random point chosen by
 * moveToTargetPosition, usually on the side away from the player, and goes back under once within
 * minDigDistance of it. A targetPosition.z of -10000 marks that a new point must be picked. Damage
 * through dealWithDamage is summed in hitCount, and reaching 0.2 of the HP limit calls startFlee.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class NPC_60 : BaseNPC
	{
		/// <summary>Set by a hit and cleared once the flinch has played.</summary>
		protected new bool beAttacked;
		/// <summary>
		/// Underground state; static enemies start here instead of roaming.
		/// </summary>
		protected const int ANIMATION_STATE_FRONT_FLEE=4;
		protected const float yearningcd=5f;
		protected const float FLEE_TIME = 3f;
		protected int prefab_NPC_60;
		protected string runAnimationName;
		protected string hitAnimationName;
		protected string dieAnimationName;
		protected string bornAnimationName;
		protected string runAnimationName2;
		protected string hitAnimationName2;
		protected string attackAnimationName2;
		protected string dieAnimationName2;
		protected float baseYearning;
		/// <summary>
		/// Bounds of the random sideways distance to the next dig point, 100 to 500.
		/// </summary>
		protected float minDigRange;
		protected float maxDigRange;
		/// <summary>
		/// Within 20 units of the dig point, the enemy goes back underground.
		/// </summary>
		protected float minDigDistance;
		/// <summary>
		/// Next point to move to; a z of -10000 means none is chosen yet.
		/// </summary>
		protected Vector3 targetPosition;
		/// <summary>
		/// Counts down while underground; each hit resets it to protectedHitCd, and it starts at
		/// 999 so the dig-in clip plays first.
		/// </summary>
		protected float hitCdCounter;
		protected float protectedHitCd;
		/// <summary>
		/// Once true, each new point is moved past a map edge, away from the player.
		/// </summary>
		protected bool nocontrolled;
		/// <summary>
		/// Time left underground before surfacing, rolled from 4 to 6 seconds.
		/// </summary>
		protected float digCounter;
		protected float hitCount;
		/// <summary>
		/// Fraction of the HP limit that hitCount must reach to call startFlee: with a limit of 60,
		/// 12 damage.
		/// </summary>
		protected float hitCountRate;
		
		public NPC_60(GameObject prefab, int id, int unknown, bool isStatic, int npcSecondType, List<int> dropPoolID1, 
		              List<int> dropPoolID2, List<int> dropRateFirst, List<int> dropRateSecond, List<int> unknown2, bool isOnNPCDieExist, bool unknown3, 
		              int bornMode)
		{
			int level=MonoBasicLevel.levelManager.getCurrentLevelID();
			prefab_NPC_60=805308160;
			runAnimationName="NPC_60Run";
			hitAnimationName="NPC_60Hit";
			dieAnimationName="NPC_60Die";
			bornAnimationName="NPC_60Born";
			runAnimationName2="NPC_60Dig1";
			hitAnimationName2="NPC_60Run2Dig1";
			attackAnimationName2="NPC_60Dig2";
			dieAnimationName2="NPC_60Run2Dig2";
			HPLimit=60;
			NPCName=NPC_60_Data.getNPC_60Name(level); 
			weight=100;
			baseMoveSpeed=200f;
			runSpeed=450f;
			showHPBarHeight=120f;
			bodyScale=1f; 
			AISize=866f;
			dieTime=NPC_60_Data.getNPC_60DieTime(level); 
			minDigRange=100f;
			maxDigRange=500f;
			minDigDistance=20f;
			hitCountRate=0.2f;
			protectedHitCd=3f;
			attackCount=1f;
			initializeState(prefab, prefab_NPC_60, id, unknown,npcSecondType,  dropPoolID1, dropPoolID2, dropRateFirst, dropRateSecond,  unknown2, isOnNPCDieExist, unknown3, bornMode);
			hitCount=0f;
			hitCdCounter=999f;
			nocontrolled=false;
			digCounter=UnityEngine.Random.Range(4f,6f);
			// Must be set before initializeAnimationState, which reads _animSecond[0] as the 0.6
			// second birth time; _animSecond[3] gives the 3 second death timer.
			_animSecond=new float[]{0.6f,6f,0f,3f,2f};
			initializeAnimationState(isStatic);
		}
		
		public override void initAnimation()
		{
			animation.wrapMode = WrapMode.Loop;
			// 450 / 200 gives a run speed of 2.25, or about 1.731 when haveFairy() is true.
			animation[runAnimationName].speed = (runSpeed / baseMoveSpeed) * (haveFairy () ? 0.7692308f : 1f);
			animation[hitAnimationName2].speed = 1.4f;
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
			currentMoveSpeedVX=0f;
			currentMoveSpeedVY=0f;
			if (!isStatic)
			{
				animationState=0;
				animationCounter= _animSecond[0];
				willBeBeatenForSureAudio();
			}
			else
			{
				animationState=ANIMATION_STATE_FRONT_FLEE;
			}		
			
			baseYearning=UnityEngine.Random.value*5f;
			targetPosition=new Vector3(0f,0f,-10000f);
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
					// All four dig clips are stopped first so none keeps playing under the run
					// clip.
					if (animation.IsPlaying(hitAnimationName2))
					{
						animation.Stop(hitAnimationName2);
					}
					if (animation.IsPlaying(runAnimationName2))
					{
						animation.Stop(runAnimationName2);
					}
					if (animation.IsPlaying(dieAnimationName2))
					{
						animation.Stop(dieAnimationName2);
					}
					if (animation.IsPlaying(attackAnimationName2))
					{
						animation.Stop(attackAnimationName2);
					}
					animation.CrossFade(runAnimationName);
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
				case ANIMATION_STATE_FRONT_FLEE:	
				{
					if (baseYearning>=0)
					{
						baseYearning -= Time.deltaTime;
					}				
					if (baseYearning<0)
					{
						baseYearning=UnityEngine.Random.value*5f;
						stateNotifier.kji(2);
					}
					// Far from a recent hit (hitCdCounter above twice the Dig2 clip length), it
					// plays Run2Dig1 and then queues Dig1 once other clips finish; otherwise it
					// loops Dig2.
					if (hitCdCounter>animation[attackAnimationName2].length*2f)
					{
						if (!animation.IsPlaying(runAnimationName2))
						{
							animation.CrossFade(hitAnimationName2);
							animation.CrossFadeQueued(runAnimationName2, 0.3f, QueueMode.CompleteOthers);
						}
					}
					else  
					{
						animation.CrossFade(attackAnimationName2,0f);
						// Counts completed loops of the Dig2 clip, so facing flips on every loop:
						// even counts face one way, odd counts the other.
						int ppp=(int)(animation[attackAnimationName2].time / animation[attackAnimationName2].length);
						if (ppp%2==0)
						{
							TransformExtension.flipx(_npctransform, -_npctransform.localScale.z);
						}
						else
						{
							TransformExtension.flipx(_npctransform, _npctransform.localScale.z);
						}
					}
					break;
				}
				case 3:
				{
					if (!isAnimationPlaying())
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
					if (animationCounter == _animSecond[0])
					{
						setDisplayState(1, false);
					}
					animationCounter -= Time.deltaTime;
					if (animationCounter <= 0)
					{										
						// Birth always ends underground, whether or not the enemy was static.
						animationState=ANIMATION_STATE_FRONT_FLEE;
					}
					break;
				}
				case 1:	//休息
				{
					checkShouldWander();
					moveToTargetPosition();
					break;
				}
				case ANIMATION_STATE_FRONT_FLEE:
				{
					digCounter -= Time.deltaTime;
					// A hit or the end of digCounter brings it up to move.
					if (beAttacked || digCounter < 0f)
					{
						animationState=1;
					}
					
					hitCdCounter -= Time.deltaTime;
					// When hitCdCounter runs below zero underground, the enemy surfaces with
					// nocontrolled set.
					if (hitCdCounter < 0f)
					{
						nocontrolled=true;
						animationState=1;
					}
					break;
				}
				case 3:
				{
					clearMoveSpeed();
					animationCounter -= Time.deltaTime;
					// With _animSecond[3] at 3 seconds, the blink starts about 2.28 seconds after
					// death.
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
		
		protected void moveToTargetPosition()
		{
			if (beingSmashedControl())
			{
				return;
			}
			Vector3 player;
			// Flees from the current target if there is one, otherwise from the level's current
			// player.
			if (hasTarget())
			{
				player=currentTarget.getPosition();
			}
			else
			{
				player =MonoBasicLevel.levelManager.getCurrentPlayer().getPosition();
			}
			
			int temp=0;		
			// Keeps rolling points until one lies outside every other NPC's radius.
			while (targetPosition.z==-10000f)
			{
				float RightY;
				float LeftY;
				float randomRange =UnityEngine.Random.Range(minDigRange, maxDigRange);
				// The distance is negated when the player is to the right, so the point falls on
				// the far side: at x 1000 with the player at 1200, a roll of 300 gives 700.
				if (player.x > _npctransform.position.x)
				{
					randomRange =-randomRange;
				}
				float _flyDropY=UnityEngine.Random.Range(MonoBasicLevel.levelManager.getMapMinDistance(), MonoBasicLevel.levelManager.getMapMaxDistance());
				targetPosition =new Vector3(_npctransform.position.x+randomRange,_flyDropY*LevelConstants.CHESSBOARD_BLOCK_HEIGHT,_flyDropY);
				// A point beyond the map bounds is mirrored to the other side: 700 with the map
				// starting at 800 becomes 1300.
				if (targetPosition.x < MonoBasicLevel.levelManager.getMapBeginPosX() || targetPosition.x > MonoBasicLevel.levelManager.getMapEndPosX())
				{
					targetPosition.x =_npctransform.position.x-randomRange;
				}
				List<ICollision> npcCollisionList = MonoBasicLevel.levelManager.getOtherNPCs();
				for (temp = 0; temp < npcCollisionList.Count; temp++)
				{
					Vector3 npcPos = npcCollisionList[temp].getPosition();
					int npcRadius = npcCollisionList[temp].getRadius();
					RightY = npcPos.x - targetPosition.x;
					LeftY = npcPos.z - targetPosition.z;
					float	R=Mathf.Sqrt(RightY*RightY + LeftY*LeftY);
					// Landing inside another NPC's radius resets the sentinel so the loop rolls
					// again.
					if (R < npcRadius)
					{
						targetPosition.z=-10000f;
					}
				}
			}
			if (nocontrolled)
			{
				// Sends it 960 units past the map edge on the side away from the player.
				if (player.x > _npctransform.position.x)
				{
					//随机移动到左右两边危险地带
					targetPosition.x = MonoBasicLevel.levelManager.getMapBeginPosX()-960;
				}
				else
				{
					targetPosition.x = MonoBasicLevel.levelManager.getMapEndPosX()+960;
				}
			}
			
			Vector3 temp1=_npctransform.position;
			
			// Distance is measured on the ground plane (x and z); on arrival it picks nothing new
			// yet, goes underground and rolls a fresh digCounter.
			if (Vector2.Distance(new Vector2 (temp1.x,_npctransform.position.z), new Vector2(targetPosition.x, targetPosition.z))<minDigDistance)
			{
				targetPosition.z=-10000f;
				animationState=ANIMATION_STATE_FRONT_FLEE;
				digCounter=UnityEngine.Random.Range(4f,6f);
				return;
			}
			
			// A reported block overrides the point with a fixed offset; bottom is checked first,
			// then left, then right.
			if (bottomBlock())
			{
				targetPosition =_npctransform.position + bottomVec3;
			}
			else if (leftBlock())
			{
				targetPosition =_npctransform.position + leftVec3;
			}
			else if (rightBlock())
			{
				targetPosition =_npctransform.position + rightVec3;
			}

			CollisionManager.kjs(this, targetPosition);
		}
				
		protected override void dealWithDamage(bool isCurPlayer,float count,AttackData.AttackFeature feature,AttackData.AttackType type,AttackData.AttackLevel level,AttackData.AttackRange range,AttackData.AttackMode mode,IEntity customAtkC)
		{
			if (npcStatus.arek())
				return;
			base.dealWithDamage(isCurPlayer,count,feature,type,level,range,mode,customAtkC);
			animation[hitAnimationName].speed =1;
			// Only when the base damage leaves npcStatus.arek() false are hits counted and the hit
			// cooldown reset.
			if (!npcStatus.arek())
			{
				hitCount +=count;
				if (hitCount >= npcStatus.GetLimit() * hitCountRate)
				{
					// hitCount restarts from zero after each flee, so a flee needs a fresh 0.2 of
					// the limit.
					startFlee();
					hitCount = 0f;
				}
				hitCdCounter=protectedHitCd;
			}
		}		

		public override void setAttackedState(int dam,float p)
		{
			if (npcStatus.arek())
				return;
			
			// Damage is scaled by the combined modifiers and truncated to an int.
			dam = (int)(dam * (damageRate * additionalDamage * NPCData.GetMixingData(MonoBasicLevel.levelManager.getCurrentLevelID(),getExtraTags(null))));
			
			if (animationState != 3)
			{
				// Any state except dying is forced to moving, which also surfaces an underground
				// enemy.
				animationState=1;
				
				// Knockback adds dam along angle p: 8 at p = 0 adds 8 to VX.
				currentMoveSpeedVX += dam * Mathf.Cos(p);
				currentMoveSpeedVY += dam * Mathf.Sin(p);
				animation[hitAnimationName].speed =0.3f;
			}
		}
		
		public void randomEdgeBlock(BasicPlayer _player,float deltaTime)
		{

		}
	}
}
