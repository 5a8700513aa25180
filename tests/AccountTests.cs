using System.Collections.Generic;
using System.Threading;
using GooglePlayBilling;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // Accounts, billing and downloads: what the channel and store answers do, and a failed download.
    [Collection("StandIn")]
    public class AccountTests
    {
        // Takes the answers sent by name, as the account callback handler does.
        public class Answers : MonoBehaviour
        {
            /// <summary>
            /// Entries are kept as "method:param" in arrival order, so one assertion checks both
            /// the order and the parameters.
            /// </summary>
            public List<string> received = new List<string>();

            public void InitFinishedCallBack(string param) { received.Add("init:" + param); }

            public void LoginTestFinishedCallBack(string param) { received.Add("login:" + param); }

            public void PayFinishedCallBack(string param) { received.Add("pay:" + param); }
        }

        public AccountTests() { StandIn.Reset(); }

        private static Answers Handler()
        {
            // The object's name must match the handler name passed to init, login, pay and Pay,
            // because the answers are addressed by that name.
            return new GameObject("AccountCallbackHandler").AddComponent<Answers>();
        }

        [Fact]
        public void ChannelAnswersAsAPlayerNotSignedIn()
        {
            Answers answers = Handler();
            TheBaseAccountDelegate channel = new TheYoukuAccountDelegate();
            channel.init(GlobalVars.SDK_INIT_MODE, "AccountCallbackHandler", "InitFinishedCallBack", null);
            channel.login("AccountCallbackHandler", "LoginTestFinishedCallBack", string.Empty, string.Empty, null);
            channel.pay("crystal", "Crystal", 6f, "order", "7", "http://127.0.0.1/youku", "AccountCallbackHandler", "PayFinishedCallBack", null);
            // The answers come a frame later, as from the phone side.
            Assert.Empty(answers.received);
            // Two frames are run before asserting, because no answer is delivered while the calls
            // are made.
            StandIn.Frame(0.1f);
            StandIn.Frame(0.1f);
            Assert.Equal(new[] { "init:1", "login:0", "pay:0" }, answers.received);
            Assert.Equal(string.Empty, channel.getUid());
        }

        [Fact]
        public void GooglePlayPurchaseStaysUnpaidUntilTheTestSetsPaid()
        {
            Answers answers = Handler();
            GoogleBillingV3Delegate billing = new GoogleBillingV3Delegate(new AndroidJavaObject("activity"), GlobalVars.sdkKey);
            billing.Pay("http://127.0.0.1/gameoneV3", "crystal", "7", "AccountCallbackHandler", "PayFinishedCallBack");
            StandIn.Frame(0.1f);
            StandIn.Frame(0.1f);
            // With the paid flag unset, the purchase answers with an empty parameter.
            Assert.Equal(new[] { "pay:" }, answers.received);
            try
            {
                BillingClient.SetPaidForTest(true);
                billing.Pay("http://127.0.0.1/gameoneV3", "crystal", "7", "AccountCallbackHandler", "PayFinishedCallBack");
                StandIn.Frame(0.1f);
                StandIn.Frame(0.1f);
            }
            finally
            {
                // The flag is shared and static, so it is cleared in finally even when a step
                // throws, and later tests see it unpaid.
                BillingClient.SetPaidForTest(false);
            }
            Assert.Equal(2, answers.received.Count);
            // The second answer, sent after the flag was set, carries the purchase as JSON that
            // names the product.
            Assert.Contains("\"productId\":\"crystal\"", answers.received[1]);
        }

        [Fact]
        public void FailedDownloadStaysUnfinishedAndTheNextOneRuns()
        {
            MonoDownloadManager manager = MonoDownloadManager.GetInstance();
            List<DownloadTask> finished = new List<DownloadTask>();
            // finished.Add is the completion callback, so an empty list at the end shows that
            // neither failed task reported completion.
            DownloadTask first = new DownloadTask("bgm/a", new global::FileInfo("a", "0", 1, 1, "a.unity3d", null), null, finished.Add);
            DownloadTask second = new DownloadTask("bgm/b", new global::FileInfo("b", "0", 1, 1, "b.unity3d", "bgm"), null, finished.Add);
            manager.AddDownloadTask(first);
            manager.AddDownloadTask(second);
            Assert.Same(first, manager.GetDownloadTask("bgm/a"));
            // Nothing serves the bundle folder here, so both downloads fail.
            for (int i = 0; i < 300 && manager.GetDownloadTask("bgm/b") != null; i++)
            {
                StandIn.Frame(0.1f);
                Thread.Sleep(10);
            }
            Assert.Null(manager.GetDownloadTask("bgm/a"));
            Assert.Null(manager.GetDownloadTask("bgm/b"));
            Assert.False(first.IsFinished);
            Assert.Null(first.WWW);
            Assert.Empty(finished);
        }
    }
}
