/*
 * Declares storage for queued work: a queue of callback-and-state pairs, a worker thread handle, a
 * running flag and a pending count, plus the pair type itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace GizmoData
{
	internal sealed class ActionWorker
	{
		private sealed class QueuedAction
		{
			public Action<object> Callback;

			public object State;

			public QueuedAction(Action<object> callback, object state)
			{
				this.Callback = callback;
				this.State = state;
			}
		}

		private Queue<ActionWorker.QueuedAction> actionQueue = new Queue<ActionWorker.QueuedAction>();

		private Thread workerThread;

		private bool isRunning;

		private int pendingCount;
	}
}
