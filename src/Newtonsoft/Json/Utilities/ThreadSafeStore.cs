/*
 * Caches one value per key, produced by the creator function. Get reads the current dictionary
 * without locking, and on a miss AddValue builds the value and stores it under the lock.
 */
namespace Newtonsoft.Json.Utilities
{
  internal class ThreadSafeStore<TKey, TValue>
  {
    private System.Collections.Generic.Dictionary<TKey, TValue> _store;
    private readonly System.Func<TKey, TValue> _creator;
    private readonly object _lock = new object();
    public ThreadSafeStore(System.Func<TKey, TValue> creator) {
      if ((object) creator == null) {
        throw new System.ArgumentNullException("creator");
      } else {
        this._creator = creator;
      }
    }
    public TValue Get(TKey key) {
      return this._store == null ? this.AddValue(key) : (this._store.TryGetValue(key, out var value) ? value : this.AddValue(key));
    }
    private TValue AddValue(TKey key) {
      // The creator runs before the lock is taken, so two threads that miss the same key can both
      // call it, and only one result is kept.
      TValue value = this._creator(key);
      lock (this._lock) {
        if (this._store == null) {
          this._store = new System.Collections.Generic.Dictionary<TKey, TValue>();
          this._store[key] = value;
        } else {
          TValue storedValue;
          // Another thread stored this key first, so its value is returned and the one just
          // created is dropped.
          if (this._store.TryGetValue(key, out storedValue))
            return storedValue;
          // Later additions copy the whole dictionary, add to the copy and then swap the
          // reference, so the dictionary Get may be reading is left unchanged.
          System.Collections.Generic.Dictionary<TKey, TValue> newStore = new System.Collections.Generic.Dictionary<TKey, TValue>((System.Collections.Generic.IDictionary<TKey, TValue>) this._store);
          newStore[key] = value;
          this._store = newStore;
        }
        return value;
      }
    }
  }
}
