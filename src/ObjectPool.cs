using System;
using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// A pool of reusable objects: GetObject takes a pooled one, or makes a new one with the given
    /// factory when the pool is empty; AddObject gives one back.
    /// </summary>
    public class ObjectPool<T> where T : class
    {
        private readonly LinkedList<T> pool = new LinkedList<T>();

        public ObjectPool()
        {
        }

        public ObjectPool(int capacity)
        {
        }

        public T GetObject(Func<T> create)
        {
            if (pool.Count == 0)
                return create();
            T item = pool.First.Value;
            pool.RemoveFirst();
            return item;
        }

        public void AddObject(T item)
        {
            pool.AddLast(item);
        }

        public LinkedList<T> GetPool() => pool;

        public void ClearPool() => pool.Clear();

        // The same members under the names other callers use.
        public T Get(Func<T> create) => GetObject(create);

    }
}
