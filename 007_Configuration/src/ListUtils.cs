/*
 * Helpers for F# immutable lists: safe head access, grouping, folds, filtering, deduplication,
 * joining, taking, skipping and flattening, plus conversion to ArrayList and to text. Most
 * recursive helpers run as while loops that reassign their own parameters and carry an
 * accumulator, so deep lists use no extra stack. Results built with Cons come out in reverse input
 * order unless the method reverses them. Small closure classes carry captured values (a key
 * selector, a predicate, a target ArrayList) into ListModule.Filter, Iterate and Fold. The three
 * exception types compare equal to any exception that passes a type test for their own type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;


public static partial class ListUtils
{
    /// <summary>
    /// Returns the head of l, or throws a plain Exception whose message ends with str so the
    /// failing caller can be told apart. A non-null TailOrNull means the list is non-empty, because
    /// only the empty list has a null tail.
    /// </summary>
    public static a headSafe2<a>(string str, FSharpList<a> l)
    {
        FSharpList<a> tailOrNull = l.TailOrNull;
        if (tailOrNull != null)
        {
            return l.HeadOrDefault;
        }
        else
        {
            string str2 = "headSafe: called with empty list. debug pos = " + str;
            throw new Exception(str2);
        }
    }

    /// <summary>
    /// Builds a dictionary from key to items by running GroupByCollector over l once. Each item is
    /// prepended to its group, so a group lists its items newest first: grouping [1;2;3;4] by
    /// parity gives odd -&gt; [3;1] and even -&gt; [4;2]. Keys are matched by the Dictionary's
    /// default comparer.
    /// </summary>
    public static Dictionary<b, FSharpList<a>> groupBy<a, b>(FSharpFunc<a, b> f, FSharpList<a> l)
    {
        Dictionary<b, FSharpList<a>> ret = new Dictionary<b, FSharpList<a>>();
        ListModule.Iterate(new GroupByCollector<a, b>(f, ret), l);
        return ret;
    }

    /// <summary>
    /// Left fold as a loop that calls mergeFun(state, item) for each item from head to tail. For
    /// example, (+) from 0 over [1;2;3] gives 1, 3, 6. An empty list returns mergedSoFar unchanged.
    /// </summary>
    internal static TState FoldLeft<TState, TItem>(FSharpFunc<TState, FSharpFunc<TItem, TState>> mergeFun, TState mergedSoFar, FSharpList<TItem> l)
    {
        while (true)
        {
            FSharpList<TItem> tailOrNull = l.TailOrNull;
            if (tailOrNull != null)
            {
                FSharpList<TItem> fSharpList = l;
                FSharpList<TItem> tl = fSharpList.TailOrNull;
                TItem a = fSharpList.HeadOrDefault;
                FSharpFunc<TState, FSharpFunc<TItem, TState>> f = mergeFun;
                TState invoke = FSharpFunc<TState, TItem>.InvokeFast(mergeFun, mergedSoFar, a);
                l = tl;
                mergedSoFar = invoke;
                mergeFun = f;
                continue;
            }
            else
            {
                break;
            }
        }
        return mergedSoFar;
    }

    /// <summary>
    /// Returns the elements of l for which PredicateWrapper, built from pred, returns true, in
    /// their original order.
    /// </summary>
    public static FSharpList<a> rimuoviDallaLista<a>(FSharpList<a> l, FSharpFunc<a, bool> pred)
    {
        return ListModule.Filter(new PredicateWrapper<a>(pred), l);
    }

    internal static FSharpList<T> RemoveConsecutiveDuplicates<T>(FSharpOption<T> prev, FSharpList<T> don, FSharpList<T> todo)
    {
        while (true)
        {
            FSharpList<T> tailOrNull = todo.TailOrNull;
            if (tailOrNull != null)
            {
                FSharpList<T> fSharpList = todo;
                FSharpList<T> tl = fSharpList.TailOrNull;
                T a = fSharpList.HeadOrDefault;
                if (prev != null)
                {
                    T value = prev.Value;
                    // Equality is F# generic structural equality, so lists, tuples and records
                    // compare by content.
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(a, value))
                    {
                        FSharpOption<T> some2 = FSharpOption<T>.Some(a);
                        FSharpList<T> lst = don;
                        todo = tl;
                        don = lst;
                        prev = some2;
                        continue;
                    }
                    else
                    {
                        FSharpOption<T> some3 = FSharpOption<T>.Some(a);
                        FSharpList<T> ys = FSharpList<T>.Cons(a, don);
                        todo = tl;
                        don = ys;
                        prev = some3;
                        continue;
                    }
                }
                else
                {
                    // With no previous element, don is replaced by a one-element list, so whatever
                    // don held on entry is discarded.
                    FSharpOption<T> some4 = FSharpOption<T>.Some(a);
                    FSharpList<T> ys2 = FSharpList<T>.Cons(a, FSharpList<T>.Empty);
                    todo = tl;
                    don = ys2;
                    prev = some4;
                    continue;
                }
            }
            else
            {
                break;
            }
        }
        return don;
    }

    /// <summary>
    /// Appends the items of l to stringSoFar with sep between items but not after the last one. For
    /// example, sep "," over ["a";"b";"c"] from "" gives "a,b,c". An empty list returns stringSoFar
    /// unchanged.
    /// </summary>
    internal static string JoinStrings(string sep, FSharpList<string> l, string stringSoFar)
    {
        while (l.TailOrNull != null)
        {
            FSharpList<string> fSharpList = l;
            // A null tail-of-tail means only one item is left, so it is appended without a
            // trailing separator.
            if (fSharpList.TailOrNull.TailOrNull == null)
            {
                return stringSoFar + fSharpList.HeadOrDefault;
            }
            FSharpList<string> tl = fSharpList.TailOrNull;
            string item = fSharpList.HeadOrDefault;
            stringSoFar = stringSoFar + item + sep;
            l = tl;
        }
        return stringSoFar;
    }

    /// <summary>
    /// Exception with structural equality: every instance hashes to 0 and equals any exception that
    /// passes a type test for this type, whatever its message.
    /// </summary>
    [Serializable]
    public class ListContainsMoreThanOneElement : Exception, IStructuralEquatable
    {
        public ListContainsMoreThanOneElement()
        { }

        protected ListContainsMoreThanOneElement(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) 
        { }

        /// <summary>
        /// Both branches return 0, so the hash is the same for every instance, which agrees with
        /// Equals treating all instances alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (null != this)
            {
                return 0;
            }
            return 0;
        }

        public override int GetHashCode()
        {
            IEqualityComparer comp = LanguagePrimitives.GenericEqualityComparer;
            if (null != this)
            {
                return 0;
            }
            return 0;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            Exception exception;
            if (null != this)
            {
                // Values that are not exceptions, and null, compare unequal. Any exception of this
                // type compares equal.
                exception = obj as Exception;
                if (null != exception)
                {
                    if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<ListContainsMoreThanOneElement>(exception))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return !(null != obj);
        }

        public bool Equals(Exception obj)
        {
            if (null != this)
            {
                if (null != obj)
                {
                    if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<ListContainsMoreThanOneElement>(obj))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return !(null != obj);
        }

        /// <summary>
        /// Delegates to the Exception overload, so object equality follows the same type-only rule.
        /// </summary>
        public override bool Equals(object obj)
        {
            ListContainsMoreThanOneElement _this_ = this;
            Exception exception = obj as Exception;
            if (null != exception)
            {
                return _this_.Equals(exception);
            }
            return false;
        }
    }

    /// <summary>
    /// Closure passed to ListModule.Iterate by groupBy. Each call adds one item to the shared
    /// Groups dictionary under the key that KeySelector returns.
    /// </summary>
    [Serializable]
    internal class GroupByCollector<a, b> : FSharpFunc<a, Unit>
    {
        public FSharpFunc<a, b> KeySelector;

        public Dictionary<b, FSharpList<a>> Groups;

        internal GroupByCollector(FSharpFunc<a, b> f, Dictionary<b, FSharpList<a>> ret)
        {
            this.KeySelector = f;
            this.Groups = ret;
        }

        public override Unit Invoke(a x)
        {
            b invoke = KeySelector.Invoke(x);
            // An existing key gets the item prepended to its list. A new key starts a one-item
            // list.
            if (Groups.ContainsKey(invoke))
            {
                FSharpList<a> list = Groups[invoke];
                Groups[invoke] = FSharpList<a>.Cons(x, list);
                return null;
            }
            Groups[invoke] = FSharpList<a>.Cons(x, FSharpList<a>.Empty);
            return null;
        }
    }

    [Serializable]
    internal partial class PredicateWrapper<a> : FSharpFunc<a, bool>
    {
        /// <summary>
        /// Predicate captured for the ListModule.Filter call in rimuoviDallaLista.
        /// </summary>
        public FSharpFunc<a, bool> pred;

        internal PredicateWrapper(FSharpFunc<a, bool> pred)
        {
            this.pred = pred;
        }
    }

    /// <summary>
    /// Exception compared by type only, like ListContainsMoreThanOneElement: the hash is always 0,
    /// and it equals any exception that passes the NeEsistePiuDiUno type test.
    /// </summary>
    [Serializable]
    public class NeEsistePiuDiUno : Exception, IStructuralEquatable
    {
        public NeEsistePiuDiUno()
        { }

        protected NeEsistePiuDiUno(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) 
        { }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (null != this)
            {
                return 0;
            }
            return 0;
        }

        public override int GetHashCode()
        {
            IEqualityComparer comp = LanguagePrimitives.GenericEqualityComparer;
            if (null != this)
            {
                return 0;
            }
            return 0;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            Exception exception;
            if (null != this)
            {
                exception = obj as Exception;
                if (null != exception)
                {
                    if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<NeEsistePiuDiUno>(exception))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return !(null != obj);
        }

        public bool Equals(Exception obj)
        {
            if (null != this)
            {
                if (null != obj)
                {
                    if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<NeEsistePiuDiUno>(obj))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return !(null != obj);
        }

        public override bool Equals(object obj)
        {
            NeEsistePiuDiUno _this_ = this;
            Exception exception = obj as Exception;
            if (null != exception)
            {
                return _this_.Equals(exception);
            }
            return false;
        }
    }

    /// <summary>
    /// Exception compared by type only: the hash is always 0, and it equals any exception that
    /// passes the NonEsiste type test.
    /// </summary>
    [Serializable]
    public class NonEsiste : Exception, IStructuralEquatable
    {
        public NonEsiste()
        { }

        protected NonEsiste(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) 
        { }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (null != this)
            {
                return 0;
            }
            return 0;
        }

        public override int GetHashCode()
        {
            IEqualityComparer comp = LanguagePrimitives.GenericEqualityComparer;
            if (null != this)
            {
                return 0;
            }
            return 0;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            Exception exception;
            if (null != this)
            {
                exception = obj as Exception;
                if (null != exception)
                {
                    if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<NonEsiste>(exception))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return !(null != obj);
        }

        public bool Equals(Exception obj)
        {
            if (null != this)
            {
                if (null != obj)
                {
                    if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<NonEsiste>(obj))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return !(null != obj);
        }

        public override bool Equals(object obj)
        {
            NonEsiste _this_ = this;
            Exception exception = obj as Exception;
            if (null != exception)
            {
                return _this_.Equals(exception);
            }
            return false;
        }
    }

    [Serializable]
    internal partial class ListToSetFunction<a> : FSharpFunc<FSharpList<a>, FSharpSet<a>>
    {
        internal ListToSetFunction()
        { }
    }

    /// <summary>
    /// Sequence state machine behind selsom. It walks Source and yields the value inside each Some,
    /// skipping None. For example, [Some 1; None; Some 3] yields 1 then 3.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class SelectSomeEnumerator<a> : GeneratedSequenceBase<a>
    {
        public IEnumerable<FSharpOption<a>> Source;

        public FSharpOption<a> PendingOption;

        /// <summary>
        /// 0 means not started, 1 means the source enumerator is open, 2 means a value was just
        /// yielded, and 3 means finished and disposed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public a current;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<a> unionCase;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<FSharpOption<a>> @enum;

        public SelectSomeEnumerator(IEnumerable<FSharpOption<a>> l, FSharpOption<a> x, FSharpOption<a> unionCase, IEnumerator<FSharpOption<a>> @enum, int pc, a current)
        {
            this.Source = l;
            this.PendingOption = x;
            this.unionCase = unionCase;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after setting current to the next Some value, or 0 once the source is
        /// exhausted.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<a> next)
        {
            if (State == 3)
            {
                current = default(a);
                return 0;
            }
            bool resume = State != 1;
            // Resuming after a yield clears the option held from the previous step before reading
            // on.
            if (State == 2)
            {
                unionCase = null;
                PendingOption = null;
            }
            else if (State != 1)
            {
                // On the first call this opens the source enumerator. Each fresh enumeration
                // therefore calls Source.GetEnumerator again.
                @enum = Source.GetEnumerator();
                State = 1;
            }
            if (resume)
            {
                // None elements are skipped inside this loop, so one call may read several source
                // items before it yields.
                while (@enum.MoveNext())
                {
                    PendingOption = @enum.Current;
                    if (PendingOption != null)
                    {
                        unionCase = PendingOption;
                        State = 2;
                        current = unionCase.Value;
                        return 1;
                    }
                    PendingOption = null;
                }
            }
            // At the end of the source, the enumerator is disposed and the state is set to 3, so
            // later calls return 0 at once.
            State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            State = 3;
            current = default(a);
            return 0;
        }

        /// <summary>
        /// Disposes the source enumerator if enumeration had started, and rethrows the last
        /// disposal error after the loop ends.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (State != 3)
            {
                try
                {
                    if (State != 0)
                    {
                        // State is set to 3 before Dispose so the loop ends even if Dispose
                        // throws.
                        State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }
                    State = 3;
                    current = default(a);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Returns true only in states 1 and 2, the only states in which a source enumerator may
        /// still be open.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (State)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override a LastGenerated
        {
            get { return current; }
        }

        /// <summary>
        /// Returns a new state-0 machine over the same Source, so each enumeration restarts from
        /// the first element.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<a> GetFreshEnumerator()
        {
            return new SelectSomeEnumerator<a>(Source, null, FSharpOption<a>.None, null, 0, default(a));
        }
    }

    [Serializable]
    internal partial class ValueEqualityPredicate<a> : FSharpFunc<a, bool>
    {
        /// <summary>
        /// Value captured for the ListModule.Filter call in listRemove.
        /// </summary>
        public a x;

        internal ValueEqualityPredicate(a x)
        {
            this.x = x;
        }
    }

    /// <summary>
    /// Closure for ListModule.Iterate that adds each item to the shared Target list. Value types
    /// are boxed by ArrayList.Add.
    /// </summary>
    [Serializable]
    internal class ArrayListAppender<a> : FSharpFunc<a, Unit>
    {
        public ArrayList Target;

        internal ArrayListAppender(ArrayList ret)
        {
            this.Target = ret;
        }

        public override Unit Invoke(a i)
        {
            Target.Add(i);
            return null;
        }
    }

    /// <summary>
    /// Folding with this from "" puts a separator before every item, so ["1";"2"] gives " ; 1 ; 2".
    /// </summary>
    [Serializable]
    internal class JoinWithSemicolonFunction : OptimizedClosures.FSharpFunc<string, string, string>
    {
        internal JoinWithSemicolonFunction()
        { }

        public override string Invoke(string a, string b)
        {
            return a + " ; " + b;
        }
    }

    [Serializable]
    internal partial class PairWithFirst<a, b> : FSharpFunc<b, Tuple<a, b>>
    {
        /// <summary>
        /// Value captured at construction, placed first in the pairs this function produces.
        /// </summary>
        public a First;

        internal PairWithFirst(a x1)
        {
            this.First = x1;
        }
    }

    [Serializable]
    internal partial class ListConcatFunction<a> : OptimizedClosures.FSharpFunc<FSharpList<a>, FSharpList<a>, FSharpList<a>>
    {
        internal ListConcatFunction()
        { }
    }

    /// <summary>
    /// Collects the contents of every Some in l, in order, by draining a state-0
    /// SelectSomeEnumerator into an F# list.
    /// </summary>
    public static FSharpList<a> selsom<a>(IEnumerable<FSharpOption<a>> l)
    {
        IEnumerable<FSharpOption<a>> l3_ = l;
        FSharpOption<a> value;
        value = null;
        FSharpOption<a> x = value;
        int pc = 0;
        a current;
        current = default(a);
        return SeqModule.ToList(new SelectSomeEnumerator<a>(l3_, null, x, null, pc, current));
    }

    /// <summary>
    /// Returns the elements of l for which ValueEqualityPredicate, built from x, returns true, in
    /// their original order.
    /// </summary>
    public static FSharpList<a> listRemove<a>(a x, FSharpList<a> l)
    {
        return ListModule.Filter(new ValueEqualityPredicate<a>(x), l);
    }

    /// <summary>
    /// Copies l into a new ArrayList in list order.
    /// </summary>
    public static ArrayList ilist_of_list<a>(FSharpList<a> l)
    {
        ArrayList ret = new ArrayList();
        ListModule.Iterate(new ArrayListAppender<a>(ret), l);
        return ret;
    }

    /// <summary>
    /// Formats each item with f and joins the results through JoinWithSemicolonFunction. For
    /// example, [1;2] gives "(  ; 1 ; 2 )", and an empty list gives "(  )".
    /// </summary>
    public static string string_of_list<a>(FSharpList<a> l, FSharpFunc<a, string> f)
    {
        FSharpList<string> fSharpList = ListModule.Map(f, l);
        return "( " + ListModule.Fold<string, string>(new JoinWithSemicolonFunction(), "", fSharpList) + " )";
    }

    /// <summary>
    /// Fold whose function takes the item first and the state second. For example, prepending each
    /// item over [1;2;3] from [] gives [3;2;1].
    /// </summary>
    public static b accumulate<a, b>(FSharpList<a> list, FSharpFunc<a, FSharpFunc<b, b>> f, b state)
    {
        while (true)
        {
            FSharpList<a> tailOrNull = list.TailOrNull;
            if (tailOrNull != null)
            {
                FSharpList<a> fSharpList = list;
                FSharpList<a> tl = fSharpList.TailOrNull;
                a hd = fSharpList.HeadOrDefault;
                FSharpList<a> lst = tl;
                FSharpFunc<a, FSharpFunc<b, b>> f2 = f;
                state = FSharpFunc<a, b>.InvokeFast(f, hd, state);
                f = f2;
                list = lst;
                continue;
            }
            else
            {
                break;
            }
        }
        return state;
    }

    /// <summary>
    /// Moves to the tail until at most one item is left, then reads it through headSafe2. An empty
    /// list therefore throws from headSafe2.
    /// </summary>
    public static a lastElement<a>(FSharpList<a> list)
    {
        while (true)
        {
            if (list.Length <= 1)
            {
                break;
            }
            list = ListModule.Tail(list);
        }
        return headSafe2("vfkjvfjhdfh", list);
    }

    /// <summary>
    /// Takes up to n items from l, prepending them to acc and reversing at the end. For example, n
    /// 2 over [a;b;c] with acc [] gives [a;b]. If n is larger than the list, the whole list is
    /// taken. A negative n never reaches 0, so it also takes everything.
    /// </summary>
    internal static FSharpList<T> TakeFirst<T>(int n, FSharpList<T> l, FSharpList<T> acc)
    {
        while (true)
        {
            FSharpList<T> tailOrNull = l.TailOrNull;
            if (tailOrNull != null)
            {
                FSharpList<T> fSharpList = l;
                FSharpList<T> tl = fSharpList.TailOrNull;
                T a = fSharpList.HeadOrDefault;
                // n reaching 0 stops the take even though items remain.
                if (n == 0)
                {
                    return ListModule.Reverse(acc);
                }
                int lst = n - 1;
                FSharpList<T> t = tl;
                acc = FSharpList<T>.Cons(a, acc);
                l = t;
                n = lst;
            }
            else
            {
                break;
            }
        }
        return ListModule.Reverse(acc);
    }

    /// <summary>
    /// Drops up to n items from the front. For example, n 2 over [1;2;3] gives [3]. An n larger
    /// than the list, or a negative n, gives the empty list, because n is only checked while items
    /// remain.
    /// </summary>
    public static FSharpList<a> skip_n_elements<a>(int n, FSharpList<a> l)
    {
        while (true)
        {
            FSharpList<a> tailOrNull = l.TailOrNull;
            if (tailOrNull != null)
            {
                FSharpList<a> lst = tailOrNull;
                if (n == 0)
                {
                    break;
                }
                int n2 = n - 1;
                l = lst;
                n = n2;
            }
            else
            {
                break;
            }
        }
        return l;
    }

    /// <summary>
    /// Folds the inner lists left to right with ListConcatFunction, starting from the empty list.
    /// An empty outer list gives the empty list.
    /// </summary>
    public static FSharpList<a> flatten<a>(FSharpList<FSharpList<a>> l)
    {
        return ListModule.Fold<FSharpList<a>, FSharpList<a>>(new ListConcatFunction<a>(), FSharpList<a>.Empty, l);
    }

    internal static FSharpList<TOut> MapUntil<TIn, TOut>(FSharpFunc<Unit, bool> mustBreak, FSharpFunc<TIn, TOut> f, FSharpList<TIn> todo, FSharpList<TOut> don)
    {
        while (true)
        {
            if (mustBreak.Invoke(null))
            {
                break;
            }
            FSharpList<TIn> tailOrNull = todo.TailOrNull;
            if (tailOrNull != null)
            {
                FSharpList<TIn> fSharpList = todo;
                FSharpList<TIn> tl = fSharpList.TailOrNull;
                TIn hd = fSharpList.HeadOrDefault;
                FSharpFunc<Unit, bool> f2 = mustBreak;
                FSharpFunc<TIn, TOut> f3 = f;
                FSharpList<TIn> lst = tl;
                don = FSharpList<TOut>.Cons(f.Invoke(hd), don);
                todo = lst;
                f = f3;
                mustBreak = f2;
                continue;
            }
            else
            {
                break;
            }
        }
        return don;
    }
}
