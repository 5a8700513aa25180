using System.Collections;
using System.IO;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Downloads one file from the bundle server into the bundle folder (its package's folder when
	/// it has one). MonoDownloadManager runs it; pages poll IsFinished and the WWW's progress.
	/// </summary>
	public class DownloadTask
	{
		private string _path;

		private global::FileInfo _fileInfo;

		private OnDownloadProgress _onProgress;

		private OnDownloadFinish _onFinish;

		private bool _saved;

		public DownloadTask(string path, global::FileInfo fileInfo, OnDownloadProgress onProgress, OnDownloadFinish onFinish)
		{
			this._path = path;
			this._fileInfo = fileInfo;
			this._onProgress = onProgress;
			this._onFinish = onFinish;
		}

		public string Path
		{
			get { return this._path; }
		}

		public global::FileInfo FileInfo
		{
			get { return this._fileInfo; }
		}

		/// <summary>
		/// The running download; null before it starts and after it fails.
		/// </summary>
		public WWW WWW { get; private set; }

		public bool IsFinished { get; private set; }

		/// <summary>
		/// The server's address of the file: the bundle folder on the game server's host (its HTTP
		/// side, as the version files), under the package's folder when it has one.
		/// </summary>
		public string GetURL()
		{
			string package = string.IsNullOrEmpty(this._fileInfo.PackageName) ? string.Empty : this._fileInfo.PackageName + "/";
			return "http://" + ServerGeneralLogic.getServerHost() + "/AssetBundles/" + package + this._fileInfo.FileName;
		}

		public IEnumerator Download()
		{
			System.DateTime startTime = System.DateTime.Now;
			this.WWW = new WWW(this.GetURL());
			yield return this.WWW;
			if (!string.IsNullOrEmpty(this.WWW.error))
			{
				// A failed download leaves the task unfinished, so the page can offer it again.
				SuperDebug.Log(3, "Download failed: " + this._fileInfo.FileName + " " + this.WWW.error);
				this.WWW = null;
				yield break;
			}
			this.Save2BigBundle();
			this.IsFinished = true;
			if (this._onProgress != null)
			{
				int size = this.WWW.bytes.Length;
				float seconds = Mathf.Max((float)(System.DateTime.Now - startTime).TotalSeconds, 0.001f);
				this._onProgress(size, size / seconds, 1f);
			}
			if (this._onFinish != null)
			{
				this._onFinish(this);
			}
		}

		/// <summary>
		/// Writes the downloaded file into its bundle folder, once.
		/// </summary>
		public void Save2BigBundle()
		{
			if (this._saved || this.WWW == null || !this.WWW.isDone || !string.IsNullOrEmpty(this.WWW.error))
			{
				return;
			}
			string path = A.o.agy(this._fileInfo.FileName, this._fileInfo.PackageName);
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			File.WriteAllBytes(path, this.WWW.bytes);
			this._saved = true;
		}

	}
}
