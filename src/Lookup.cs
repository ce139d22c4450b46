/*
 * Dictionary whose indexer is redeclared virtual so subclasses can intercept access through it.
 */
using System.Collections.Generic;

public class Lookup<TK,TR> : Dictionary<TK,TR>
{
    public new virtual TR this[TK index]
    {
        get => base[index];
        set => base[index] = value;
    }
}
