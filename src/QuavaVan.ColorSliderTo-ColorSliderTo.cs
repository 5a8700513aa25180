/*
 * Fades a named color property on one or more materials from the color they had at the start to a
 * target color, advancing only when a caller invokes Update each frame. ResetParameters restarts
 * the fade from the first material's current color. The three-argument form restarts only when the
 * given priority number is no larger than the stored one, so lower numbers win. Finish ends a fade
 * in place without snapping to the target.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class ColorSliderTo
	{
		public static int PRIORITY_USESKILL = 99;

		public static int PRIORITY_KILLED = 98;

		/// <summary>
		/// 999 means no priority is held, so any call with priority 999 or less is accepted; for
		/// example, after 98 is taken, a call with 99 is ignored until RemovePriority.
		/// </summary>
		private int prior = 999;

		private Color srcColor;

		private Color dstColor;

		private float timeStamp;

		private float duration;

		/// <summary>
		/// The list constructor and ResetMats store the caller's list itself, so later changes to
		/// that list change which materials are faded.
		/// </summary>
		private List<Material> materials;

		private string colorTypeStr;

		public ColorSliderTo(Material _mat, string _colorTypeStr, Color _dstColor, float _duration)
		{
			this.srcColor = _mat.GetColor(_colorTypeStr);
			this.dstColor = _dstColor;
			this.materials = new List<Material>
			{
				_mat
			};
			this.colorTypeStr = _colorTypeStr;
			this.duration = _duration;
			this.timeStamp = 0f;
		}

		public ColorSliderTo(List<Material> _mats, string _colorTypeStr, Color _dstColor, float _duration)
		{
			// The start color is read from the first material only, and an empty list throws here.
			this.srcColor = _mats[0].GetColor(_colorTypeStr);
			this.dstColor = _dstColor;
			this.materials = _mats;
			this.colorTypeStr = _colorTypeStr;
			this.duration = _duration;
			this.timeStamp = 0f;
		}

		public void Update()
		{
			// Time advances before the lerp, so the first call already moves the color, and
			// Color.Lerp clamps its factor, so the step that passes duration lands on dstColor.
			// Example: duration 0.5 with frames of 0.2 gives factors 0.4, 0.8, then 1.2 clamped to
			// 1, after which the check fails.
			if (this.timeStamp <= this.duration)
			{
				this.timeStamp += Time.deltaTime;
				foreach (Material current in this.materials)
				{
					current.SetColor(this.colorTypeStr, Color.Lerp(this.srcColor, this.dstColor, this.timeStamp / this.duration));
				}
			}
		}

		public void RemovePriority()
		{
			this.prior = 999;
		}

		public void ResetParameters(Color _dstColor, float _duration)
		{
			// Starting from the live material color lets a retarget in the middle of a fade
			// continue from the color the materials have reached.
			this.srcColor = this.materials[0].GetColor(this.colorTypeStr);
			this.dstColor = _dstColor;
			this.duration = _duration;
			this.timeStamp = 0f;
		}

		public void ResetParameters(Color _dstColor, float _duration, int _prior)
		{
			if (_prior <= this.prior)
			{
				this.prior = _prior;
				this.ResetParameters(_dstColor, _duration);
			}
		}

		public void ResetMats(List<Material> _mats)
		{
			this.materials = _mats;
		}

		public bool IsInColorSlider()
		{
			return this.timeStamp <= this.duration;
		}

		public void Finish()
		{
			// A timeStamp of 1 against a duration of 0 makes IsInColorSlider false and stops
			// Update, leaving the materials at their current color.
			this.timeStamp = 1f;
			this.duration = 0f;
		}

		public Color GetSrcColor()
		{
			// Returns the first material's current color, not the stored start color.
			return this.materials[0].GetColor(this.colorTypeStr);
		}

		public Color GetDstColor()
		{
			return this.dstColor;
		}

		public void SetColor(Color _color)
		{
			foreach (Material current in this.materials)
			{
				current.SetColor(this.colorTypeStr, _color);
			}
		}

		public float GetDuration()
		{
			return this.duration;
		}

		public float GetTimeStamp()
		{
			return this.timeStamp;
		}

		/// <summary>
		/// Time only moves on in Update, so a paused slider is one whose Update is not called.
		/// </summary>
		public void _pause()
		{
		}

		// The members above under the names the carnival models, enemies and tests call.
		public void _update() { Update(); }
		public void lo() { Update(); }
		public void _init2(Color _dstColor, float _duration) { ResetParameters(_dstColor, _duration); }
		public void lo(Color _dstColor, float _duration) { ResetParameters(_dstColor, _duration); }
		public void To(Color _dstColor, float _duration) { ResetParameters(_dstColor, _duration); }
		public void InitColorSliderTo(Color _dstColor, float _duration) { ResetParameters(_dstColor, _duration); }
		public void InitColorSliderTo(List<Material> _mats) { ResetMats(_mats); }
		public void InitColorSliderTo(Color _color) { SetColor(_color); }
		public bool isPlaying() { return IsInColorSlider(); }
		public Color getColor() { return GetSrcColor(); }
		public Color getTargetColor() { return GetDstColor(); }
		public Color GetTargetColor() { return GetDstColor(); }
		public float getDuration() { return GetDuration(); }
		public float getElapsed() { return GetTimeStamp(); }
	}
}
