/*
 * Gives two F# style types value semantics. `command` is ordered by Group, then Label, using
 * ordinal string comparison, and two commands are equal when both strings match. `command2` is a
 * union keyed by an integer tag from 0 to 17; it gets a factory and an Is test for each case, plus
 * a structural hash. Every hash folds its values into an int accumulator with one repeated step:
 * add a fixed constant, the value's hash, and the accumulator shifted left by 6 plus shifted right
 * by 2. `command2` hashes its `command` payload through `command.GetHashCode(comp)`, so the two
 * types' hash values are linked. The parameterless `GetHashCode` and `Equals` overloads forward to
 * the comparer-taking ones, passing F#'s `GenericEqualityComparer`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class Misc
{
  public sealed partial class command : IEquatable<Misc.command>, System.Collections.IStructuralEquatable, IComparable<Misc.command>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Orders by Group first and reads Label only when the groups tie. Both use
    /// `string.CompareOrdinal`, so ordering follows UTF-16 code units, not culture. Example: Group
    /// "A" against Group "a" returns a negative result at once, because 'A' (65) comes before 'a'
    /// (97), and the labels are never looked at.
    /// </summary>
    public int CompareTo(Misc.command obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num;
          System.Collections.IComparer genericComparer;
          string thisGroup = this.Group;
          string otherGroup = obj.Group;
          // A nonzero result here decides the order on its own; only 0 falls through to the Label
          // comparison.
          num = string.CompareOrdinal(thisGroup, otherGroup);
          if (num < 0)
          {
            return num;
          }
          else if (num > 0)
          {
            return num;
          }
          string thisLabel = this.Label;
          string otherLabel = obj.Label;
          genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          return string.CompareOrdinal(thisLabel, otherLabel);
        }
        else
        {
          // Any non-null command sorts after null.
          return 1;
        }
      }
      else
      {
        if (obj != null)
        {
          return -1;
        }
        return 0;
      }
    }
    /// <summary>
    /// The cast throws `InvalidCastException` when `obj` is some other type. A null `obj` casts
    /// without error and reaches the null branch of the typed overload, which returns 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((Misc.command)obj);
    }
    /// <summary>
    /// Uses the same Group-then-Label ordinal ordering as the typed `CompareTo`. The comparer
    /// argument is not consulted, so the result is the same whatever comparer is passed.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      Misc.command c = (Misc.command)obj;
      if (this != null)
      {
        if (c != null)
        {
          int num;
          string thisGroup = this.Group;
          string otherGroup = c.Group;
          num = string.CompareOrdinal(thisGroup, otherGroup);
          if (num < 0)
          {
            return num;
          }
          else if (num > 0)
          {
            return num;
          }
          string thisLabel = this.Label;
          string otherLabel = c.Label;
          return string.CompareOrdinal(thisLabel, otherLabel);
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if (c != null)
        {
          return -1;
        }
        return 0;
      }
    }
    /// <summary>
    /// Hashes Label first and Group second, the reverse of the comparison order. Swapping these two
    /// steps would change every hash value produced. A null string counts as 0. Equal commands
    /// (same Group and Label by `string.Equals`) always hash alike, because `string.GetHashCode`
    /// agrees with ordinal equality. `comp` is not used.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int hash = 0;
        int fieldHash;
        string label = this.Label;
        if (label != null)
        {
          fieldHash = label.GetHashCode();
        }
        else
        {
          fieldHash = 0;
        }
        // With the accumulator still 0, both shift terms vanish, so after this step hash is just
        // the constant plus the Label hash. Int arithmetic wraps on overflow in the default
        // unchecked context rather than throwing.
        hash = -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
        string group = this.Group;
        if (group != null)
        {
          fieldHash = group.GetHashCode();
        }
        else
        {
          fieldHash = 0;
        }
        // Mixes Group into the Label-based accumulator. Because the first result is shifted before
        // Group is added, swapping the Label and Group values between two commands generally gives
        // different hashes.
        hash = -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      else
      {
        return 0;
      }
    }
    /// <summary>
    /// Sealed, so a subclass cannot replace the hash while keeping this class's equality. Passing
    /// the F# generic comparer keeps the plain hash identical to the structural one.
    /// </summary>
    public sealed override int GetHashCode()
    {
      var comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer;
      return this.GetHashCode(comp);
    }
    /// <summary>
    /// Returns false when `obj` is null or not a `command`. Otherwise both fields are compared with
    /// ordinal `string.Equals`, under which two null strings are equal. `comp` is not used.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        Misc.command other = obj as Misc.command;
        if (other != null)
        {
          // A Group mismatch returns false before Label is read, matching the order used in
          // `CompareTo`.
          if (string.Equals(this.Group, other.Group))
          {
            return string.Equals(this.Label, other.Label);
          }
          else
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }
    /// <summary>
    /// Uses the same rule as the structural overload. `CompareTo` returns 0 exactly when this
    /// returns true for two non-null commands, since both rely on ordinal string comparison.
    /// </summary>
    public bool Equals(Misc.command obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          bool sameGroup = string.Equals(this.Group, obj.Group);
          if (!sameGroup)
          {
            return false;
          }
          else
          {
            return string.Equals(this.Label, obj.Label);
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }
    /// <summary>
    /// Routing through the comparer overload keeps both `Equals(object)` paths giving the same
    /// answer.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      return this.Equals(obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
  }

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract partial class command2 : IEquatable<Misc.command2>, IStructuralEquatable
  {
    /// <summary>
    /// The case discriminator, 0 through 17, set once in the constructor and readonly afterwards.
    /// `Tag`, every Is property and the `GetHashCode` switch all read it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Internal, so only types in this assembly can derive. Each case type supplies its own tag
    /// number, and that number must match the Is property and hash case for that case.
    /// </summary>
    [DebuggerNonUserCode]
    internal command2(int _tag) {
      this._tag = _tag;
    }
    /// <summary>
    /// Each `NewC2_` factory builds the nested case type of the same name and pairs with an Is
    /// property that tests `_tag` against that case's number. `C2_cmd_line` is tag 0.
    /// </summary>
    public static command2 NewC2_cmd_line(Tuple<Misc.command, FSharpList<Sytador_decl.fileInDbFormat>> item)
    {
      return new command2.C2_cmd_line(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_cmd_line
    {
      [DebuggerNonUserCode]
      get { return this._tag == 0;  }
    }
    /// <summary>
    /// The only case that carries three separate fields instead of one `item`. `GetHashCode` folds
    /// them in the order item3, item2, item1.
    /// </summary>
    public static command2 NewC2_enter_dir(Sytador_decl.fileInDbFormat item1, bool item2, System.Windows.Point item3)
    {
      return new command2.C2_enter_dir(item1, item2, item3);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_enter_dir
    {
      [DebuggerNonUserCode]
      get { return this._tag == 1; }
    }
    public static command2 NewC2_special_attach_tabbles_to_cts(FSharpList<Sytador_decl.ctInDbFormat> item)
    {
      return new command2.C2_special_attach_tabbles_to_cts(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_special_attach_tabbles_to_cts
    {
      [DebuggerNonUserCode]
      get { return this._tag == 2; }
    }
    public static command2 NewC2_special_rename_ct(Sytador_decl.ctInDbFormat item)
    {
      return new command2.C2_special_rename_ct(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_special_rename_ct
    {
      [DebuggerNonUserCode]
      get { return this._tag == 3; }
    }
    public static command2 NewC2_special_delete_cts(FSharpList<Sytador_decl.ctInDbFormat> item)
    {
      return new command2.C2_special_delete_cts(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_special_delete_cts
    {
      [DebuggerNonUserCode]
      get { return this._tag == 4; }
    }
    public static command2 NewC2_special_detach_tabbles_from_cts(FSharpList<Sytador_decl.ctInDbFormat> item)
    {
      return new command2.C2_special_detach_tabbles_from_cts(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_special_detach_tabbles_from_cts
    {
      [DebuggerNonUserCode]
      get { return this._tag == 5; }
    }
    public static command2 NewC2_open_extension_with_program(Tuple<FSharpOption<string>, FSharpList<Sytador_decl.fileInDbFormat>> item)
    {
      return new command2.C2_open_extension_with_program(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_open_extension_with_program
    {
      [DebuggerNonUserCode]
      get { return this._tag == 6; }
    }
    public static command2 NewC2_open_with_explorer(Sytador_decl.ctInDbFormat item)
    {
      return new command2.C2_open_with_explorer(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_open_with_explorer
    {
      [DebuggerNonUserCode]
      get { return this._tag == 7; }
    }
    public static command2 NewC2_open_with_program(Tuple<string, FSharpList<Sytador_decl.fileInDbFormat>> item)
    {
      return new command2.C2_open_with_program(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_open_with_program
    {
      [DebuggerNonUserCode]
      get { return this._tag == 8; }
    }
    public static command2 NewC2_locate_in_explorer(Sytador_decl.fileInDbFormat item)
    {
      return new command2.C2_locate_in_explorer(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_locate_in_explorer
    {
      [DebuggerNonUserCode]
      get { return this._tag == 9; }
    }
    public static command2 NewC2_locate_in_tabbles(Sytador_decl.fileInDbFormat item)
    {
      return new command2.C2_locate_in_tabbles(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_locate_in_tabbles
    {
      [DebuggerNonUserCode]
      get { return this._tag == 10; }
    }
    public static command2 NewC2_copy_path_to_clipboard(string item)
    {
      return new command2.C2_copy_path_to_clipboard(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_copy_path_to_clipboard
    {
      [DebuggerNonUserCode]
      get { return this._tag == 11; }
    }
    public static command2 NewC2_set_wallpaper(string item)
    {
      return new command2.C2_set_wallpaper(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_set_wallpaper
    {
      [DebuggerNonUserCode]
      get { return this._tag == 12; }
    }
    public static command2 NewC2_open_folder_of_file(Sytador_decl.fileInDbFormat item)
    {
      return new command2.C2_open_folder_of_file(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_open_folder_of_file
    {
      [DebuggerNonUserCode]
      get { return this._tag == 13; }
    }
    public static command2 NewC2_show_properties_dialog(Sytador_decl.fileInDbFormat item)
    {
      return new command2.C2_show_properties_dialog(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_show_properties_dialog
    {
      [DebuggerNonUserCode]
      get { return this._tag == 14; }
    }
    public static command2 NewC2_open_url_in_browser(Sytador_decl.logicalUrl item)
    {
      return new command2.C2_open_url_in_browser(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_open_url_in_browser
    {
      [DebuggerNonUserCode]
      get { return this._tag == 15; }
    }
    public static command2 NewC2_open_generic(Sytador_decl.logicalGeneric item)
    {
      return new command2.C2_open_generic(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_open_generic
    {
      [DebuggerNonUserCode]
      get { return this._tag == 16; }
    }
    public static command2 NewC2_displayAllShadowFilesInThisFolder(Sytador_decl.fileInDbFormat item)
    {
      return new command2.C2_displayAllShadowFilesInThisFolder(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsC2_displayAllShadowFilesInThisFolder
    {
      [DebuggerNonUserCode]
      get { return this._tag == 17; }
    }
    /// <summary>
    /// Exposes the raw discriminator for switching. For example, `Tag == 6` exactly when
    /// `IsC2_open_extension_with_program` is true.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag {
      [DebuggerNonUserCode]
      get { return this._tag; }
    }
    /// <summary>
    /// Called through the `DebuggerDisplay` attribute on the class, where "nq" drops the
    /// surrounding quotes. It renders the whole union value with F# `%A` structured printing via a
    /// printf-style format string.
    /// </summary>
    [DebuggerNonUserCode]
    internal Object __DebugDisplay()
    {
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Misc.command2,string>>(new PrintfFormat<FSharpFunc<command2, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Seeds the accumulator with the case's tag before folding in the payload. Cases holding the
    /// same payload therefore still hash differently; for example, `C2_locate_in_explorer` (9) and
    /// `C2_open_folder_of_file` (13) given the same file get different seeds. Payloads are hashed
    /// with their comparer-taking overloads, so nested F# lists, options and records hash by
    /// content.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      if (this != null)
      {
        int hash = 0;
        switch (this.Tag)
        {
        case 1:
          {
            var enterDir = (Misc.command2.C2_enter_dir)this;
            hash = 1;
            // `item3` is a `System.Windows.Point` struct, hashed through F# generic hashing with
            // the same comparer.
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Windows.Point>(comp, enterDir.item3) + ((hash << 6) + (hash >> 2)));
            // The bool contributes 1 for true and 0 for false.
            hash = -1640531527 + ((enterDir.item2 ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (enterDir.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 2:
          {
            var attach = (Misc.command2.C2_special_attach_tabbles_to_cts)this;
            hash = 2;
            hash = -1640531527 + (attach.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 3:
          {
            var rename = (Misc.command2.C2_special_rename_ct)this;
            hash = 3;
            hash = -1640531527 + (rename.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 4:
          {
            var delete = (Misc.command2.C2_special_delete_cts)this;
            hash = 4;
            hash = -1640531527 + (delete.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 5:
          {
            var detach = (Misc.command2.C2_special_detach_tabbles_from_cts)this;
            hash = 5;
            hash = -1640531527 + (detach.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 6:
          {
            var openExtension = (Misc.command2.C2_open_extension_with_program)this;
            hash = 6;
            // For tuple payloads, the first element's hash h becomes (h << 5) + h, that is h times
            // 33 with wraparound. This is XORed with the list's hash before the usual mixing step;
            // in C#, `+` binds tighter than `^`. Example: a program hash of 2 gives 66 XOR the
            // list hash.
            Tuple<FSharpOption<string>, FSharpList<Sytador_decl.fileInDbFormat>> pair = openExtension.item;
            FSharpOption<string> program = pair.Item1;
            FSharpList<Sytador_decl.fileInDbFormat> files = pair.Item2;
            // The optional program is hashed with F# generic hashing, which also handles the None
            // case without a separate null check.
            int programHash = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, program);
            hash = -1640531527 + (((programHash << 5) + programHash ^ files.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 7:
          {
            var openExplorer = (Misc.command2.C2_open_with_explorer)this;
            hash = 7;
            hash = -1640531527 + (openExplorer.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 8:
          {
            var openProgram = (Misc.command2.C2_open_with_program)this;
            hash = 8;
            Tuple<string, FSharpList<Sytador_decl.fileInDbFormat>> pair = openProgram.item;
            string program = pair.Item1;
            FSharpList<Sytador_decl.fileInDbFormat> files = pair.Item2;
            int programHash;
            // The plain program string may be null, in which case it counts as 0, as in
            // `command`'s hash.
            if (program != null)
            {
              programHash = program.GetHashCode();
            }
            else
            {
              programHash = 0;
            }
            hash = -1640531527 + (((programHash << 5) + programHash ^ files.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 9:
          {
            var locateExplorer = (Misc.command2.C2_locate_in_explorer)this;
            hash = 9;
            hash = -1640531527 + (locateExplorer.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 10:
          {
            var locateSytador = (Misc.command2.C2_locate_in_tabbles)this;
            hash = 10;
            hash = -1640531527 + (locateSytador.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 11:
          {
            var copyPath = (Misc.command2.C2_copy_path_to_clipboard)this;
            hash = 11;
            // A null path counts as 0, so `C2_copy_path_to_clipboard` holding null hashes as the
            // constant plus 11's shifted terms.
            string path = copyPath.item;
            int pathHash;
            if (path != null)
            {
              pathHash = path.GetHashCode();
            }
            else
            {
              pathHash = 0;
            }
            hash = -1640531527 + (pathHash + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 12:
          {
            var wallpaper = (Misc.command2.C2_set_wallpaper)this;
            hash = 12;
            // Uses the same null rule as case 11. Only the tag seed, 12 instead of 11, separates
            // the two cases when they hold the same path.
            string path = wallpaper.item;
            int pathHash;
            if (path != null)
            {
              pathHash = path.GetHashCode();
            }
            else
            {
              pathHash = 0;
            }
            hash = -1640531527 + (pathHash + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 13:
          {
            var openFolder = (Misc.command2.C2_open_folder_of_file)this;
            hash = 13;
            hash = -1640531527 + (openFolder.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 14:
          {
            var properties = (Misc.command2.C2_show_properties_dialog)this;
            hash = 14;
            hash = -1640531527 + (properties.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 15:
          {
            var openUrl = (Misc.command2.C2_open_url_in_browser)this;
            hash = 15;
            hash = -1640531527 + (openUrl.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 16:
          {
            var openGeneric = (Misc.command2.C2_open_generic)this;
            hash = 16;
            hash = -1640531527 + (openGeneric.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        case 17:
          {
            var shadowFiles = (Misc.command2.C2_displayAllShadowFilesInThisFolder)this;
            hash = 17;
            hash = -1640531527 + (shadowFiles.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        // The default branch handles tag 0, `C2_cmd_line`. The cast relies on tags 1 to 17 having
        // been taken above, which holds for instances built by the factories.
        default:
          {
            var cmdLine = (Misc.command2.C2_cmd_line)this;
            hash = 0;
            Tuple<Misc.command, FSharpList<Sytador_decl.fileInDbFormat>> pair = cmdLine.item;
            Misc.command cmd = pair.Item1;
            FSharpList<Sytador_decl.fileInDbFormat> files = pair.Item2;
            // The inner command's hash comes from `command.GetHashCode(comp)`. It is built from
            // Label and Group and then combined with the file list exactly like the other tuple
            // cases.
            int cmdHash = cmd.GetHashCode(comp);
            hash = -1640531527 + (((cmdHash << 5) + cmdHash ^ files.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        }
      }
      else
      {
        return 0;
      }
    }
    /// <summary>
    /// Sealed and forwarded with `GenericEqualityComparer`, so dictionary and hash-set lookups use
    /// the same structural hash as F# equality.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
  }
}
