/*
 * Cross-fades through a list of objects in turn, by setting the alpha of every renderer under each
 * one. Objects are added first; Initialize (which needs at least two) or Reset then sets the
 * starting alphas. On each Update, the current object stays for holdTime. Over the rest of
 * cycleTime it fades out during the first half while the next one fades in during the second half,
 * and then the index moves on with wraparound.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LoopFlasher
    {
        private float holdTime;
        private float cycleTime;
        private List<UnityEngine.GameObject> objects;
        private int currentIndex;
        private float timer;

        public LoopFlasher(float holdTime, float cycleTime)
        {
            this.holdTime = holdTime;
            this.cycleTime = cycleTime;
            this.objects = new List<UnityEngine.GameObject>();
            this.currentIndex = 0;
            this.timer = 0f;
        }

        public void Add(UnityEngine.GameObject obj)
        {
            if (obj == null)
            {
                // Null objects are refused here so that SetAlpha never meets one later.
                throw new MoleExceptions.InvalidStateException("adding null to loopFlasher");
            }
            this.objects.Add(obj);
        }

        public void Initialize()
        {
            if (this.objects.Count < 2)
            {
                throw new MoleExceptions.InvalidStateException("need at least two game objects to cross fade");
            }
            // Only the objects after the first are set to 0; the first keeps its material's alpha.
            // Reset, by contrast, forces it to 1.
            for (int i = 1; i < this.objects.Count; i++)
            {
                this.SetAlpha(this.objects[i], 0f);
            }
        }

        private void SetAlpha(UnityEngine.GameObject obj, float alpha)
        {
            foreach (UnityEngine.Component component in obj.GetComponentsInChildren(typeof(UnityEngine.Renderer)))
            {
                UnityEngine.Renderer current = component as UnityEngine.Renderer;
                // Only alpha changes; each renderer's red, green and blue are kept.
                current.material.color = new UnityEngine.Color(current.material.color.r, current.material.color.g, current.material.color.b, alpha);
            }
        }

        public void Update()
        {
            this.timer += UnityEngine.Time.deltaTime;
            if (this.timer > this.cycleTime)
            {
                // On this frame no alpha is written; the fade of the next cycle starts after the
                // next holdTime.
                this.currentIndex = (this.currentIndex + 1) % this.objects.Count;
                this.timer = 0f;
            }
            else if (this.timer > this.holdTime)
            {
                // With holdTime 1 and cycleTime 3, timer 1.5 gives num 0.25, so the current object
                // is at alpha 0.5 and the next at 0. Timer 2.5 gives num 0.75, so the current is
                // at 0 and the next at 0.5.
                float num = (this.timer - this.holdTime) / (this.cycleTime - this.holdTime);
                float num2 = Mathf.Lerp(1f, 0f, Mathf.Clamp01(2f * num));
                float num3 = Mathf.Lerp(0f, 1f, Mathf.Clamp01(2f * (num - 0.5f)));
                this.SetAlpha(this.objects[this.currentIndex], num2);
                this.SetAlpha(this.objects[(this.currentIndex + 1) % this.objects.Count], num3);
            }
        }

        public void Reset()
        {
            foreach (UnityEngine.GameObject obj2 in this.objects)
            {
                this.SetAlpha(obj2, 0f);
            }
            // An empty list is left all-zero; otherwise only the first object is shown, at alpha
            // 1.
            if (this.objects.Count != 0)
            {
                this.SetAlpha(this.objects[0], 1f);
            }
            this.currentIndex = 0;
            this.timer = 0f;
        }
    }
}
