/*
 * Scrolls a text object from right to left across the window in a loop. It first waits a random
 * time of up to five seconds at x = 1000 at a random height, then slides to x = -2100 over ten
 * seconds, and then starts over.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class MonoBarrageText : MonoBehaviour
    {
        private const float RIGHT_BOUND = 1000;
        private const float LEFT_BOUND = -2100;
        private const float MOVE_LEFT_SPEED = 0;
        private const float STAY_MAX_TIME = 5.0f;
        private const float MOVE_LEFT_MAX_TIME = 10.0f;

        private float stayTime;
        private float moveTime;

        public MonoBarrageText()
        {
        }

        public void Awake()
        {
            PrepareToMove();
        }

        public void Update()
        {
            if (stayTime > 0)
            {
                stayTime -= Time.deltaTime;
                if (stayTime <= 0)
                {
                    stayTime = 0;
                    moveTime = MOVE_LEFT_MAX_TIME;
                }
            }

            if (moveTime > 0)
            {
                moveTime -= Time.deltaTime;
                if (moveTime <= 0)
                {
                    PrepareToMove();
                    return;
                }
                // x falls linearly with the time left: at moveTime 10 it is 1000, at 5 it is -550.
                transform.positionX2(LEFT_BOUND + moveTime / MOVE_LEFT_MAX_TIME * (RIGHT_BOUND - LEFT_BOUND));
            }
        }

        public void PrepareToMove()
        {
            stayTime = UnityEngine.Random.Range(0f, STAY_MAX_TIME);
            moveTime = 0;
            // select random point
            float y = -200;
            // Starting y at -200 forces at least one draw; draws strictly between -300 and -190
            // are drawn again.
            while(y < -190 && y > -300)
            {
                y = UnityEngine.Random.Range(-0.5f * GlobalVars.WINDOW_HEIGHT, 0.15f * GlobalVars.WINDOW_HEIGHT);
            }
            this.transform.position = new Vector3(RIGHT_BOUND, y, this.transform.position.z);
        }
    }
}
