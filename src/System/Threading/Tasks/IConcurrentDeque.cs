/*
 * Deque contract: push onto the bottom, pop from either end, with PopResult reporting success,
 * empty or abort.
 */
using System.Collections.Generic;

namespace System.Threading.Tasks
{
    internal interface IConcurrentDeque<T>
    {
        void PushBottom(T obj);

        PopResult PopBottom(out T obj);

        PopResult PopTop(out T obj);

        IEnumerable<T> GetEnumerable();
    }


    internal enum PopResult
    {
        Succeed,
        Empty,
        Abort
    }

}
