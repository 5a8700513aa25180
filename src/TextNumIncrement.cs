/*
 * Animates numbers in text labels. Each entry holds a label, lists of start and end numbers, a
 * format string, a colour, an outline flag and a duration, kept in eight parallel lists under one
 * index. Update moves every number linearly toward its end, formats the truncated values through
 * string.Format and passes the text to CommonMenuUIData.SetLabelState. Entries whose numbers have
 * all arrived are snapped to their end values, drawn once more and removed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class TextNumIncrement
    {
        private List<Transform>      _transformList;
        private List<List<int>>      _startNumsList;
        private List<List<int>>      _endNumsList;
        private List<List<float>>    _currentNumsList;
        private List<string>         _formatStringList;
        private List<Color>          _colorList;
        private List<bool>           _outlineList;
        private List<float>          _durationList;

        public TextNumIncrement()
        {
            _transformList   = new List<Transform>();
            _startNumsList   = new List<List<int>>();
            _endNumsList     = new List<List<int>>();
            _currentNumsList = new List<List<float>>();
            _formatStringList= new List<string>();
            _colorList       = new List<Color>();
            _outlineList     = new List<bool>();
            _durationList    = new List<float>();
        }

        /// <summary>
        /// Wraps a single number as one-element lists, so the format string uses only {0}.
        /// </summary>
        public void AddTranscormNum(Transform transform, float duration, int startNum, int endNum, string formatString, Color color, bool outline)
        {
            _transformList.Add(transform);
            _startNumsList.Add(new List<int>(){startNum});
            _endNumsList.Add(new List<int>(){endNum});
            _currentNumsList.Add(new List<float>(){startNum});
            _formatStringList.Add(formatString);
            _colorList.Add(color);
            _outlineList.Add(outline);
            _durationList.Add(duration);

            // After the additions the count is at least one, so the label of entry 0 is drawn at
            // once with its current numbers.
            if (_transformList.Count >= 1)
            {
                __UpdateTransform(0);
            }
        }

        /// <summary>
        /// The start and end lists are stored as given rather than copied, so changing them later
        /// changes this entry; only the current values get a fresh list. Null or mismatched lists
        /// throw before anything is added.
        /// </summary>
        public void AddTranscormNums(Transform transform, float duration, List<int> startNums, List<int> endNums, string formatString, Color color, bool outline)
        {
            if (startNums == null || endNums == null || startNums.Count != endNums.Count)
            {
                throw new MoleExceptions.InvalidStateException("startNums.Count != endNums.Coun");
            }

            _transformList.Add(transform);
            _startNumsList.Add(startNums);
            _endNumsList.Add(endNums);
            _currentNumsList.Add(__ConvertIntListToFloatList(startNums));
            _formatStringList.Add(formatString);
            _colorList.Add(color);
            _outlineList.Add(outline);
            _durationList.Add(duration);

            if (_transformList.Count >= 1)
            {
                __UpdateTransform(0);
            }
        }

        public void Update()
        {
            List<int> removalItems = new List<int>();
            for (int i = 0; i < _transformList.Count; i++)
            {
                List<int> startNums = _startNumsList[i];
                List<int> endNums = _endNumsList[i];
                List<float> currentNums = _currentNumsList[i];

                bool allFinished = true;
                for (int k = 0; k < startNums.Count; k++)
                {
                    // Each step adds the total change times deltaTime divided by the duration. For
                    // example, 0 to 100 over 2 seconds at 0.5-second frames adds 25 per frame.
                    // currentNums is this same list, so the test below sees the new value.
                    _currentNumsList[i][k] += (endNums[k] - startNums[k]) * Time.deltaTime / _durationList[i];
                    // A number counts as unfinished only while it has not reached its end in its
                    // direction of travel. Equal start and end values count as finished at once,
                    // and any overshoot is undone when the entry is snapped.
                    if ((endNums[k] > startNums[k] && currentNums[k] < endNums[k])
                        || (endNums[k] < startNums[k] && currentNums[k] > endNums[k]))
                    {
                        allFinished = false;
                    }
                }

                if (allFinished)
                {
                    _currentNumsList[i] = __ConvertIntListToFloatList(_endNumsList[i]);
                    removalItems.Add(i);
                }

                // Every entry is drawn each frame, and finished ones are drawn with their exact
                // end values before they are removed.
                __UpdateTransform(i);
            }

            // Entries are removed from the highest index down, so indices still waiting stay
            // valid.
            for (int i = removalItems.Count - 1; i >= 0; i--)
            {
                _transformList.RemoveAt(removalItems[i]);
                _startNumsList.RemoveAt(removalItems[i]);
                _endNumsList.RemoveAt(removalItems[i]);
                _currentNumsList.RemoveAt(removalItems[i]);
                _formatStringList.RemoveAt(removalItems[i]);
                _colorList.RemoveAt(removalItems[i]);
                _outlineList.RemoveAt(removalItems[i]);
                _durationList.RemoveAt(removalItems[i]);
            }
        }

        /// <summary>
        /// Jumps every entry to its end values and draws them but leaves the entries in place; the
        /// next Update finds them all finished and removes them.
        /// </summary>
        public void AddToEndNums()
        {
            for (int i = 0; i < _transformList.Count; i++)
            {
                _currentNumsList[i] = __ConvertIntListToFloatList(_endNumsList[i]);
                __UpdateTransform(i);
            }
        }

        private List<float> __ConvertIntListToFloatList(List<int> list)
        {
            List<float> result = new List<float>(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                result.Add(list[i]);
            }
            return result;
        }

        /// <summary>
        /// Values are truncated toward zero for display, so 37.9 shows as 37 and -2.5 as -2; format
        /// placeholders index into this array.
        /// </summary>
        private object[] __ConvertFloatListToObjectArray(List<float> list)
        {
            object[] result = new object[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                result[i] = (int)list[i];
            }
            return result;
        }

        public void __UpdateTransform(int index)
        {
            string currentNums = string.Format(_formatStringList[index], __ConvertFloatListToObjectArray(_currentNumsList[index]));
            CommonMenuUIData.SetLabelState(_transformList[index], currentNums, _colorList[index], _outlineList[index]);
        }

        /// <summary>
        /// True while any entry is still counting.
        /// </summary>
        public bool HasTextIncrementWorking()
        {
            return _transformList.Count > 0;
        }

        // The names the pages use for the members above.
        public void Start(Transform transform, float duration, int startNum, int endNum, string formatString, Color color, bool outline) { AddTranscormNum(transform, duration, startNum, endNum, formatString, color, outline); }
        public void Increment(Transform transform, float duration, int startNum, int endNum, string formatString, Color color, bool outline) { AddTranscormNum(transform, duration, startNum, endNum, formatString, color, outline); }
        public void aofk(Transform transform, float duration, int startNum, int endNum, string formatString, Color color, bool outline) { AddTranscormNum(transform, duration, startNum, endNum, formatString, color, outline); }
        public void CreateNumIncrementAnimatorFromCurrent(Transform transform, float duration, int startNum, int endNum, string formatString, Color color, bool outline) { AddTranscormNum(transform, duration, startNum, endNum, formatString, color, outline); }
        public void Increase(Transform transform, float duration, List<int> startNums, List<int> endNums, string formatString, Color color, bool outline) { AddTranscormNums(transform, duration, startNums, endNums, formatString, color, outline); }
        public void aofk() { Update(); }
        public bool IsIncreasing() { return HasTextIncrementWorking(); }

        /// <summary>
        /// Drops every counter without drawing it again, for a page that goes away while counting.
        /// </summary>
        public void Destroy()
        {
            _transformList.Clear();
            _startNumsList.Clear();
            _endNumsList.Clear();
            _currentNumsList.Clear();
            _formatStringList.Clear();
            _colorList.Clear();
            _outlineList.Clear();
            _durationList.Clear();
        }
    }
}
