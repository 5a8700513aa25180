using System.Collections.Generic;
using QuavaVan;

// In the global namespace, beside SafeInt and SafeFloat.
/// <summary>
/// A list whose elements are kept twice, the second copy in reverse order. A read checks the
/// two copies; a mismatch is reported to MonoAntiCheatManager and the second copy is given.
/// </summary>
public class SafeList<T>
{
    private readonly List<T> _items;
    private readonly List<T> _reversed;

    public SafeList()
    {
        _items = new List<T>();
        _reversed = new List<T>();
    }

    /// <summary>A list of count default elements, to be set by index.</summary>
    public SafeList(int count)
    {
        _items = new List<T>(new T[count]);
        _reversed = new List<T>(new T[count]);
    }

    public int Count
    {
        get { return _items.Count; }
    }

    public int Length
    {
        get { return _items.Count; }
    }

    public int length
    {
        get { return _items.Count; }
    }

    public T this[int index]
    {
        get
        {
            T item = _items[index];
            T copy = _reversed[_reversed.Count - 1 - index];
            if (!EqualityComparer<T>.Default.Equals(item, copy))
            {
                MonoAntiCheatManager.ReportCheating();
                return copy;
            }
            return item;
        }
        set
        {
            _items[index] = value;
            _reversed[_reversed.Count - 1 - index] = value;
        }
    }

    public void Add(T item)
    {
        _items.Add(item);
        _reversed.Insert(0, item);
    }

    public void Clear()
    {
        _items.Clear();
        _reversed.Clear();
    }

    public T[] ToArray()
    {
        T[] array = new T[_items.Count];
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = this[i];
        }
        return array;
    }
}
