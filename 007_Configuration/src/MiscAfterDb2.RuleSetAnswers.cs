/*
 * Defines the rule set's three kinds of answer as sealed subclasses of an abstract answer that
 * carries an integer case number, and the rule set holds one answer of each kind. Ordering and
 * hashing use only Tag, but equality also needs the same concrete type.
 */
using System;
using System.Collections;

public static partial class MiscAfterDb2
{
    public static partial class Rules
    {
        public sealed partial class RuleSet
        {
            internal readonly applyRuleNow applyRule;
            internal readonly createRuleNow createRule;
            internal readonly createShortcut shortcut;
        }

        /// <summary>An answer of the rule set (apply a rule now, create a rule now, create a shortcut), compared by its case number.</summary>
        [Serializable]
        public abstract class ruleSetAnswer : IStructuralEquatable, IStructuralComparable
        {
            public readonly int Tag;
            internal ruleSetAnswer(int tag) { Tag = tag; }
            /// <summary>
            /// o must be a ruleSetAnswer, or the cast throws. An applyRuleNow and a createRuleNow
            /// that both have Tag 1 compare as 0, yet Equals returns false for them.
            /// </summary>
            public int CompareTo(object o, IComparer comp) { return Tag.CompareTo(((ruleSetAnswer)o).Tag); }
            public bool Equals(object o, IEqualityComparer comp) { return o is ruleSetAnswer a && a.GetType() == GetType() && a.Tag == Tag; }
            public int GetHashCode(IEqualityComparer comp) { return Tag; }
            /// <summary>
            /// The comparer argument is never read, so passing null here is harmless.
            /// </summary>
            public override bool Equals(object o) { return Equals(o, null); }
            public override int GetHashCode() { return Tag; }
        }

        [Serializable] public sealed class applyRuleNow : ruleSetAnswer { internal applyRuleNow(int tag) : base(tag) { } }
        [Serializable] public sealed class createRuleNow : ruleSetAnswer { internal createRuleNow(int tag) : base(tag) { } }
        [Serializable] public sealed class createShortcut : ruleSetAnswer { internal createShortcut(int tag) : base(tag) { } }
    }
}
