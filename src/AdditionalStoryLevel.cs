/*
 * Plain value struct holding a level id, a top point value and an evaluation byte, each exposed
 * through a get/set property with no validation.
 */
namespace QuavaVan
{
	public struct AdditionalStoryLevel
	{
		private short levelId;

		private int topPoint;

		private byte evaluation;

		public short LevelId
		{
			get
			{
				return this.levelId;
			}
			set
			{
				this.levelId = value;
			}
		}

		public int TopPoint
		{
			get
			{
				return this.topPoint;
			}
			set
			{
				this.topPoint = value;
			}
		}

		public byte Evaluation
		{
			get
			{
				return this.evaluation;
			}
			set
			{
				this.evaluation = value;
			}
		}
	}
}
