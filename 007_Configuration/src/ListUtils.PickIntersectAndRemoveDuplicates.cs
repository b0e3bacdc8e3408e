using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class ListUtils
{
    /// <summary>Keeps the elements pred rejects (rimuoviDallaLista removes the matching ones).</summary>
    internal partial class PredicateWrapper<a>
    {
        public override bool Invoke(a x) { return !pred.Invoke(x); }
    }

    internal partial class ListToSetFunction<a>
    {
        public override FSharpSet<a> Invoke(FSharpList<a> l) { return SetModule.OfList(l); }
    }

    /// <summary>Keeps the elements different from x (listRemove drops every copy of x).</summary>
    internal partial class ValueEqualityPredicate<a>
    {
        public override bool Invoke(a y) { return !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(y, x); }
    }

    internal partial class PairWithFirst<a, b>
    {
        public override Tuple<a, b> Invoke(b y) { return Tuple.Create(First, y); }
    }

    internal partial class ListConcatFunction<a>
    {
        public override FSharpList<a> Invoke(FSharpList<a> acc, FSharpList<a> l) { return ListModule.Append(acc, l); }
    }

    /// <summary>The first element that pred accepts, or None.</summary>
    public static FSharpOption<a> pick<a>(FSharpFunc<a, bool> pred, FSharpList<a> l)
    {
        return ListModule.TryFind(pred, l);
    }

    /// <summary>The strings joined with sep between them.</summary>
    public static string aggregateStringList(string sep, FSharpList<string> l)
    {
        return JoinStrings(sep, l, "");
    }

    /// <summary>The elements found in every list; no lists give the empty set.</summary>
    public static FSharpSet<a> intersect<a>(FSharpList<FSharpList<a>> ls)
    {
        return ls.IsEmpty ? SetModule.Empty<a>() : SetModule.IntersectMany(ListModule.Map(new ListToSetFunction<a>(), ls));
    }

    /// <summary>Each value once, in the order of its first occurrence.</summary>
    public static FSharpList<a> removeDuplicates<a>(FSharpList<a> l)
    {
        return ListModule.OfSeq(l.Distinct(HashIdentity.Structural<a>()));
    }
}
