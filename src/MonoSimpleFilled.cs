/*
 * Draws a clockwise radial wipe from a front texture to a back texture on a writable texture copy.
 * The first ProgressUpdate call only builds that copy from the front pixels. Later calls repaint
 * at most every 0.2 s, and only when progress changed enough. Start must run first to fetch both
 * textures and the sprite rectangle.
 */
using UnityEngine;

namespace QuavaVan
{
	[RequireComponent(typeof(SpriteRenderer))]
	public class MonoSimpleFilled : MonoBehaviour
	{
		void Start ()
		{
			_curRender = GetComponent<SpriteRenderer>();
			_froTexture = GetComponent<MonoSpriteContainer>().sprites[0].texture;
			_backTexture = GetComponent<MonoSpriteContainer>().sprites[1].texture;
			_curRect = _curRender.sprite.textureRect;
		}
		
		public void ProgressUpdate(float progress)
		{
			if (_texCreated == null)
			{
				_curRender.sprite = Sprite.Create(new Texture2D(_froTexture.width, _froTexture.height), _curRect, new Vector2(0.5f, 0.5f), 1f);
				_texCreated = _curRender.sprite.texture;
				_texCreated.SetPixels(_froTexture.GetPixels());
				_texCreated.Apply();
			}
			else
			{
				if (_remainTime > 0)
				{
					_remainTime -= Time.deltaTime;
					return;
				}
				float delta = Mathf.Abs(_lastProgress - progress);
				// A call is skipped when progress is below 1 and moved less than 0.02. It is also
				// skipped when the product of old and new progress reaches 1, as when both are 1,
				// so a full wipe is not redrawn.
				if ((progress < 1 && delta < 0.02f) || _lastProgress * progress >= 1f)
				{
					return;
				}

				_lastProgress = progress;
				_remainTime = 0.2f;
				_texCreated.SetPixels(_froTexture.GetPixels());

				// Integer division truncates before Ceil, so a width of 65 gives a centre x of 32.
				Vector2 centerPoint = new Vector2(Mathf.Ceil(_texCreated.width / 2), Mathf.Ceil(_texCreated.height / 2));
				int xMin = 0, xMax = _texCreated.width;
				int yMin = 0, yMax = _texCreated.height;
				for (int yy = yMin; yy < yMax; yy++)
				{
					for (int xx = xMin; xx < xMax; xx++)
					{
						// Atan2(dx, dy) measures from straight up toward +x. So 0° is the top, and
						// progress 0.25 copies back pixels into the upper-right quarter.
						float relativeAngle = Mathf.Atan2(xx - centerPoint.x, yy - centerPoint.y) * Mathf.Rad2Deg;
						if (relativeAngle < 0)
						{
							relativeAngle += 360;
						}
						if (relativeAngle <= progress * 360)
						{
							_texCreated.SetPixel(xx, yy, _backTexture.GetPixel(xx, yy));
						}
					}
				}

				_texCreated.Apply();
			}
		}

        /**     PRIVATE    **/

		private SpriteRenderer _curRender;
		private Texture2D _froTexture, _backTexture;
		private Rect _curRect;
		private Texture2D _texCreated;
		private float _curProgress;
		private System.Action _callBack;
		private float _lastProgress;
		private float _remainTime;
	}
}
