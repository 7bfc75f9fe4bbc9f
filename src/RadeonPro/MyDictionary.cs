namespace RadeonPro
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// A generic Dictionary that adds searches based in the values
  /// </summary>
  public class MyDictionary<TKey, TValue> : Dictionary<TKey, TValue>
  {

    /// <summary>
    /// Searches a value in the map
    /// </summary>
    public Boolean ContainsValue(String value)
    {
      foreach (TKey key in base.Keys)
      {
        TValue item = base[key];
        // Linear scan comparing each value with Equals.
        if (item.Equals(value))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Retreives the value of a key in the map, or else the first
    /// value that equals the key
    /// </summary>
    public TValue Get(TKey key)
    {
      // Avoid searches for known keys/values. Speed tiping :-)
      if (base.ContainsKey(key))
        return base[key];

      // When the key is absent, values are compared with the key, and the matching value itself is
      // returned.
      foreach (TKey mkey in base.Keys)
      {
        TValue item = base[mkey];
        if (item.Equals(key))
          return item;
      }
      // No key or value matched, so the result is null for reference types.
      return default(TValue);
    }
  }
}
