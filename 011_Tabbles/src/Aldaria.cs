/*
 * Defines value-compared data types for tasks: a rule record (path, disk id, creation time, task
 * name and two popup flags), a three-case task union, and a prefix record with a letter-and-colon
 * string and an optional network folder. The union's cases carry, in turn, a taskTagFolder, a
 * taskRules record, or a string with a WPF ProgressBar. Equals walks fields in declaration order
 * and stops at the first difference. GetHashCode folds the same fields into one int, so equal
 * values hash alike. Union values are built with the New* factories, told apart by Tag or the Is*
 * properties, and compared by Tag before payload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
  /// <summary>
  /// Immutable-by-interface record of six fields describing one rule-application job; equality uses
  /// all six fields, and ordering starts from path and disk id with the rest delegated to
  /// compareTaskRulesTail.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class taskRules : IEquatable<Tabbles_decl.taskRules>, IComparable<Tabbles_decl.taskRules>, IComparable, IStructuralEquatable, IStructuralComparable
  {
    /// <summary>
    /// The backing fields are assigned only in the constructor here and are exposed through
    /// getter-only properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string _trPathInDbFormat;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string _trDiskId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DateTime _trCreationTime;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string _trTaskName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool _trAlsoShowPopupsWhichDoNotAddAnyTabble;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool _trGiveFeedbackWhenNoPopupIsShown;

    /// <summary>
    /// The index in CompilationMapping is the field's position in the record: 0 path, 1 disk id, 2
    /// creation time, 3 task name, 4 also-show flag, 5 feedback flag. The properties below are
    /// listed out of that order, but Equals follows the index order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string trPathInDbFormat
    {
      get
      {
        return this._trPathInDbFormat;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public bool trAlsoShowPopupsWhichDoNotAddAnyTabble
    {
      get
      {
        return this._trAlsoShowPopupsWhichDoNotAddAnyTabble;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string trDiskId
    {
      get
      {
        return this._trDiskId;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public bool trGiveFeedbackWhenNoPopupIsShown
    {
      get
      {
        return this._trGiveFeedbackWhenNoPopupIsShown;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTime trCreationTime
    {
      get
      {
        return this._trCreationTime;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string trTaskName
    {
      get
      {
        return this._trTaskName;
      }
    }

    /// <summary>
    /// Stores each argument as given with no validation; null strings are accepted, and GetHashCode
    /// and Equals both handle them.
    /// </summary>
    public taskRules(string trPathInDbFormat, string trDiskId, DateTime trCreationTime, string trTaskName, bool trAlsoShowPopupsWhichDoNotAddAnyTabble, bool trGiveFeedbackWhenNoPopupIsShown)
    {
      this._trPathInDbFormat = trPathInDbFormat;
      this._trDiskId = trDiskId;
      this._trCreationTime = trCreationTime;
      this._trTaskName = trTaskName;
      this._trAlsoShowPopupsWhichDoNotAddAnyTabble = trAlsoShowPopupsWhichDoNotAddAnyTabble;
      this._trGiveFeedbackWhenNoPopupIsShown = trGiveFeedbackWhenNoPopupIsShown;
    }

    /// <summary>
    /// Orders first by path and then by disk id, both with ordinal (culture-free) string
    /// comparison. When the path comparison is nonzero, that value is returned at once. When the
    /// disk id comparison is negative, that value is returned. When it is zero or positive, the
    /// result comes from compareTaskRulesTail, which is given both records and that comparison value.
    /// </summary>
    public int CompareTo(Tabbles_decl.taskRules obj)
    {
      // Null ordering: a null receiver against a non-null argument gives -1, two nulls give 0, and
      // a non-null receiver against null gives 1, so null sorts first.
      if (this != null)
      {
        if (obj != null)
        {
          int num = string.CompareOrdinal(this._trPathInDbFormat, obj._trPathInDbFormat);
          // Example: paths "C:\a" and "C:\b" compare ordinally to a negative number, which is
          // returned at once without reading the disk ids.
          if (num >= 0)
          {
            if (num > 0)
              return num;
            // Reached only when both paths are ordinally equal, so the disk id is the second sort
            // key.
            int str1 = string.CompareOrdinal(this._trDiskId, obj._trDiskId);
            if (str1 >= 0)
              return Tabbles_decl.compareTaskRulesTail(this, obj, str1, null);
            else
              return str1;
          }
          else
            return num;
        }
        else
          return 1;
      }
      else if (obj != null)
        return -1;
      else
        return 0;
    }

    /// <summary>
    /// A direct cast, so an argument of any other type throws InvalidCastException, while a null
    /// argument becomes a null taskRules and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((Tabbles_decl.taskRules) obj);
    }

    /// <summary>
    /// Follows the same ordering as CompareTo(taskRules), with the tail handed to compareTaskRulesTailWithComparer together with
    /// the supplied comparer. Keep the two overloads in step, or sorting will depend on which
    /// overload a collection calls.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      // Same cast as the one-argument overload: a foreign type throws, and null falls into the
      // branch returning 1.
      Tabbles_decl.taskRules obj1 = (Tabbles_decl.taskRules) obj;
      if (this != null)
      {
        if (obj1 != null)
        {
          int num = string.CompareOrdinal(this._trPathInDbFormat, obj1._trPathInDbFormat);
          if (num >= 0)
          {
            if (num > 0)
              return num;
            int str1 = string.CompareOrdinal(this._trDiskId, obj1._trDiskId);
            if (str1 >= 0)
              return Tabbles_decl.compareTaskRulesTailWithComparer(comp, this, obj1, str1, null);
            else
              return str1;
          }
          else
            return num;
        }
        else
          return 1;
      }
      else if (obj1 != null)
        return -1;
      else
        return 0;
    }

    /// <summary>
    /// Folds the six fields into one int, from the last field (feedback flag) back to the first
    /// (path). Each step computes C + (fieldHash + (prev &lt;&lt; 6) + (prev &gt;&gt; 2)) with C =
    /// -1640531527, and the arithmetic wraps on overflow in the default unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        // Example: starting from 0 with the feedback flag true, this step gives -1640531527 + (1 +
        // 0) = -1640531526, which seeds the next step.
        int num2 = -1640531527 + ((this._trGiveFeedbackWhenNoPopupIsShown ? 1 : 0) + ((num << 6) + (num >> 2)));
        int num4 = -1640531527 + ((this._trAlsoShowPopupsWhichDoNotAddAnyTabble ? 1 : 0) + ((num2 << 6) + (num2 >> 2)));
        int num3;
        string local1;
        // A null string contributes 0. Strings use their own GetHashCode rather than comp; only
        // the DateTime goes through the supplied comparer.
        if ((local1 = this._trTaskName) != null)
          num3 = local1.GetHashCode();
        else
          num3 = 0;
        int num5 = -1640531527 + (num3 + ((num4 << 6) + (num4 >> 2)));
        int num6 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, this._trCreationTime) + ((num5 << 6) + (num5 >> 2)));
        int num7;
        string local3;
        if ((local3 = this._trDiskId) != null)
          num7 = local3.GetHashCode();
        else
          num7 = 0;
        int num8 = -1640531527 + (num7 + ((num6 << 6) + (num6 >> 2)));
        int num9;
        string local4;
        if ((local4 = this._trPathInDbFormat) != null)
          num9 = local4.GetHashCode();
        else
          num9 = 0;
        int num10 = -1640531527 + (num9 + ((num8 << 6) + (num8 >> 2)));
        // The hash covers exactly the fields Equals checks, which keeps equal records at equal
        // hashes for dictionaries and sets.
        return num10;
      }
      else
        return 0;
    }

    /// <summary>
    /// Uses FSharp.Core's generic equality comparer, so this matches the hash seen by F# structural
    /// collections.
    /// </summary>
    public override sealed int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Uses an as-cast, so when the receiver is non-null any argument that is not a taskRules, null
    /// included, gives false. A null receiver equals only a null argument.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        Tabbles_decl.taskRules obj1 = obj as Tabbles_decl.taskRules;
        if (obj1 != null)
        {
          if (string.Equals(this._trPathInDbFormat, obj1._trPathInDbFormat))
          {
            if (string.Equals(this._trDiskId, obj1._trDiskId))
            {
              // Only the creation time is compared through comp; the strings use ordinal
              // string.Equals regardless of the comparer.
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTime>(comp, this._trCreationTime, obj1._trCreationTime))
              {
                // The two flags are checked last and must both match; a difference in any earlier
                // field has already returned false.
                if (string.Equals(this._trTaskName, obj1._trTaskName))
                  return this._trAlsoShowPopupsWhichDoNotAddAnyTabble == obj1._trAlsoShowPopupsWhichDoNotAddAnyTabble && this._trGiveFeedbackWhenNoPopupIsShown == obj1._trGiveFeedbackWhenNoPopupIsShown;
                else
                  return false;
              }
              else
                return false;
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Same field chain as the comparer overload, but the DateTime is compared with FSharp.Core's
    /// plain generic equality instead of a supplied comparer.
    /// </summary>
    public bool Equals(Tabbles_decl.taskRules obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this._trPathInDbFormat, obj._trPathInDbFormat))
          {
            if (string.Equals(this._trDiskId, obj._trDiskId))
            {
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTime>(this._trCreationTime, obj._trCreationTime))
              {
                if (string.Equals(this._trTaskName, obj._trTaskName))
                  return this._trAlsoShowPopupsWhichDoNotAddAnyTabble == obj._trAlsoShowPopupsWhichDoNotAddAnyTabble && this._trGiveFeedbackWhenNoPopupIsShown == obj._trGiveFeedbackWhenNoPopupIsShown;
                else
                  return false;
              }
              else
                return false;
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Routes to the typed Equals when the argument is a taskRules, and gives false for any other
    /// type or for null.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      Tabbles_decl.taskRules taskRules = obj as Tabbles_decl.taskRules;
      if (taskRules != null)
        return this.Equals(taskRules);
      else
        return false;
    }
  }

  /// <summary>
  /// Union of three job kinds. The base constructor is internal, and the three nested case classes
  /// are the only subclasses in this code.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public abstract class task : IEquatable<Tabbles_decl.task>, IStructuralEquatable
  {
    [DebuggerNonUserCode]
    internal task()
      : base()
    {
    }

    /// <summary>
    /// Factory for case 0; the UnionCase index here is the value Tag reports for this case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Tabbles_decl.task NewTaTagOrUntagThisFolderWithTheseLabelsRecursively(Tabbles_decl.taskTagFolder item)
    {
      return new Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTaTagOrUntagThisFolderWithTheseLabelsRecursively
    {
      [DebuggerNonUserCode]
      get
      {
        return this is Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively;
      }
    }

    /// <summary>
    /// Factory for case 1, carrying a taskRules payload.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Tabbles_decl.task NewTaApplyAllRulesToThisFolder(Tabbles_decl.taskRules item)
    {
      return new Tabbles_decl.task.TaApplyAllRulesToThisFolder(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTaApplyAllRulesToThisFolder
    {
      [DebuggerNonUserCode]
      get
      {
        return this is Tabbles_decl.task.TaApplyAllRulesToThisFolder;
      }
    }

    /// <summary>
    /// Factory for case 2, carrying a string and a ProgressBar reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Tabbles_decl.task NewTaImportOldDb(string item1, ProgressBar item2)
    {
      return new Tabbles_decl.task.TaImportOldDb(item1, item2);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTaImportOldDb
    {
      [DebuggerNonUserCode]
      get
      {
        return this is Tabbles_decl.task.TaImportOldDb;
      }
    }

    /// <summary>
    /// Tests for case 2, then case 1, and treats every other instance as case 0. This matches the
    /// UnionCase indices on the factories only while those three classes are the sole subclasses.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        Tabbles_decl.task local = this;
        if (local is Tabbles_decl.task.TaImportOldDb)
          return 2;
        else if (local is Tabbles_decl.task.TaApplyAllRulesToThisFolder)
          return 1;
        else
          return 0;
      }
    }

    [CompilerGenerated]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      // Formats the value with FSharp.Core structured printing for the debugger display attribute,
      // so the debugger shows the case and its payload.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Tabbles_decl.task, string>>(new PrintfFormat<FSharpFunc<Tabbles_decl.task, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Seeds the fold with the case tag before adding the payload hash. Example: tag 1 adds (1
    /// &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the result is -1640531527 + itemHash + 64; tag 2 adds
    /// 128 and tag 0 adds 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        Tabbles_decl.task local = this;
        if (local is Tabbles_decl.task.TaApplyAllRulesToThisFolder)
        {
          Tabbles_decl.task.TaApplyAllRulesToThisFolder allRulesToThisFolder = (Tabbles_decl.task.TaApplyAllRulesToThisFolder) this;
          int num2 = 1;
          int num3 = -1640531527 + (allRulesToThisFolder.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
          return num3;
        }
        else if (local is Tabbles_decl.task.TaImportOldDb)
        {
          Tabbles_decl.task.TaImportOldDb taImportOldDb = (Tabbles_decl.task.TaImportOldDb) this;
          int num2 = 2;
          // The ProgressBar is hashed first, through comp. The string is then folded over that
          // result, and a null string counts as 0.
          int num3 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ProgressBar>(comp, taImportOldDb.item2) + ((num2 << 6) + (num2 >> 2)));
          int num4;
          string local2;
          if ((local2 = taImportOldDb.item1) != null)
            num4 = local2.GetHashCode();
          else
            num4 = 0;
          int num5 = -1640531527 + (num4 + ((num3 << 6) + (num3 >> 2)));
          return num5;
        }
        else
        {
          // Tag 0 is reached by elimination, so the cast relies on no fourth subclass existing.
          Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively labelsRecursively = (Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively) this;
          int num2 = 0;
          int num3 = -1640531527 + (labelsRecursively.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
          return num3;
        }
      }
      else
        return 0;
    }

    public override sealed int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Tags are compared first, so payload casts run only when both values are the same case;
    /// different cases are never equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        Tabbles_decl.task task = obj as Tabbles_decl.task;
        if (task != null)
        {
          int num1 = this.Tag;
          int num3 = task.Tag;
          if (num1 == num3)
          {
            Tabbles_decl.task local3 = this;
            if (local3 is Tabbles_decl.task.TaApplyAllRulesToThisFolder)
            {
              Tabbles_decl.task.TaApplyAllRulesToThisFolder allRulesToThisFolder1 = (Tabbles_decl.task.TaApplyAllRulesToThisFolder) this;
              Tabbles_decl.task.TaApplyAllRulesToThisFolder allRulesToThisFolder2 = (Tabbles_decl.task.TaApplyAllRulesToThisFolder) task;
              Tabbles_decl.taskRules x = allRulesToThisFolder1.item;
              Tabbles_decl.taskRules y = allRulesToThisFolder2.item;
              // Delegates to taskRules.Equals with the same comparer, so only the payload's
              // creation time is affected by comp.
              return x.Equals(y, comp);
            }
            else if (local3 is Tabbles_decl.task.TaImportOldDb)
            {
              Tabbles_decl.task.TaImportOldDb taImportOldDb1 = (Tabbles_decl.task.TaImportOldDb) this;
              Tabbles_decl.task.TaImportOldDb taImportOldDb2 = (Tabbles_decl.task.TaImportOldDb) task;
              // Import jobs are equal only when the strings match under string.Equals and the two
              // ProgressBar references are equal under comp.
              if (string.Equals(taImportOldDb1.item1, taImportOldDb2.item1))
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ProgressBar>(comp, taImportOldDb1.item2, taImportOldDb2.item2);
              else
                return false;
            }
            else
            {
              Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively labelsRecursively1 = (Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively) this;
              Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively labelsRecursively2 = (Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively) task;
              Tabbles_decl.taskTagFolder x = labelsRecursively1.item;
              Tabbles_decl.taskTagFolder y = labelsRecursively2.item;
              // Equality of tag-folder jobs is whatever taskTagFolder.Equals with this comparer
              // decides.
              return x.Equals(y, comp);
            }
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Same tag-then-payload structure as the comparer overload, but each payload is compared with
    /// its typed or generic Equals without a comparer.
    /// </summary>
    public bool Equals(Tabbles_decl.task obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num1 = this.Tag;
          int num3 = obj.Tag;
          if (num1 == num3)
          {
            Tabbles_decl.task local3 = this;
            if (local3 is Tabbles_decl.task.TaApplyAllRulesToThisFolder)
            {
              Tabbles_decl.task.TaApplyAllRulesToThisFolder allRulesToThisFolder1 = (Tabbles_decl.task.TaApplyAllRulesToThisFolder) this;
              Tabbles_decl.task.TaApplyAllRulesToThisFolder allRulesToThisFolder2 = (Tabbles_decl.task.TaApplyAllRulesToThisFolder) obj;
              return allRulesToThisFolder1.item.Equals(allRulesToThisFolder2.item);
            }
            else if (local3 is Tabbles_decl.task.TaImportOldDb)
            {
              Tabbles_decl.task.TaImportOldDb taImportOldDb1 = (Tabbles_decl.task.TaImportOldDb) this;
              Tabbles_decl.task.TaImportOldDb taImportOldDb2 = (Tabbles_decl.task.TaImportOldDb) obj;
              if (string.Equals(taImportOldDb1.item1, taImportOldDb2.item1))
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ProgressBar>(taImportOldDb1.item2, taImportOldDb2.item2);
              else
                return false;
            }
            else
            {
              Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively labelsRecursively1 = (Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively) this;
              Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively labelsRecursively2 = (Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively) obj;
              return labelsRecursively1.item.Equals(labelsRecursively2.item);
            }
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Routes to the typed Equals for any task argument, and gives false for any other type or for
    /// null.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      Tabbles_decl.task task = obj as Tabbles_decl.task;
      if (task != null)
        return this.Equals(task);
      else
        return false;
    }

    /// <summary>
    /// Case 0. Its constructor is internal, so outside code creates it through
    /// NewTaTagOrUntagThisFolderWithTheseLabelsRecursively.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursivelyDebugTypeProxy))]
    public class TaTagOrUntagThisFolderWithTheseLabelsRecursively : Tabbles_decl.task
    {
      /// <summary>
      /// Readonly payload, exposed only through the Item getter and the debugger proxy.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Tabbles_decl.taskTagFolder item;

      [DebuggerNonUserCode]
      internal TaTagOrUntagThisFolderWithTheseLabelsRecursively(Tabbles_decl.taskTagFolder item)
        : base()
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public Tabbles_decl.taskTagFolder Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 1, wrapping one taskRules record; equality and hashing of this case reduce to the
    /// record's own.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (Tabbles_decl.task.TaApplyAllRulesToThisFolderDebugTypeProxy))]
    public class TaApplyAllRulesToThisFolder : Tabbles_decl.task
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Tabbles_decl.taskRules item;

      [DebuggerNonUserCode]
      internal TaApplyAllRulesToThisFolder(Tabbles_decl.taskRules item)
        : base()
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public Tabbles_decl.taskRules Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 2, holding a string and a ProgressBar. Both take part in equality and hashing, so two
    /// jobs with equal strings but different bars are compared through the bars as well.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (Tabbles_decl.task.TaImportOldDbDebugTypeProxy))]
    public class TaImportOldDb : Tabbles_decl.task
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item1;
      /// <summary>
      /// Holds a reference to a WPF control, so a value of this case keeps that control reachable
      /// for as long as the value itself is reachable.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ProgressBar item2;

      [DebuggerNonUserCode]
      internal TaImportOldDb(string item1, ProgressBar item2)
        : base()
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public string Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item1;
        }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      public ProgressBar Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item2;
        }
      }
    }

    /// <summary>
    /// Debugger view for case 0: it shows the payload as Item, because the case's own field is
    /// hidden by DebuggerBrowsable.
    /// </summary>
    [CompilerGenerated]
    internal class TaTagOrUntagThisFolderWithTheseLabelsRecursivelyDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively _obj;

      [DebuggerNonUserCode]
      public TaTagOrUntagThisFolderWithTheseLabelsRecursivelyDebugTypeProxy(Tabbles_decl.task.TaTagOrUntagThisFolderWithTheseLabelsRecursively obj)
        : base()
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public Tabbles_decl.taskTagFolder Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for case 1, exposing the taskRules payload as Item.
    /// </summary>
    [CompilerGenerated]
    internal class TaApplyAllRulesToThisFolderDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.task.TaApplyAllRulesToThisFolder _obj;

      [DebuggerNonUserCode]
      public TaApplyAllRulesToThisFolderDebugTypeProxy(Tabbles_decl.task.TaApplyAllRulesToThisFolder obj)
        : base()
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public Tabbles_decl.taskRules Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for case 2, exposing both payload fields as Item1 and Item2.
    /// </summary>
    [CompilerGenerated]
    internal class TaImportOldDbDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.task.TaImportOldDb _obj;

      [DebuggerNonUserCode]
      public TaImportOldDbDebugTypeProxy(Tabbles_decl.task.TaImportOldDb obj)
        : base()
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public string Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item1;
        }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      public ProgressBar Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item2;
        }
      }
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed partial class prefixInfo : IEquatable<Tabbles_decl.prefixInfo>, IComparable<Tabbles_decl.prefixInfo>, IComparable, IStructuralEquatable, IStructuralComparable
  {
    /// <summary>
    /// String with a drive letter and colon, kept as given.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string _piLetterAndColon;
    /// <summary>
    /// FSharpOption, where None is held as null, so a null here means no network folder is set.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> _piNetworkFolder;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string piLetterAndColon
    {
      get
      {
        return this._piLetterAndColon;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<string> piNetworkFolder
    {
      get
      {
        return this._piNetworkFolder;
      }
    }
  }
}
