using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// The player's tasks and the progress a level reports towards them, counted per action id
    /// (the action ids of TaskGeneralLogicData).
    /// </summary>
    public class TaskGeneralLogic
    {
        private static readonly List<TaskItem> tasks = new List<TaskItem>();
        private static readonly Dictionary<int, SafeInt> progress = new Dictionary<int, SafeInt>();
        private static int newTaskCount;

        /// <summary>
        /// Reports an action: a positive value is a reached amount and keeps the highest one,
        /// otherwise the action is counted once more. The level id and parameter only name where
        /// and with what it happened.
        /// </summary>
        public static void aamt(int taskType, int actionId, int levelId, int value, string param)
        {
            SafeInt current;
            if (!progress.TryGetValue(actionId, out current))
            {
                current = new SafeInt(0);
                progress[actionId] = current;
            }
            current.value = value > 0 ? System.Math.Max(current.value, value) : current.value + 1;
        }

        public static void aamt(int taskType, int actionId)
        {
            aamt(taskType, actionId, 0, 0, string.Empty);
        }

        public static Dictionary<int, SafeInt> aqtl()
        {
            return progress;
        }

        /// <summary>True when some task of the table counts this action.</summary>
        public static bool aqtm(int actionId)
        {
            return TaskGeneralLogicData.actionID != null && System.Array.IndexOf(TaskGeneralLogicData.actionID, actionId) > 0;
        }

        /// <summary>The tasks that count this action, while the level has reported progress on it.</summary>
        public static List<TaskItem> HasTaskToComplete(int actionId)
        {
            List<TaskItem> result = new List<TaskItem>();
            if (aqtm(actionId) && progress.ContainsKey(actionId))
            {
                result.AddRange(tasks);
            }
            return result;
        }

        /// <summary>After a won level: counts the task actions that have progress, for the menu's mark.</summary>
        public static void CheckAllDone()
        {
            newTaskCount = 0;
            foreach (int actionId in progress.Keys)
            {
                if (aqtm(actionId))
                {
                    newTaskCount++;
                }
            }
        }

        public static int GetNewTaskCount()
        {
            return newTaskCount;
        }

        public static List<TaskItem> GetTaskList()
        {
            return tasks;
        }

        /// <summary>
        /// The task list as the server's task sync gives it. A task already held keeps its item, which the
        /// open task box's frames hold, and takes the synced status; one that became done (2) shows its pop.
        /// </summary>
        public static void SetTaskList(List<TaskItem> list)
        {
            List<TaskItem> synced = new List<TaskItem>();
            foreach (TaskItem item in list)
            {
                TaskItem task = tasks.Find(held => held.GetId() == item.GetId());
                if (task == null)
                {
                    task = item;
                }
                else
                {
                    if (task.GetStatus() < 2 && item.GetStatus() == 2)
                    {
                        MonoTaskPop.Add(task);
                    }
                    task.SetStatus(item.GetStatus());
                }
                synced.Add(task);
            }
            tasks.Clear();
            tasks.AddRange(synced);
        }

        /// <summary>A task's award is taken: the task is done and taken (status 3).</summary>
        public static void SetTaskAwarded(int taskId)
        {
            foreach (TaskItem task in tasks)
            {
                if (task.GetId() == taskId)
                {
                    task.SetStatus(3);
                }
            }
        }
    }
}
