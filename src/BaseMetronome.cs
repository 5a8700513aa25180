using System;

namespace QuavaVan
{
	/// <summary>
	/// Calls its callback on a beat that the level design's triggers keep: each beat schedules the
	/// next through the design, so the metronome runs on the design's clock and stops with the
	/// level's updates. Pausing holds a due beat until it is resumed.
	/// </summary>
	public class BaseMetronome
	{
		protected BaseLevelDesignExt _levelDesign;

		protected Action _callback;

		protected int _times;

		private bool _isRunning;

		private bool _isPaused;

		private bool _isBeatHeld;

		// Each schedule captures the generation it was made in, so a stopped or restarted
		// metronome ignores the beats it had already handed to the design.
		private int _generation;

		public BaseMetronome(BaseLevelDesignExt levelDesign, Action callback)
		{
			this._levelDesign = levelDesign;
			this._callback = callback;
		}

		public virtual void Start()
		{
			this._generation++;
			this._times = 0;
			this._isRunning = true;
			this._isPaused = false;
			this._isBeatHeld = false;
			this._levelDesign.RemoveMetronome(this);
			this._levelDesign.AddMetronome(this);
			if (this.HasNextBeat())
			{
				this.ScheduleBeat(this.GetFirstDelay());
			}
			else
			{
				this.Stop();
			}
		}

		public virtual void Stop()
		{
			this._generation++;
			this._isRunning = false;
			this._isBeatHeld = false;
			this._levelDesign.RemoveMetronome(this);
		}

		public void PauseMetronome()
		{
			this._isPaused = true;
		}

		public void ResumeMetronome()
		{
			this._isPaused = false;
			if (this._isRunning && this._isBeatHeld)
			{
				// The held beat is played on the next level update, not inside the caller.
				this._isBeatHeld = false;
				this.ScheduleBeatAfterTime(0f);
			}
		}

		public bool IsRunning()
		{
			return this._isRunning;
		}

		public bool IsPaused()
		{
			return this._isPaused;
		}

		public int GetTimes()
		{
			return this._times;
		}

		protected virtual float GetFirstDelay()
		{
			return 0f;
		}

		protected virtual float GetNextDelay()
		{
			return 0f;
		}

		protected virtual bool HasNextBeat()
		{
			return true;
		}

		/// <summary>
		/// Time metronomes wait on the level time; a distance metronome overrides this.
		/// </summary>
		protected virtual void ScheduleBeat(float delay)
		{
			this.ScheduleBeatAfterTime(delay);
		}

		protected void ScheduleBeatAfterTime(float delay)
		{
			int generation = this._generation;
			this._levelDesign.AddTriggerAfterTime(delay, delegate
			{
				this.OnBeat(generation);
			});
		}

		protected void ScheduleBeatAfterDistance(float distance)
		{
			int generation = this._generation;
			this._levelDesign.AddTriggerAfterDistance(distance, delegate
			{
				this.OnBeat(generation);
			});
		}

		private void OnBeat(int generation)
		{
			if (!this._isRunning || generation != this._generation)
			{
				return;
			}
			if (this._isPaused)
			{
				this._isBeatHeld = true;
				return;
			}
			this._times++;
			if (this._callback != null)
			{
				this._callback();
			}
			// The callback may have stopped or restarted the metronome.
			if (!this._isRunning || generation != this._generation)
			{
				return;
			}
			if (this.HasNextBeat())
			{
				this.ScheduleBeat(this.GetNextDelay());
			}
			else
			{
				this.Stop();
			}
		}
	}
}
