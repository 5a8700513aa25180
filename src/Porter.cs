/*
 * Moves game objects to target points with a cubic ease-out. It keeps one entry per object across
 * six parallel lists that share an index. AddPort records the object's current position as the
 * start. Update advances every entry by RealTime.deltaTime and finishes those whose time is up;
 * finishing either places the object on its target or destroys it, depending on the action.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class Porter
    {
        /// <summary>
        /// Action codes: 0 ends with the object on its target and 1 destroys it; any other value
        /// leaves the object where the last update put it.
        /// </summary>
        public const int PORT_MOVE_TO_TARGET = 0;
        public const int PORT_DISAPPEAR = 1;

        private List<GameObject> _entityList;
        private List<float> _timeList;
        private List<float> _maxTimeList;
        private List<Vector3> _fromPosList;
        private List<Vector3> _toPosList;
        private List<int> _actionList;

        public Porter()
        {
            _entityList = new List<GameObject>();
            _timeList = new List<float>();
            _maxTimeList = new List<float>();
            _fromPosList = new List<Vector3>();
            _toPosList = new List<Vector3>();
            _actionList = new List<int>();
        }

        /// <summary>
        /// The start position is read now, so any later move of the object is overwritten once
        /// Update runs.
        /// </summary>
        public void AddPort(GameObject entity, float duration, Vector3 toPos, int action)
        {
            _entityList.Add(entity);
            _timeList.Add(0);
            _maxTimeList.Add(duration);
            _fromPosList.Add(entity.transform.position);
            _toPosList.Add(toPos);
            _actionList.Add(action);
        }

        public void Update()
        {
            List<int> removalItems = new List<int>();
            for (int i = 0; i < _entityList.Count; i++)
            {
                _timeList[i] += RealTime.deltaTime;
                Vector3 fromPos = _fromPosList[i];
                Vector3 dPos = _toPosList[i] - _fromPosList[i];
                // Ease-out cubic: with X = t/d - 1 the fraction covered is X³ + 1, so at half the
                // duration X is -0.5 and 87.5% of the way is done. A duration of zero or less ends
                // the entry on its first Update.
                float X = _timeList[i] / _maxTimeList[i] - 1;
                Vector3 currentPos = (X * X * X + 1) * dPos + fromPos;
                Vector3 toDirection = _toPosList[i] - _fromPosList[i];
                Vector3 currentToDirection = currentPos - _toPosList[i];
                if (_timeList[i] >= _maxTimeList[i] || Vector3.Angle(toDirection, currentToDirection) < 0)
                {
                    removalItems.Add(i);
                }
                else
                {
                    _entityList[i].transform.position = currentPos;
                }
            }

            // Removal runs from the highest index down so that earlier removals do not shift
            // indices still waiting; each finishing action runs before that entry's slots go.
            for (int i = removalItems.Count - 1; i >= 0; i--)
            {
                __HandlePortEntity(removalItems[i]);
                _entityList.RemoveAt(removalItems[i]);
                _timeList.RemoveAt(removalItems[i]);
                _maxTimeList.RemoveAt(removalItems[i]);
                _fromPosList.RemoveAt(removalItems[i]);
                _toPosList.RemoveAt(removalItems[i]);
                _actionList.RemoveAt(removalItems[i]);
            }
        }

        /// <summary>
        /// Finishes every entry at once and removes them from the lists.
        /// </summary>
        public void __HandleAllPortEntitys()
        {
            for (int i = 0; i < _entityList.Count; i++)
            {
                __HandlePortEntity(i);
            }
            _entityList.Clear();
            _timeList.Clear();
            _maxTimeList.Clear();
            _fromPosList.Clear();
            _toPosList.Clear();
            _actionList.Clear();
        }

        /// <summary>
        /// Applies the entry's finishing action without removing the entry from the lists.
        /// </summary>
        public void __HandlePortEntity(int index)
        {
            if (_actionList[index] == PORT_DISAPPEAR)
                GameObject.Destroy(_entityList[index]);
            else if (_actionList[index] == PORT_MOVE_TO_TARGET)
                _entityList[index].transform.position = _toPosList[index];
        }

        /// <summary>
        /// True while any entry is still waiting to finish.
        /// </summary>
        public bool HasPortEntityWorking()
        {
            return _entityList.Count > 0;
        }

        // The screens call these under other names.
        public bool arvx() { return HasPortEntityWorking(); }
        public bool IsMoving() { return HasPortEntityWorking(); }
        public bool IsPorterIsMoving() { return HasPortEntityWorking(); }
        public void Move(GameObject entity, float duration, Vector3 toPos, int action) { AddPort(entity, duration, toPos, action); }
        public void UpdateAndApply(GameObject entity, float duration, Vector3 toPos, int action) { AddPort(entity, duration, toPos, action); }
        public void UpdateAndApply() { Update(); }
        public void Recalculate() { Update(); }
        public void Destroy() { __HandleAllPortEntitys(); }
    }
}
