/*
 * Gives RuleSet, a value built from applyRule, createRule and shortcut, structural ordering,
 * equality and hashing. Each comparison walks the fields in a fixed order, applyRule then
 * createRule then shortcut, and stops at the first field that differs. The work for each field
 * goes to that field's own comparer-taking CompareTo, Equals or GetHashCode methods. The typed,
 * object and comparer-taking overloads follow the same field order, so sorting and equality agree
 * across generic collections and F# structural comparison.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

public static partial class MiscAfterDb2
{
  public static partial class Rules
  {
    public sealed partial class RuleSet : IEquatable<MiscAfterDb2.Rules.RuleSet>, IStructuralEquatable, IComparable<MiscAfterDb2.Rules.RuleSet>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The fields are stored exactly as given; comparison, equality and hashing later call
        /// methods on each of them directly.
        /// </summary>
        public RuleSet(applyRuleNow ApplyRule, createRuleNow CreateRule, createShortcut dctCreateShortcut)
        {
            this.applyRule = ApplyRule;
            this.createRule = CreateRule;
            this.shortcut = dctCreateShortcut;
        }
        /// <summary>
        /// Orders by field in sequence and returns the first nonzero field result unchanged, so
        /// callers should test only its sign; a null argument sorts before any instance, giving 1.
        /// </summary>
        public int CompareTo(RuleSet obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              IComparer genericComparer;
              int num;
              applyRuleNow applyRule = this.applyRule;
              applyRuleNow obj2 = obj.applyRule;
              // Uses the F# generic comparer for every field, while the IComparer overload uses
              // whatever comparer the caller passes.
              genericComparer = LanguagePrimitives.GenericComparer;
              num = applyRule.CompareTo((object)obj2, genericComparer);
              if (num < 0)
              {
                return num;
              }
              if (num > 0)
              {
                return num;
              }
              createRuleNow createRule = this.createRule;
              createRuleNow obj3 = obj.createRule;
              genericComparer = LanguagePrimitives.GenericComparer;
              num = createRule.CompareTo((object)obj3, genericComparer);
              if (num < 0)
              {
                return num;
              }
              if (num > 0)
              {
                return num;
              }
              createShortcut shortcut = this.shortcut;
              createShortcut obj4 = obj.shortcut;
              genericComparer = LanguagePrimitives.GenericComparer;
              // Reaching here means the first two fields tied, so the shortcut result decides the
              // order, and zero means all three fields compare equal.
              return shortcut.CompareTo((object)obj4, genericComparer);
            }
            return 1;
          }
          if (obj != null)
          {
            return -1;
          }
          return 0;
        }
        public int CompareTo(object obj)
        {
          // Casts directly, so a non-RuleSet argument throws InvalidCastException, while null
          // casts to null and returns 1.
          return this.CompareTo((MiscAfterDb2.Rules.RuleSet)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
          // The cast happens before the null test, so a wrong type throws here; a null obj becomes
          // null and yields 1 below.
          RuleSet other = (RuleSet)obj;
          if (this != null)
          {
            if (obj != null)
            {
              int num;
              applyRuleNow applyRule = this.applyRule;
              applyRuleNow obj2 = other.applyRule;
              num = applyRule.CompareTo((object)obj2, comp);
              if (num < 0)
              {
                return num;
              }
              if (num > 0)
              {
                return num;
              }
              createRuleNow createRule = this.createRule;
              createRuleNow obj3 = other.createRule;
              num = createRule.CompareTo((object)obj3, comp);
              if (num < 0)
              {
                return num;
              }
              if (num > 0)
              {
                return num;
              }
              createShortcut shortcut = this.shortcut;
              createShortcut obj4 = other.shortcut;
              return shortcut.CompareTo((object)obj4, comp);
            }
            return 1;
          }
          if (obj != null)
          {
            return -1;
          }
          return 0;
        }
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            // Mixes the field hashes in reverse order (shortcut, createRule, applyRule) with num =
            // -1640531527 + (h + (num << 6) + (num >> 2)); starting from num = 0, the first step
            // gives -1640531527 + h, and overflow wraps silently in unchecked arithmetic.
            num = -1640531527 + (this.shortcut.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.createRule.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.applyRule.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
          }
          return 0;
        }
        public sealed override int GetHashCode()
        {
          // Routes the field hashes through the F# generic equality comparer.
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            // The as-cast turns null or any non-RuleSet argument into null, which gives false.
            RuleSet other = obj as RuleSet;
            if (other != null)
            {
              applyRuleNow applyRule = this.applyRule;
              applyRuleNow obj2 = other.applyRule;
              if (applyRule.Equals((object)obj2, comp))
              {
                createRuleNow createRule = this.createRule;
                createRuleNow obj3 = other.createRule;
                if (createRule.Equals((object)obj3, comp))
                {
                  createShortcut shortcut = this.shortcut;
                  createShortcut obj4 = other.shortcut;
                  return shortcut.Equals((object)obj4, comp);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }
        public bool Equals(RuleSet obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              // Calls each field's plain Equals rather than a supplied comparer, and stops at the
              // first unequal field.
              if (this.applyRule.Equals(obj.applyRule))
              {
                if (this.createRule.Equals(obj.createRule))
                {
                  return this.shortcut.Equals(obj.shortcut);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }
        public sealed override bool Equals(object obj)
        {
          // Null and any object that is not a RuleSet compare unequal, with no exception thrown.
          RuleSet other = obj as RuleSet;
          if (other != null)
          {
            return this.Equals(other);
          }
          return false;
        }
    }
  }
}
