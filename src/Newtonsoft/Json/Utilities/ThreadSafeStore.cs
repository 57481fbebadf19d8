namespace Newtonsoft.Json.Utilities
{
  /// <summary>
  /// Caches one value per key. Reads take no lock; writers publish a fresh dictionary instead of
  /// changing the one readers may hold.
  /// </summary>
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
      // Reading without the lock relies on a published dictionary never being modified afterwards.
      return this._store == null ? this.AddValue(key) : (this._store.TryGetValue(key, out var obj) ? obj : this.AddValue(key));
    }
    private TValue AddValue(TKey key) {
      // The creator runs outside the lock, so two threads may build values for one key; the first
      // stored wins.
      TValue obj1 = this._creator(key);
      lock (this._lock) {
        if (this._store == null) {
          this._store = new System.Collections.Generic.Dictionary<TKey, TValue>();
          this._store[key] = obj1;
        } else {
          TValue obj2;
          if (this._store.TryGetValue(key, out obj2))
            return obj2;
          // Copy, add, then swap, so a concurrent Get never sees a dictionary in the middle of an
          // insert.
          System.Collections.Generic.Dictionary<TKey, TValue> dictionary = new System.Collections.Generic.Dictionary<TKey, TValue>((System.Collections.Generic.IDictionary<TKey, TValue>) this._store);
          dictionary[key] = obj1;
          this._store = dictionary;
        }
        return obj1;
      }
    }
  }
}
