using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// Downloads a list of files through MonoDownloadManager and counts the bytes of the files done
	/// against the total. It is finished once every file has finished.
	/// </summary>
	public class BatchDownloadTask
	{
		private string _name;

		private List<global::FileInfo> _files;

		private int _finishedCount;

		public BatchDownloadTask(string name, List<global::FileInfo> files)
		{
			this._name = name;
			this._files = files;
			for (int i = 0; i < files.Count; i++)
			{
				this.TotalBytesToDownload += files[i].FileSize;
			}
		}

		public long currFileSize { get; private set; }

		public long TotalBytesToDownload { get; private set; }

		public bool IsFinished
		{
			get { return this._finishedCount >= this._files.Count; }
		}

		public void StartDownload()
		{
			for (int i = 0; i < this._files.Count; i++)
			{
				MonoDownloadManager.GetInstance().AddDownloadTask(new DownloadTask(this._name + "/" + this._files[i].FileName, this._files[i], null, new OnDownloadFinish(this.OnFileFinished)));
			}
		}

		private void OnFileFinished(DownloadTask task)
		{
			this._finishedCount++;
			this.currFileSize += task.FileInfo.FileSize;
		}
	}
}
