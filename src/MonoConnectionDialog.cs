using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The "connecting" notice the network manager shows while a connection or a request waits
    /// for the server, tagged "ConnectionDialog"; the network manager closes it again.
    /// </summary>
    public class MonoConnectionDialog : MonoDialogBase
    {
        private const float LOADING_TURN_SPEED = 360f;

        public override void Update()
        {
            base.Update();
            // The loading mark turns one round a second while the dialog waits.
            Transform loading = base.transform.Find("Loading");
            if (loading != null)
            {
                loading.Rotate(new Vector3(0f, 0f, -LOADING_TURN_SPEED * Time.deltaTime));
            }
        }
    }
}
