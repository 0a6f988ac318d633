using System.Collections.Generic;

namespace System.Collections.Concurrent2
{
    /// <summary>
    /// Collection whose add and take may fail and report it through the return value instead of
    /// blocking.
    /// </summary>
    internal interface IProducerConsumerCollection<T> : IEnumerable<T>, ICollection
    {        
        // Adds the specified element to the collection.
        bool TryAdd(T item);

        // Tries to remove an element from the collection. 
        bool TryTake(out T item);

        // Copies the items stored in the collection to a new array.
        T[] ToArray();

        // Copies the elements of the <see cref="IProducerConsumerCollection{T}"/> to an
        // array, starting at a specified index.
        void CopyTo(T[] array, int index);
    }
}
