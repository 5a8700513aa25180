// Stand-in for the channels' sign-in and pay SDKs (the phone-side libraries each channel ships): not rebuilt; it answers as for a player who has not signed in through that channel.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace ChannelSDK
{
    public class ChannelSdk
    {
        // Answers go back to the game the way the phone side does it: by object name and method name,
        // one frame later, through ChannelSdkPump.
        static readonly Queue<string[]> answers = new Queue<string[]>();

        public ChannelSdk(string channel)
        {
            this.channel = channel;
        }

        public string channel { get; private set; }

        /// <summary>Starts the SDK; it is ready at once and answers "1".</summary>
        public void Init(string callbackObject, string callbackMethod)
        {
            Answer(callbackObject, callbackMethod, "1");
        }

        /// <summary>No player has signed in through the channel: the answer is "0".</summary>
        public void Login(string callbackObject, string callbackMethod)
        {
            Answer(callbackObject, callbackMethod, "0");
        }

        /// <summary>Empty while no player is signed in.</summary>
        public string GetUid()
        {
            return string.Empty;
        }

        /// <summary>Nobody signed in can pay: the answer is "0", unpaid.</summary>
        public void Pay(string callbackObject, string callbackMethod)
        {
            Answer(callbackObject, callbackMethod, "0");
        }

        internal static void Answer(string callbackObject, string callbackMethod, string message)
        {
            if (string.IsNullOrEmpty(callbackObject) || string.IsNullOrEmpty(callbackMethod)) return;
            answers.Enqueue(new string[] { callbackObject, callbackMethod, message });
            if (GameObject.Find("ChannelSdkPump") == null)
            {
                GameObject pump = new GameObject("ChannelSdkPump");
                Object.DontDestroyOnLoad(pump);
                pump.AddComponent<ChannelSdkPump>();
            }
        }

        /// <summary>Hands the waiting answers to the named objects' methods; answers made meanwhile wait a frame.</summary>
        internal static void Deliver()
        {
            int count = answers.Count;
            for (int i = 0; i < count; i++)
            {
                string[] answer = answers.Dequeue();
                GameObject target = GameObject.Find(answer[0]);
                if (target == null) continue;
                foreach (MonoBehaviour behaviour in target.GetComponentsInChildren(typeof(MonoBehaviour), true))
                {
                    if (behaviour.gameObject != target) continue;
                    MethodInfo method = behaviour.GetType().GetMethod(answer[1], new System.Type[] { typeof(string) });
                    if (method != null) method.Invoke(behaviour, new object[] { answer[2] });
                }
            }
        }
    }

    public class ChannelSdkPump : MonoBehaviour
    {
        public void Update()
        {
            ChannelSdk.Deliver();
        }
    }
}
