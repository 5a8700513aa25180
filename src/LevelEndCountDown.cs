namespace QuavaVan
{
	/// <summary>
	/// Waits the given seconds of level time, then sets the level's result. Ticked by the design
	/// while the operator is alive.
	/// </summary>
	public class LevelEndCountDown
	{
		private BaseLevelDesignExt _levelDesign;

		private float _secondsLeft;

		private bool _isSuccess;

		private bool _isRunning;

		public LevelEndCountDown(BaseLevelDesignExt levelDesign, float delay, bool isSuccess)
		{
			this._levelDesign = levelDesign;
			this._secondsLeft = delay;
			this._isSuccess = isSuccess;
		}

		public void Start()
		{
			this._isRunning = true;
		}

		public void Tick(float deltaTime)
		{
			if (!this._isRunning)
			{
				return;
			}
			this._secondsLeft -= deltaTime;
			if (this._secondsLeft <= 0f)
			{
				// The result is set once; later ticks do nothing.
				this._isRunning = false;
				this._levelDesign.SetLevelResult(this._isSuccess);
			}
		}
	}
}
