using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Valrirex.Library
{
  /// <summary>
  /// An AutoClone type to provide per-thread instantiation for thread
  /// safe use of a reference (class) type without explicit locking such
  /// as Mutex.WaitOne and ReleaseMutex are used, for example.
  /// </summary>
  [ComVisibleAttribute(false)]
  public class ThreadSafe<T> where T : class, new()
  {
    /// <summary>
    /// Keyed by managed thread id. Entries are never removed, so a reused id gets the earlier
    /// thread's instance.
    /// </summary>
    Dictionary<int, T> m_data;
    public ThreadSafe()
    {
      m_data = new Dictionary<int, T>();
    }
    private void Check()
    {
      lock (m_data)
      {
        if (!m_data.ContainsKey(Thread.CurrentThread.ManagedThreadId)) m_data.Add(Thread.CurrentThread.ManagedThreadId, new T());
      }
    }
    public T Get()
    {
      try
      {
        lock (m_data)
        {
          var v = m_data[Thread.CurrentThread.ManagedThreadId];
          return v;
        }
      }
      catch
      {
        // First call on a thread: the lookup throws, Check adds a new T under the lock, and the
        // retry finds it.
        Check();
        return Get();
      }
    }
  }
}
