using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Runs the queued downloads one at a time on a kept object, so pages can close and reopen
	/// while a file is downloading and find its task again by path.
	/// </summary>
	public class MonoDownloadManager : MonoBehaviour
	{
		private List<DownloadTask> _tasks = new List<DownloadTask>();

		private bool _running;

		public static MonoDownloadManager GetInstance()
		{
			GameObject gameObject = GameObject.Find("DownloadManager");
			if (gameObject == null)
			{
				gameObject = new GameObject("DownloadManager");
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				return gameObject.AddComponent<MonoDownloadManager>();
			}
			return gameObject.GetComponent<MonoDownloadManager>();
		}

		/// <summary>
		/// The waiting or running task for the path, or null.
		/// </summary>
		public DownloadTask GetDownloadTask(string path)
		{
			return this._tasks.Find(task => task.Path == path);
		}

		public void AddDownloadTask(DownloadTask task)
		{
			this._tasks.Add(task);
		}

		public void Update()
		{
			if (!this._running && this._tasks.Count > 0)
			{
				base.StartCoroutine(this.Run(this._tasks[0]));
			}
		}

		private IEnumerator Run(DownloadTask task)
		{
			this._running = true;
			yield return base.StartCoroutine(task.Download());
			this._tasks.Remove(task);
			this._running = false;
		}
	}
}
