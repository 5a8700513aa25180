using System;

namespace QuavaVan
{
    /// <summary>
    /// One task of the player's task list: its id, name text, icon and status (0 new, 3 done and
    /// taken).
    /// </summary>
    public class TaskItem
    {
        private int _id;
        private int _nameId;
        private int _iconId;
        private int _status;

        public TaskItem(int id, int nameId, int iconId, int status)
        {
            this._id = id;
            this._nameId = nameId;
            this._iconId = iconId;
            this._status = status;
        }

        public int GetId()
        {
            return this._id;
        }

        public int GetNameId()
        {
            return this._nameId;
        }

        public int GetIconId()
        {
            return this._iconId;
        }

        public int GetStatus()
        {
            return this._status;
        }

        public void SetStatus(int status)
        {
            this._status = status;
        }
    }
}
