/*
 * Shows a cooldown overlay whose fill drains from 1 to 0 over a set time. StartCoolDown shows the
 * renderer and resets the fill. Each unpaused frame, Update lowers the fill, hides the renderer
 * when it reaches 0 and passes any changed value to the material's "_FillAmount".
 */
using UnityEngine;

namespace QuavaVan
{
	[RequireComponent(typeof(SpriteRenderer))]
	public class MonoFilledSprite : MonoBehaviour
	{
		void Start ()
		{
			myRender = GetComponent<SpriteRenderer>();
			myRender.enabled = false;
		}
		
		void Update ()
		{
			if (MonoBasicLevel.levelManager.IsGamePaused())
			{
				return;
			}

			if (Input.GetKeyUp(KeyCode.V))
			{
				// Releasing V starts a five-second cooldown using the second sprite of the
				// MonoSpriteContainer on the same object.
				this.StartCoolDown(GetComponent<MonoSpriteContainer>().sprites[1], 5);
			}

			// The fill drops by the share of the duration that passed this frame. With cdTime 5
			// and a 0.02 s frame, it drops by 0.004. Before any StartCoolDown, cdTime is 0, so the
			// float division gives infinity and the clamp below sets the fill to 0.
			fillPercent -= Time.deltaTime / cdTime;

			if (fillPercent < 0f)
			{
				fillPercent = 0f;
				myRender.enabled = false;
			}

			if (fillPercent > 1f)
			{
				fillPercent = 1f;
			}

			// The material is written only on frames where the clamped fill changed.
			if (lastPercent != fillPercent)
			{
				lastPercent = fillPercent;
				this.UpdateFilledSprite(fillPercent);
			}
		}

		public void StartCoolDown(float duration)
		{
			this.StartCoolDown(myRender.sprite, duration);
		}
		
		public void StartCoolDown(Sprite sprite, float duration)
		{
			myRender.enabled = true;
			myRender.sprite = sprite;
			fillPercent = 1f;
			cdTime = duration;
			StopAllCoroutines();
		}
		
		public void StopCoolDown()
		{
			myRender = GetComponent<SpriteRenderer>();
			
			if (myRender != null)
			{
				myRender.enabled = false;
				fillPercent = 0f;
				lastPercent = 0f;
				StopAllCoroutines();
			}
		}

        /**     PRIVATE    **/

		private void UpdateFilledSprite(float filledAmount)
		{
			renderer.material.SetFloat("_FillAmount", filledAmount);
		}

		private SpriteRenderer myRender;
		private float cdTime;
		private float fillPercent = 1f, lastPercent = 1f;
	}
}
