/*
 * Keyed lookup that creates and stores a default value when a missing key is read, raising events
 * for such creations, for assignments and for in-place change notices.
 */
using System;

public class Index<TK,TR> : Lookup<TK,TR>, IChanged 
    where TR : class, new()
{
    public event Action<TK, TR> Getting = delegate { };
    public event Action<TK, TR,TR> Setting;

    public void Changed(object index)
    {
       if (Setting != null)
       {
           TR old = null;
           if (ContainsKey((TK)index))
               old = this[(TK)index];
           // The same value is passed as both old and new, which marks an in-place change rather
           // than a replacement.
           Setting((TK)index, old, old);
       }
    }

    public override TR this[TK index]
    {
        get
        {
            if (ContainsKey(index))
                return base[index];
            var n = new TR();
            if (n is INeedParent child)
                child.SetParent(this, index);
            base[index] = n;
            Getting(index, n);
            return n;
        }
        set
        {
            if (Setting != null)
            {
                TR old = null;
                // The key is checked first so that reading the old value never creates an entry or
                // raises Getting.
                if (ContainsKey(index))
                    old = this[index];
                Setting(index, old, value);
            }
            base[index] = value;
        }
    }
}
