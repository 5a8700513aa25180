/*
 * Deals stored integers one at a time in array order, like drawing cards from a deck. PushIdx
 * fills the array and PopIdx reads it, and both move the same position idx. When every entry has
 * been dealt, PopIdx can reshuffle with LDRandom and start again from the front, so each value
 * comes up once per pass.
 */
using UnityEngine;

namespace QuavaVan
{
    public class IntCardStack
    {
        private int[] idxArray;
        private int idx = 0;
        private bool reOrderWhenRepeat = true;
        public IntCardStack(int size)
        {
            idxArray = new int[size];
            idx = 0;
            reOrderWhenRepeat = true;
        }

        public IntCardStack(int[] init)
        {
            // Clone copies the caller's array, so shuffling never reorders the array passed in.
            idxArray = init.Clone() as int[];
            idx = 0;
            reOrderWhenRepeat = true;
        }

        public void SetReOrderWhenRepeat(bool _x)
        {
            reOrderWhenRepeat = _x;
        }

        public void PushIdx(int _x)
        {
            // Once the array is full, further pushes are dropped without notice.
            if (idx < idxArray.Length)
            {
                idxArray[idx] = _x;
                ++idx;
            }
        }

        public void PopAll()
        {
            idx = 0;
        }

        public void ReOrder()
        {
            // RangeInt excludes its upper bound, so position i always swaps with an earlier
            // position and never with itself.
            for (int i = idxArray.Length - 1; i > 0; --i)
            {
                int randomIdx = LDRandom.RangeInt(0, i);
                int tmp = idxArray[i];
                idxArray[i] = idxArray[randomIdx];
                idxArray[randomIdx] = tmp;
            }
        }

        public void ReOrderToHead(int startIdx, int offset)
        {
            int endIdx = startIdx + offset;

            // Only the slice from startIdx to startIdx+offset is shuffled, clipped to the array
            // end; e.g. startIdx 2, offset 3, length 4 gives endIdx 4, so only i = 3 runs and it
            // swaps with position 2.
            endIdx = Mathf.Min(endIdx, idxArray.Length);

            for (int i = endIdx - 1; i > startIdx; --i)
            {
                int randomIdx = LDRandom.RangeInt(startIdx, i);
                int tmp = idxArray[i];
                idxArray[i] = idxArray[randomIdx];
                idxArray[randomIdx] = tmp;
            }
        }

        public int PopIdx()
        {
            // With an empty array, idx 0 already equals Length, and the read below throws
            // IndexOutOfRangeException.
            if (idx >= idxArray.Length)
            {
                if (reOrderWhenRepeat)
                {
                    ReOrder();
                }
                PopAll();
            }
            return idxArray[idx++];
        }

        public string GetCurrentOrder()
        {
            return LDUtils.GetIntStrInArray(idxArray);
        }

        public static IntCardStack Make(int size, int rightV)
        {
            int[] init = new int[size];
            for (int i = 0; i < size; ++i)
            {
                // The first rightV entries are ones, e.g. size 5, rightV 2 gives 1,1,0,0,0;
                // nothing is shuffled here, so the first pass deals in that order unless Shuffle
                // is called.
                if (i < rightV)
                {
                    init[i] = 1;
                }
                else
                {
                    init[i] = 0;
                }
            }
            IntCardStack returnStack = new IntCardStack(init);
            return returnStack;
        }

        // The wave generator calls the deck under these names.
        public int GetNext() { return PopIdx(); }
        public void Shuffle() { ReOrder(); }
        public string ToDebugString() { return GetCurrentOrder(); }
    }
}
