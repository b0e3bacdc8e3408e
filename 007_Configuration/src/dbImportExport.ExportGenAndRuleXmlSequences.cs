/*
 * Builds lazy sequences of XElement values for an XML export. One sequence yields an element per
 * label string in a gen_data, one yields an element per generic entry among the keys of
 * exportInput.cts, and one yields a rule element per logical rule. Each sequence is a state
 * machine over GeneratedSequenceBase: GenerateNext pulls from an inner enumerator, stores the
 * built element in current for LastGenerated and returns 1, or disposes the enumerator and returns
 * 0. Close and CheckClose let a consumer stop early. The small FSharpFunc classes are selectors
 * and element builders that RuleXmlSeq passes to optionalAttribute and ListModule.Map, and
 * labelMapper is threaded through every builder so label names are rewritten the same way wherever
 * they appear.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class dbImportExport
{
  /// <summary>
  /// Yields, for each string in genData.tabbles3 and in enumeration order, the element that
  /// xmlTabbleOfLabel builds from it; an empty tabbles3 gives an empty sequence.
  /// </summary>
  [Serializable]
  internal sealed class GenNamesXmlSeq : GeneratedSequenceBase<XElement>
  {
    /// <summary>
    /// Rewrites label names before they are written; it is handed unchanged to xmlTabbleOfLabel for
    /// every item.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<string, string> labelMapper;

    public gen_data genData;

    /// <summary>
    /// Label of the item just yielded; cleared on the next call so it is not held past its item.
    /// </summary>
    public string label;

    /// <summary>
    /// Enumerator over genData.tabbles3, opened on the first GenerateNext and disposed when the
    /// sequence ends or is closed.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<string> @enum;

    /// <summary>
    /// State: 0 not started, 1 enumerator just opened, 2 an item was yielded, 3 finished.
    /// GenerateNext, Close and CheckClose all branch on it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int stateCode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public XElement current;

    /// <summary>
    /// GetFreshEnumerator passes null, null, 0, null for the working fields, so a new pass starts
    /// in state 0 with no enumerator.
    /// </summary>
    public GenNamesXmlSeq(FSharpFunc<string, string> labelMapper, gen_data genData, string label, IEnumerator<string> @enum, int stateCode, XElement current)
    {
      this.labelMapper = labelMapper;
      this.genData = genData;
      this.label = label;
      this.@enum = @enum;
      this.stateCode = stateCode;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 with the new element in current, or 0 once tabbles3 is exhausted; next is never
    /// assigned. For two labels: call 1 opens the enumerator and yields the first (state 2), call 2
    /// clears label and yields the second, call 3 finds MoveNext false, sets state 3, disposes and
    /// returns 0, and any later call returns 0 at once.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<XElement> next)
    {
      bool advance = true;
      switch (stateCode)
      {
        // State 1 on entry means an earlier call stopped before yielding; advancing is skipped so
        // control falls through to the finishing branch.
        case 1:
          advance = false;
          break;
        case 2:
          label = null;
          break;
        case 3:
          current = null;
          return 0;
        default:
          // The enumerator is opened lazily, so tabbles3 is read when enumeration begins, not when
          // the sequence object is built.
          @enum = ((IEnumerable<string>)genData.tabbles3).GetEnumerator();
          stateCode = 1;
          break;
      }
      if (advance && @enum.MoveNext())
      {
        label = @enum.Current;
        stateCode = 2;
        // The label goes to xmlTabbleOfLabel together with labelMapper, and the returned element is the yielded
        // item.
        current = dbImportExport.xmlTabbleOfLabel(labelMapper, label);
        return 1;
      }
      // State 3 is set before disposal so a repeated call or Close treats the sequence as
      // finished.
      stateCode = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(@enum);
      @enum = null;
      current = null;
      return 0;
    }

    /// <summary>
    /// Stops an enumeration early. The enumerator is disposed only when the state is not 0. State 3
    /// is set before Dispose, so if Dispose throws, the loop exits on its next check and the
    /// exception is rethrown afterwards, unwrapped first if it arrived as a
    /// RuntimeWrappedException.
    /// </summary>
    public override void Close()
    {
      Exception error = null;
      while (stateCode != 3)
      {
        try
        {
          if (stateCode != 0)
          {
            stateCode = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(@enum);
          }
          stateCode = 3;
          current = null;
        }
        catch (Exception ex)
        {
          object wrapped = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
          error = (Exception)wrapped;
        }
      }
      if (error != null)
      {
        throw error;
      }
    }

    /// <summary>
    /// True in states 1 and 2, when an enumerator is open and Close still has work to do.
    /// </summary>
    public override bool CheckClose
    {
      get { return stateCode != 0 && stateCode != 3; }
    }

    [DebuggerNonUserCode]
    public override XElement LastGenerated
    {
      get { return this.current; }
    }

    /// <summary>
    /// Each new enumeration gets its own instance sharing only labelMapper and genData, so separate
    /// passes never share progress.
    /// </summary>
    [DebuggerNonUserCode]
    public override IEnumerator<XElement> GetFreshEnumerator()
    {
      return new GenNamesXmlSeq(this.labelMapper, this.genData, null, null, 0, null);
    }
  }

  /// <summary>
  /// Lazy sequence that yields one element per generic target in cts, built by
  /// BuildGenElement.
  /// </summary>
  [Serializable]
  internal sealed class GenRuleXmlSeq : GeneratedSequenceBase<XElement>
  {
    /// <summary>
    /// Source of the entries: the keys of exportInput.cts are enumerated, and each generic key's
    /// value is read back from cts.
    /// </summary>
    public exportXmlInput exportInput;

    public FSharpFunc<string, string> labelMapper;

    /// <summary>
    /// The fields from currentTarget through genData hold the key, its name and its data for the
    /// item being built; they are cleared in state 2 and whenever a key is skipped.
    /// </summary>
    public Category currentTarget;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Category.XctGen unionCase;

    public string genName;

    public ct_data targetData;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ct_data.Cd_gen unionCase0;

    public gen_data genData;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<Category> @enum;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int stateCode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public XElement current;

    public GenRuleXmlSeq(exportXmlInput exportInput, FSharpFunc<string, string> labelMapper, Category currentTarget, Category.XctGen unionCase, string genName, ct_data targetData, ct_data.Cd_gen unionCase0, gen_data genData, IEnumerator<Category> @enum, int stateCode, XElement current)
    {
      this.exportInput = exportInput;
      this.labelMapper = labelMapper;
      this.currentTarget = currentTarget;
      this.unionCase = unionCase;
      this.genName = genName;
      this.targetData = targetData;
      this.unionCase0 = unionCase0;
      this.genData = genData;
      this.@enum = @enum;
      this.stateCode = stateCode;
      this.current = current;
    }

    /// <summary>
    /// Walks the keys of cts until it finds a Category.XctGen whose data is ct_data.Cd_gen, yields
    /// BuildGenElement(labelMapper, genName, genData) for it and returns 1; other keys are passed
    /// over within the same call. Returns 0 when the keys run out. For keys [XctUrl u, XctGen g],
    /// the first call skips u and yields g's element, and the second call finds no more keys and
    /// returns 0.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<XElement> next)
    {
      bool advance = true;
      switch (stateCode)
      {
        case 1:
          advance = false;
          break;
        case 2:
          this.genData = null;
          this.unionCase0 = null;
          this.targetData = null;
          this.genName = null;
          this.unionCase = null;
          this.currentTarget = null;
          break;
        case 3:
          this.current = null;
          return 0;
        default:
          // Rules are read from the keys of cts. The data for each key is looked up again
          // inside the loop.
          this.@enum = ((IEnumerable<Category>)this.exportInput.cts.Keys).GetEnumerator();
          this.stateCode = 1;
          break;
      }
      // A while loop rather than an if, so a skipped key does not end the call; only a yield or
      // the end of the keys returns.
      while (advance && this.@enum.MoveNext())
      {
        this.currentTarget = this.@enum.Current;
        var unknown = this.currentTarget;

        if (!(unknown is Category.XctUrl) && unknown is Category.XctGen)
        {
          this.unionCase = (Category.XctGen) this.currentTarget;
          this.genName = this.unionCase.genName;
          // The value is fetched with a key rebuilt from genName rather than the enumerated key,
          // so the lookup relies on the dictionary matching that rebuilt key to the existing
          // entry.
          this.targetData = this.exportInput.cts[Category.NewXctGen(this.genName)];
          var unknown_1 = this.targetData;

          if (!(unknown_1 is ct_data.Cd_url) && unknown_1 is ct_data.Cd_gen)
          {
            this.unionCase0 = (ct_data.Cd_gen) this.targetData;
            this.genData = this.unionCase0.genData;
            this.stateCode = 2;
            this.current = dbImportExport.BuildGenElement(this.labelMapper, this.genName, this.genData);
            return 1;
          }

          // Reached when a generic key maps to data that is not Cd_gen. If fail2 returns, the
          // per-item fields are cleared and the loop moves on to the next key.
          Tabbles_decl.fail2<Unit>("484kfmfn20d.d_5n6n6");
          this.targetData = null;
          this.genName = null;
          this.unionCase = null;
        }

        // Cleared for every key, yielded or skipped, before the next MoveNext.
        this.currentTarget = null;
      }
      this.stateCode = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Category>>(this.@enum);
      this.@enum = null;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Same early-stop logic as GenNamesXmlSeq.Close, applied to the enumerator over cts keys.
    /// </summary>
    public override void Close()
    {
      Exception error = null;
      while (this.stateCode != 3)
      {
        try
        {
          if (this.stateCode != 0)
          {
            this.stateCode = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Category>>(this.@enum);
          }
          this.stateCode = 3;
          this.current = null;
        }
        catch (Exception ex)
        {
          object wrapped = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
          error = (Exception)wrapped;
        }
      }
      if (error != null)
        throw error;
    }

    public override bool CheckClose
    {
      get { return this.stateCode != 0 && this.stateCode != 3; }
    }

    [DebuggerNonUserCode]
    public override XElement LastGenerated
    {
      get { return this.current; }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<XElement> GetFreshEnumerator()
    {
      // A fresh instance keeps only exportInput and labelMapper; every per-item field starts null
      // and the state starts at 0.
      return new GenRuleXmlSeq(this.exportInput, this.labelMapper, null, null, null, null, null, null, null, 0, null);
    }
  }

  /// <summary>
  /// Picks rpPathInDbFormat, the value written as the ruPath attribute of a rule.
  /// </summary>
  [Serializable]
  internal class RulePathDbFormatSelector : FSharpFunc<Tabbles_decl.rulePath, string>
  {
    internal RulePathDbFormatSelector()
    {
    }

    public override string Invoke(Tabbles_decl.rulePath rp)
    {
      return rp.rpPathInDbFormat;
    }
  }

  /// <summary>
  /// Picks rpDiskId for the ruPathDiskId attribute; it reads the same ruPath value as
  /// RulePathDbFormatSelector.
  /// </summary>
  [Serializable]
  internal class RuleDiskIdSelector : FSharpFunc<Tabbles_decl.rulePath, string>
  {
    internal RuleDiskIdSelector()
    {
    }

    public override string Invoke(Tabbles_decl.rulePath rp)
    {
      return rp.rpDiskId;
    }
  }

  /// <summary>
  /// Passes the string through unchanged, because optionalAttribute needs a selector even when no field has to be
  /// picked.
  /// </summary>
  [Serializable]
  internal class IdentityStringFuncA : FSharpFunc<string, string>
  {
    internal IdentityStringFuncA()
    {
    }

    public override string Invoke(string rp)
    {
      return rp;
    }
  }

  /// <summary>
  /// Identity selector used for the ruPatternEnd attribute, as IdentityStringFuncA is for ruRegExp.
  /// </summary>
  [Serializable]
  internal class IdentityStringFuncB : FSharpFunc<string, string>
  {
    internal IdentityStringFuncB()
    {
    }

    public override string Invoke(string x)
    {
      return x;
    }
  }

  /// <summary>
  /// Picks rpSubfolders, so the subfolders attribute comes from ruPath and not from a field of its
  /// own.
  /// </summary>
  [Serializable]
  internal class RuleSubfoldersSelector : FSharpFunc<Tabbles_decl.rulePath, bool>
  {
    internal RuleSubfoldersSelector()
    {
    }

    public override bool Invoke(Tabbles_decl.rulePath rp)
    {
      return rp.rpSubfolders;
    }
  }

  /// <summary>
  /// Builds one child of the patterns container: the pattern *.txt becomes an element named pattern
  /// with text="*.txt".
  /// </summary>
  [Serializable]
  internal class PatternXmlBuilder : FSharpFunc<string, XElement>
  {
    internal PatternXmlBuilder()
    {
    }

    public override XElement Invoke(string pat)
    {
      var xattribute = new XAttribute(XName.Get("text"), (object) pat);
      return new XElement(XName.Get("pattern"), (object) xattribute);
    }
  }

  /// <summary>
  /// Same shape as PatternXmlBuilder, but the element is named patternNeg, for the negative pattern
  /// list.
  /// </summary>
  [Serializable]
  internal class NegPatternXmlBuilder : FSharpFunc<string, XElement>
  {
    internal NegPatternXmlBuilder()
    {
    }

    public override XElement Invoke(string pat)
    {
      var xattribute = new XAttribute(XName.Get("text"), (object) pat);
      return new XElement(XName.Get("patternNeg"), (object) xattribute);
    }
  }

  /// <summary>
  /// Turns one tag of a rule into a child of the tabbles container. The tag's ltcLt.pgName passes
  /// through labelMapper, so tag names inside rules are rewritten the same way as labels exported
  /// by the other sequences.
  /// </summary>
  [Serializable]
  internal class TagXmlBuilder : FSharpFunc<Tabbles_decl.logicalTagWithColor, XElement>
  {
    public FSharpFunc<string, string> labelMapper;

    internal TagXmlBuilder(FSharpFunc<string, string> labelMapper)
    {
      this.labelMapper = labelMapper;
    }

    public override XElement Invoke(Tabbles_decl.logicalTagWithColor lab)
    {
      var xattribute = new XAttribute(XName.Get("name"), (object) this.labelMapper.Invoke(lab.ltcLt.pgName));
      return new XElement(XName.Get("tabble"), (object) xattribute);
    }
  }

  /// <summary>
  /// Yields one element named rule per entry of exportInput.logicalRules, with the rule's settings
  /// as attributes and three container children for patterns, negative patterns and tags.
  /// </summary>
  [Serializable]
  internal sealed class RuleXmlSeq : GeneratedSequenceBase<XElement>
  {
    public exportXmlInput exportInput;

    public FSharpFunc<string, string> labelMapper;

    public Tabbles_decl.logicalRule logicalRule;

    /// <summary>
    /// The attribute lists from path to oneClickTagging and the element lists from patterns to
    /// tabbles hold the pieces of the current rule. They are concatenated into attributeArray and
    /// elementArray and cleared in state 2.
    /// </summary>
    public FSharpList<XAttribute> path;

    public FSharpList<XAttribute> pathDiskId;

    public FSharpList<XAttribute> regExp;

    public FSharpList<XAttribute> patternEnd;

    public FSharpList<XAttribute> subfolders;

    public FSharpList<XAttribute> wholeWord;

    public FSharpList<XAttribute> wholeWordNeg;

    public FSharpList<XAttribute> matchFullPath;

    public FSharpList<XAttribute> matchFullPathNeg;

    public FSharpList<XAttribute> oneClickTagging;

    public FSharpList<XElement> patterns;

    public FSharpList<XElement> patternsNeg;

    public FSharpList<XElement> tabbles;

    public object[] attributeArray;

    public object[] elementArray;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<Tabbles_decl.logicalRule> @enum;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int stateCode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public XElement current;

    public RuleXmlSeq(exportXmlInput exportInput, FSharpFunc<string, string> labelMapper, Tabbles_decl.logicalRule logicalRule, FSharpList<XAttribute> path, FSharpList<XAttribute> pathDiskId, FSharpList<XAttribute> regExp, FSharpList<XAttribute> patternEnd, FSharpList<XAttribute> subfolders, FSharpList<XAttribute> wholeWord, FSharpList<XAttribute> wholeWordNeg, FSharpList<XAttribute> matchFullPath, FSharpList<XAttribute> matchFullPathNeg, FSharpList<XAttribute> oneClickTagging, FSharpList<XElement> patterns, FSharpList<XElement> patternsNeg, FSharpList<XElement> tabbles, object[] attributeArray, object[] elementArray, IEnumerator<Tabbles_decl.logicalRule> @enum, int stateCode, XElement current)
    {
      this.exportInput = exportInput;
      this.labelMapper = labelMapper;
      this.logicalRule = logicalRule;
      this.path = path;
      this.pathDiskId = pathDiskId;
      this.regExp = regExp;
      this.patternEnd = patternEnd;
      this.subfolders = subfolders;
      this.wholeWord = wholeWord;
      this.wholeWordNeg = wholeWordNeg;
      this.matchFullPath = matchFullPath;
      this.matchFullPathNeg = matchFullPathNeg;
      this.oneClickTagging = oneClickTagging;
      this.patterns = patterns;
      this.patternsNeg = patternsNeg;
      this.tabbles = tabbles;
      this.attributeArray = attributeArray;
      this.elementArray = elementArray;
      this.@enum = @enum;
      this.stateCode = stateCode;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 with one rule element per call, in the order of logicalRules, then 0. Every rule
    /// gets the five flag attributes and all three containers even when a list is empty, so a rule
    /// with no negative patterns still has an empty patternsNeg child.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<XElement> next)
    {
      bool advance = true;
      switch (stateCode)
      {
        case 1:
          advance = false;
          break;
        case 2:
          elementArray = null;
          attributeArray = null;
          tabbles = null;
          patternsNeg = null;
          patterns = null;
          oneClickTagging = null;
          matchFullPathNeg = null;
          matchFullPath = null;
          wholeWordNeg = null;
          wholeWord = null;
          subfolders = null;
          patternEnd = null;
          regExp = null;
          pathDiskId = null;
          path = null;
          logicalRule = null;
          break;
        case 3:
          current = null;
          return 0;
        default:
          // logicalRules is read only when enumeration starts, not when the sequence is created.
          @enum = ((IEnumerable<Tabbles_decl.logicalRule>)exportInput.logicalRules).GetEnumerator();
          stateCode = 1;
          break;
      }
      if (advance && @enum.MoveNext())
      {
        logicalRule = @enum.Current;
        // The string passed to optionalAttribute becomes the attribute name. Both path and pathDiskId are read
        // from the same ruPath value.
        path = dbImportExport.optionalAttribute<Tabbles_decl.rulePath, string>(logicalRule.ruPath, "ruPath", new RulePathDbFormatSelector());
        pathDiskId = dbImportExport.optionalAttribute<Tabbles_decl.rulePath, string>(logicalRule.ruPath, "ruPathDiskId", new RuleDiskIdSelector());
        regExp = dbImportExport.optionalAttribute<string, string>(logicalRule.ruRegExp, "ruRegExp", new IdentityStringFuncA());
        patternEnd = dbImportExport.optionalAttribute<string, string>(logicalRule.ruPatternEnd, "ruPatternEnd", new IdentityStringFuncB());
        subfolders = dbImportExport.optionalAttribute<Tabbles_decl.rulePath, bool>(logicalRule.ruPath, "subfolders", new RuleSubfoldersSelector());
        // bool.ToString writes True or False, so a rule with rpnWholeWord set gets
        // wholeWord="True". The positive and negative pattern sets each carry their own wholeWord
        // and matchFullPath flags, read from ruPatterns and ruPatternsNeg.
        wholeWord = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("wholeWord"), (object) logicalRule.ruPatterns.rpnWholeWord.ToString()), FSharpList<XAttribute>.Empty);
        wholeWordNeg = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("wholeWordNeg"), (object) logicalRule.ruPatternsNeg.rpnWholeWord.ToString()), FSharpList<XAttribute>.Empty);
        matchFullPath = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("matchFullPath"), (object) logicalRule.ruPatterns.rpnMatchWholePath.ToString()), FSharpList<XAttribute>.Empty);
        matchFullPathNeg = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("matchFullPathNeg"), (object) logicalRule.ruPatternsNeg.rpnMatchWholePath.ToString()), FSharpList<XAttribute>.Empty);
        // The oneClickTagging attribute is taken from ruShowPopup.
        oneClickTagging = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("oneClickTagging"), (object) logicalRule.ruShowPopup.ToString()), FSharpList<XAttribute>.Empty);
        // Each list is mapped to elements and turned into an array so it becomes the content of a
        // single container element.
        var array = ArrayModule.OfList<XElement>(ListModule.Map<string, XElement>((FSharpFunc<string, XElement>) new PatternXmlBuilder(), logicalRule.ruPatterns.rpnPatterns));
        patterns = FSharpList<XElement>.Cons(new XElement(XName.Get("patterns"), (object) array), FSharpList<XElement>.Empty);
        array = ArrayModule.OfList<XElement>(ListModule.Map<string, XElement>((FSharpFunc<string, XElement>) new NegPatternXmlBuilder(), logicalRule.ruPatternsNeg.rpnPatterns));
        patternsNeg = FSharpList<XElement>.Cons(new XElement(XName.Get("patternsNeg"), (object) array), FSharpList<XElement>.Empty);
        array = ArrayModule.OfList<XElement>(ListModule.Map<Tabbles_decl.logicalTagWithColor, XElement>((FSharpFunc<Tabbles_decl.logicalTagWithColor, XElement>) new TagXmlBuilder(labelMapper), logicalRule.ruTags));
        tabbles = FSharpList<XElement>.Cons(new XElement(XName.Get("tabbles"), (object) array), FSharpList<XElement>.Empty);
        // Attributes come out in the order path, pathDiskId, wholeWord, wholeWordNeg,
        // matchFullPath, matchFullPathNeg, patternEnd, subfolders, oneClickTagging, regExp, which
        // differs from the order they are computed in above. All the names are distinct, as
        // XElement requires for attributes.
        attributeArray = Misc.oa<XAttribute>((IEnumerable<XAttribute>) Operators.op_Append<XAttribute>(this.path, Operators.op_Append<XAttribute>(this.pathDiskId, Operators.op_Append<XAttribute>(this.wholeWord, Operators.op_Append<XAttribute>(this.wholeWordNeg, Operators.op_Append<XAttribute>(this.matchFullPath, Operators.op_Append<XAttribute>(this.matchFullPathNeg, Operators.op_Append<XAttribute>(this.patternEnd, Operators.op_Append<XAttribute>(this.subfolders, Operators.op_Append<XAttribute>(this.oneClickTagging, this.regExp))))))))));
        // Children come out as patterns, then patternsNeg, then tabbles.
        var combinedList = Operators.op_Append<XElement>(this.patterns, Operators.op_Append<XElement>(this.patternsNeg, this.tabbles));
        this.elementArray = Misc.oa<XElement>((IEnumerable<XElement>) combinedList);
        stateCode = 2;
        // XElement sorts the mixed content itself: XAttribute items become attributes and XElement
        // items become children.
        current = new XElement(XName.Get("rule"), ArrayModule.Append<object>(attributeArray, elementArray));
        return 1;
      }
      stateCode = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.logicalRule>>(@enum);
      @enum = null;
      current = null;
      return 0;
    }

    /// <summary>
    /// Same early-stop logic as the other two sequences, applied to the logicalRules enumerator.
    /// </summary>
    public override void Close()
    {
      Exception error = null;
      while (this.stateCode != 3)
      {
        try
        {
          if (this.stateCode != 0)
          {
            this.stateCode = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.logicalRule>>(this.@enum);
          }
          this.stateCode = 3;
          this.current = null;
        }
        catch (Exception ex)
        {
          object wrapped = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
          error = (Exception)wrapped;
        }
      }
      if (error != null)
        throw error;
    }

    public override bool CheckClose
    {
      get { return this.stateCode != 0 && this.stateCode != 3; }
    }

    [DebuggerNonUserCode]
    public override XElement LastGenerated
    {
      get { return this.current; }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<XElement> GetFreshEnumerator()
    {
      // A fresh instance keeps only exportInput and labelMapper; all per-rule fields start null
      // and the state starts at 0.
      return new RuleXmlSeq(this.exportInput, this.labelMapper, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, 0, null);
    }
  }

  /// <summary>
  /// Formats an int with int.ToString, which uses the current culture; for example, 42 gives "42".
  /// </summary>
  [Serializable]
  internal class IntToStringFunc : FSharpFunc<int, string>
  {
    internal IntToStringFunc()
    {
    }

    public override string Invoke(int rp)
    {
      return rp.ToString();
    }
  }

  /// <summary>
  /// IdentityStringFuncC, IdentityStringFuncD and IdentityStringFuncE each return their argument
  /// unchanged.
  /// </summary>
  [Serializable]
  internal class IdentityStringFuncC : FSharpFunc<string, string>
  {
    internal IdentityStringFuncC()
    {
    }

    public override string Invoke(string x)
    {
      return x;
    }
  }

  [Serializable]
  internal class IdentityStringFuncD : FSharpFunc<string, string>
  {
    internal IdentityStringFuncD()
    {
    }

    public override string Invoke(string x)
    {
      return x;
    }
  }

  [Serializable]
  internal class IdentityStringFuncE : FSharpFunc<string, string>
  {
    internal IdentityStringFuncE()
    {
    }

    public override string Invoke(string x)
    {
      return x;
    }
  }
}
