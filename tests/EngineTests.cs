using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The engine stand-in's frame rules that every job rests on: coroutine waits, end-of-frame destroys,
    // level loads and Instantiate's copies.
    [Collection("StandIn")]
    public class EngineTests
    {
        public class Probe : MonoBehaviour
        {
            public int count;
            public GameObject child;
            public List<string> log = new List<string>();
            int hidden = 7;

            void Start() { log.Add("Start"); }

            void OnDestroy() { log.Add("OnDestroy"); }

            void Tick() { count++; }

            void OnDisable() { log.Add("OnDisable"); }

            public IEnumerator Waits()
            {
                log.Add("begin");
                yield return StartCoroutine(Inner());
                log.Add("after inner " + Time.time.ToString("F1"));
                yield return new WaitForSeconds(0.5f);
                log.Add("after wait " + Time.time.ToString("F1"));
            }

            IEnumerator Inner()
            {
                yield return null;
                log.Add("inner " + Time.time.ToString("F1"));
                throw new System.InvalidOperationException("in a coroutine");
            }

            public int Hidden { get { return hidden; } set { hidden = value; } }
        }

        public EngineTests() { StandIn.Reset(); }

        [Fact]
        public void CoroutinesWaitAndInvokeRuns()
        {
            Probe p = new GameObject("p").AddComponent<Probe>();
            p.StartCoroutine(p.Waits());
            p.Invoke("Tick", 0.25f);
            for (int i = 0; i < 10; i++) StandIn.Frame(0.1f);
            // The inner coroutine's exception is logged and ends it; the outer goes on the same frame.
            Assert.Equal(new[] { "begin", "Start", "inner 0.1", "after inner 0.1", "after wait 0.6" }, p.log);
            Assert.Equal(1, p.count);
            // A coroutine stops with its object's deactivation.
            p.StartCoroutine(p.Waits());
            p.gameObject.SetActive(false);
            StandIn.Frame(0.1f);
            Assert.Equal("OnDisable", p.log[p.log.Count - 1]);
        }

        [Fact]
        public void DestroyAtEndOfFrameAndLoadLevelKeepsDontDestroyOnLoad()
        {
            GameObject kept = new GameObject("kept");
            Object.DontDestroyOnLoad(kept);
            Probe p = new GameObject("gone").AddComponent<Probe>();
            new GameObject("child").transform.parent = p.transform;
            Object.Destroy(p.gameObject);
            Assert.True(p.gameObject != null);
            StandIn.Frame(0.1f);
            Assert.True(p.gameObject == null);
            Assert.False(p);
            Assert.Contains("OnDestroy", p.log);
            Assert.Null(GameObject.Find("child"));
            new GameObject("scene");
            Application.LoadLevel("Next");
            StandIn.Frame(0.1f);
            Assert.Null(GameObject.Find("scene"));
            Assert.NotNull(GameObject.Find("kept"));
            Assert.Equal("Next", Application.loadedLevelName);
        }

        [Fact]
        public void InstantiateCopiesSerializedFieldsAndPointsIntoTheCopy()
        {
            GameObject root = new GameObject("root");
            Probe p = root.AddComponent<Probe>();
            p.child = new GameObject("c");
            p.child.transform.parent = root.transform;
            p.count = 5;
            p.Hidden = 9;
            root.transform.position = new Vector3(1f, 2f, 3f);
            GameObject copy = (GameObject)Object.Instantiate(root, new Vector3(4f, 0f, 0f), Quaternion.identity);
            Probe q = copy.GetComponent<Probe>();
            Assert.Equal("root(Clone)", copy.name);
            Assert.Equal(5, q.count);
            Assert.Equal(7, q.Hidden);
            Assert.Same(copy.transform.Find("c").gameObject, q.child);
            Assert.Equal(4f, q.child.transform.position.x);
        }
    }
}
