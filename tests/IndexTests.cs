/*
 * Checks that Index creates an entry on first read, raises Setting before storing, and re-raises
 * Setting when a key or entry reports a change.
 */
using System.Collections.Generic;
using Xunit;

public class Entry : INeedParent
{
    public System.Action Changed;
    public void SetParent(IChanged parent, object index) => Changed = () => parent.Changed(index);
}

public class IndexTests
{
    Index<string, Entry> index = new();
    List<object> got = new();

    void Setting(string k, Entry old, Entry now)
    {
        // Runs before the store: the key still maps to old, or is absent when old is null.
        Assert.Same(old, index.ContainsKey(k) ? index[k] : null);
        got.AddRange([k, old, now]);
    }

    [Fact]
    public void ReadMakesOneEntry()
    {
        index.Getting += (k, n) => got.AddRange([k, n]);
        var n = index["a"];
        Assert.Same(n, index["a"]);
        Assert.Equal<object>(["a", n], got);
    }

    [Fact]
    public void SetRaisesSettingFirst()
    {
        Entry x = new(), y = new();
        index["a"] = x;
        index.Setting += Setting;
        index["a"] = y;
        index["b"] = x;
        Assert.Equal<object>(["a", x, y, "b", null, x], got);
        Assert.Same(y, index["a"]);
    }

    [Fact]
    public void ChangedReannounces()
    {
        var n = index["a"];
        index.Changed("a");
        index.Setting += Setting;
        n.Changed();
        index.Changed("b");
        // n.Changed works only if Index passed n its parent and key; an absent key gives null for
        // both.
        Assert.Equal<object>(["a", n, n, "b", null, null], got);
    }
}
