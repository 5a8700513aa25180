/*
 * Holds one achievement's ids, progress and status, and builds its display text. Progress is
 * stored unclamped; the readers cap it at the total, and GetProgressText fills the "#1" and "#2"
 * placeholders of the score text before wrapping the result in a color tag.
 */
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    public class AchievementItem
    {
		private const int DEFAULT_SCORE_TEXT_ID = 10289;
		private int achievementId;
		private int progress;
		private int totalProgress;
		/// <summary>
		/// Compared elsewhere as 0, 1 or 2; the constructor takes its first value from
		/// previousFinishStatus.
		/// </summary>
		private int status;
		private int finishStatus;
		private int descriptionId;
		private int titleId;
		private int scoreId;
		private int initProgress;
		private int order;

		public AchievementItem(int achievementId, int progress, int totalProgress, int previousFinishStatus, int finishStatus, int descriptionId, int titleId, int scoreId, int initProgress, int order)
		{
			this.achievementId = achievementId;
			this.progress = progress;
			this.totalProgress = totalProgress;
			this.status = previousFinishStatus;
			this.finishStatus = finishStatus;
			this.descriptionId = descriptionId;
			this.titleId = titleId;
			this.scoreId = scoreId;
			this.initProgress = initProgress;
			this.order = order;
		}
		public float GetProgressRatio()
		{
			// Returns 0 when the total is 0, which avoids dividing by zero, and caps the ratio at
			// 1. Example: progress 3 of 12 gives 0.25, and progress 15 of 10 gives 1.
			return (this.totalProgress == 0) ? 0f : ((float)Mathf.Min(this.progress, this.totalProgress) * 1f / (float)this.totalProgress);
		}
		public int GetAchievementId()
		{
			return this.achievementId;
		}
		public int GetFinishStatus()
		{
			return this.finishStatus;
		}
		public int GetDescriptionId()
		{
			return this.descriptionId;
		}
        public string GetTitle()
        {
            string text = LocalizationGeneralLogicData.wvb(this.titleId);
            if (this.titleId == 19993)
                text = text.Replace("#1", this.progress.ToString());
            return text;
        }

        public string GetScoreText()
        {
            // Only this one score id shows its own text; every other id falls back to text 10289.
            if (this.scoreId == 19994)
                return LocalizationGeneralLogicData.wvb(this.scoreId);
            return LocalizationGeneralLogicData.wvb(10289);
        }
		public string GetProgressText()
		{
			string input = LocalizationGeneralLogicData.wvb(this.scoreId);
			Regex regex = new Regex("#1");
			if (regex.IsMatch(input))
			{
				// Regex.Replace swaps every "#1". Example: "#1/#2" with progress 13 of 10 becomes
				// "10/10" after both replacements.
				input = regex.Replace(input, this.GetClampedProgress() + string.Empty);
			}
			Regex regex2 = new Regex("#2");
			if (regex2.IsMatch(input))
			{
				input = regex2.Replace(input, this.GetTotalProgress() + string.Empty);
			}
			return "<color=#" + CommonMenuUIData.jkq(CommonMenuUIData.jjp) + ">" + input + "</color>";
		}
		public int GetInitProgress()
		{
			return this.initProgress;
		}
		public void SetProgress(int pProgress)
		{
			// Not clamped here; GetClampedProgress and GetProgressRatio cap the value when it is
			// read.
			this.progress = pProgress;
		}
		public int GetClampedProgress()
		{
			return Mathf.Min(this.progress, this.totalProgress);
		}
		public int GetTotalProgress()
		{
			return this.totalProgress;
		}
		public void SetStatus(int pModifyStatus)
		{
			this.status = pModifyStatus;
		}
		public int GetStatus()
		{
			return this.status;
		}
		public int GetOrder()
		{
			return this.order;
		}
	}
}
