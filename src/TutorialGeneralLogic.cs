using System;
using UnityEngine;

namespace QuavaVan
{
	public class TutorialGeneralLogic
	{
		static int progress;
		static public bool needTutor;
		
		public static void InitStatics ()
		{
			TutorialGeneralLogicData.InitStatics ();
			// 201314 is the marker for "not yet in the tutorial"; LevelUpPlayer only rewrites
			// progress while it still holds this value.
			progress = 201314;
			needTutor = true;
		}
		
		//getter
		public static int GetCurTutorProgress(){
			return progress;
		}
		
		public static void SetTutorProgress (int value){
			// Progress values 7 to 9 are kept only while the story phase is 2; otherwise progress
			// jumps straight to 10.
			if(value >= 7 && value <= 9){
				if(StoryGeneralLogic.GetStoryPhase() != 2){
					value = 10;
				}
			}
			
			progress = value;
		}
		
		public static void LevelUpPlayer (int newLv)
		{
			//not out tutorial yet
			if(progress == 201314){
				//pull the back specilly
				if(newLv == 6 && MapGeneralLogicV2.HaveHeChengYu(1,0)){
					// Reaching level 6 while MapGeneralLogicV2.HaveHeChengYu(1,0) holds puts
					// progress at 19 instead of the level number.
					progress = 19;
				} else {
					//not eqlal the back, just add
					progress = newLv;
				}
			}
			
			//check level over the tutor
			if(!BeyongTutor()){
				// Level 3 or higher forces progress one past the finish mark, so BeyongTutor
				// becomes true and the server is told.
				if(PlayerGeneralLogicV2.GetLevel() >= 3){
					progress = TutorialGeneralLogicData.INT_TUTOR_FINISH+1;    
					TutorProgressChange(progress);    
				}
			}
		}
		
		// A new player (not yet led into the tutorial) is asked for an invite code.
		public static bool IsLeadByOfficalTutor ()
		{
			return progress == 0;
		}
		
		public static void GoIntoTutorial ()
		{
			// Only progress 0 enters the tutorial, so repeated calls send one packet at most.
			if (progress == 0 ){
				progress = 1;
				TutorProgressChange(progress);
			}
		}
		
		public static bool TutorFinished ()
		{
			return progress == TutorialGeneralLogicData.INT_TUTOR_FINISH;
		}
		
		// The names the tutorial manager, gestures, map and level end use for the members above.
		public static bool isManuallyShowTutorial;
		public static int GetTutorialStep () { return GetCurTutorProgress(); }
		public static void SetTutorialStep (int step) { SetTutorProgress(step); }
		public static bool IsTutorialFinished () { return TutorFinished(); }
		public static bool IsInTraining () { return needTutor; }

		/// <summary>
		/// A finished tutorial step reaches its achievement (status 0 to 1) with its pop-up, as a
		/// level's progress does in AchievementGeneralLogic.StartAchievements; unknown ids are ignored.
		/// </summary>
		public static void UnlockAchievement (int achievementId)
		{
			AchievementItem item = AchievementGeneralLogic.GetAchievementById(achievementId);
			if (item != null && item.GetStatus() == 0) {
				item.SetStatus(1);
				AchievementGeneralLogic.ShowAchievementPop(item);
			}
		}

		/// <summary>
		/// The in-level quit dialog keeps its confirm button only once the player is past the
		/// tutorial, so a tutorial level can't be left half way.
		/// </summary>
		public static bool isNeedInLevelTutorialA104Setup ()
		{
			return BeyongTutor();
		}

		public static bool BeyongTutor ()
		{
			return progress > TutorialGeneralLogicData.INT_TUTOR_FINISH;
		}
		
		public static void TutorProgressChange (int value)
		{
			SuperDebug.Log(1, "Send Tutorial Progress:" + value);
			TutorialProgressWritePacket sendPack = new TutorialProgressWritePacket(value);
			// The send result is ignored, so local progress stays changed even if the packet is
			// not sent.
			bool success = MonoNetworkManagerV2.GetInstance().SendPack(sendPack);
		}
	}
}
