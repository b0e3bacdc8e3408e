/*
 * Reads an exported tag database from XML and writes its content into SQL Server, and also builds
 * XML for shared item data. A file is read (possibly zipped) and parsed. If parsing fails on
 * malformed XML or formatting, it is retried with the other encryption assumption. Read and parse
 * failures become `xml_import_result` error values that `importXmlIntoSqlServer` routes to caller
 * continuations. Rule elements are turned into `xmlRule` values with defaults for missing
 * attributes. Each imported tag, folder or extension is filtered by special-name rules and then
 * sent as one `ImportTabbleStep` through `sqlServerInterop.ccr`. `BuildCommonDataElement` goes the
 * other way, turning `common_data` into a `common_data` element with usage children and
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ImportRow = System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<int>, Microsoft.FSharp.Core.FSharpOption<int>, string, Microsoft.FSharp.Core.FSharpOption<int>, string, string, System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<int>>>;

public static partial class dbImportExport
{ 
/// <summary>
/// Missing attributes fall back to defaults rather than failing: options become None, most flags
/// false, and `oneClickTagging` and `subfolders` true. A present but non-boolean flag value makes
/// `bool.Parse` throw `FormatException`. The result is None only when a path is given with no disk
/// id and the path cannot be split into disk id and partial path.
/// </summary>
internal static FSharpOption<Tabbles_decl.xmlRule> ParseXmlRule( FSharpFunc<string, string> un, XElement xelRule)
{
FSharpOption<string> ruPath;
{
XAttribute x = xelRule.Attribute(XName.Get("ruPath"));
FSharpOption<string> _res;
// A null `FSharpOption` is F#'s None, so a missing attribute reads as "no value" rather than an
// empty string.
if ((x == null)){ _res = null; }else { _res = FSharpOption<string>.Some(x.Value.ToString()); };
ruPath = _res;
}
FSharpOption<string> ruPathDiskId;
{
XAttribute x = xelRule.Attribute(XName.Get("ruPathDiskId"));
FSharpOption<string> _res;
if ((x == null)){ _res = null; }else { _res = FSharpOption<string>.Some(x.Value.ToString()); };
ruPathDiskId = _res;
}
FSharpOption<string> ruPatternEnd;
{
XAttribute x = xelRule.Attribute(XName.Get("ruPatternEnd"));
FSharpOption<string> _res;
if ((x == null)){ _res = null; }else { _res = FSharpOption<string>.Some(x.Value.ToString()); };
ruPatternEnd = _res;
}
FSharpOption<string> ruRegExp;
{
XAttribute x = xelRule.Attribute(XName.Get("ruRegExp"));
FSharpOption<string> _res;
if ((x == null)){ _res = null; }else { _res = FSharpOption<string>.Some(x.Value.ToString()); };
ruRegExp = _res;
}
bool untagWhenOut;
{
XAttribute x = xelRule.Attribute(XName.Get("untagWhenOut"));
bool _res;
if ((x == null)){ _res = false; }else { _res = bool.Parse(x.Value.ToString()); };
untagWhenOut = _res;
}
bool oneClickTagging;
{
XAttribute x = xelRule.Attribute(XName.Get("oneClickTagging"));
bool _res;
// Absent means enabled for this flag and for `subfolders`, unlike the other flags, which default
// to false.
if ((x == null)){ _res = true; }else { _res = bool.Parse(x.Value.ToString()); };
oneClickTagging = _res;
}
bool subFolders;
{
XAttribute x = xelRule.Attribute(XName.Get("subfolders"));
bool _res;
if ((x == null)){ _res = true; }else { _res = bool.Parse(x.Value.ToString()); };
subFolders = _res;
}
bool ruPattern_wholeWord;
{
XAttribute x = xelRule.Attribute(XName.Get("wholeWord"));
bool _res;
if ((x == null)){ _res = false; }else { _res = bool.Parse(x.Value.ToString()); };
ruPattern_wholeWord = _res;
}
bool ruPattern_wholeWord_neg;
{
XAttribute x = xelRule.Attribute(XName.Get("wholeWordNeg"));
bool _res;
if ((x == null)){ _res = false; }else { _res = bool.Parse(x.Value.ToString()); };
ruPattern_wholeWord_neg = _res;
}
bool ruPattern_match_full_path;
{
XAttribute x = xelRule.Attribute(XName.Get("matchFullPath"));
bool _res;
if ((x == null)){ _res = false; }else { _res = bool.Parse(x.Value.ToString()); };
ruPattern_match_full_path = _res;
}
bool ruPattern_match_full_path_neg;
{
XAttribute x = xelRule.Attribute(XName.Get("matchFullPathNeg"));
bool _res;
if ((x == null)){ _res = false; }else { _res = bool.Parse(x.Value.ToString()); };
ruPattern_match_full_path_neg = _res;
}
FSharpList<string> ruPattern;
{
XElement x = xelRule.Element(XName.Get("patterns"));
FSharpList<string> _res;
// Each `pattern` child must carry a `text` attribute; without one, `.Value` is read on null and
// throws `NullReferenceException`.
if ((x == null)){ _res = FSharpList<string>.Empty; }else { _res = SeqModule.ToList<string>(SeqModule.Map<XElement, string>(FSharpFunc<XElement, string>.FromConverter((element) => {return element.Attribute(XName.Get("text")).Value;}), x.Elements(XName.Get("pattern")))); };
ruPattern = _res;
}
FSharpList<string> excludingRuPattern;
{
XElement x = xelRule.Element(XName.Get("patternsNeg"));
FSharpList<string> _res;
if ((x == null)){ _res = FSharpList<string>.Empty; }else { _res = SeqModule.ToList<string>(SeqModule.Map<XElement, string>(FSharpFunc<XElement, string>.FromConverter((element) => {return element.Attribute(XName.Get("text")).Value;}), x.Elements(XName.Get("patternNeg")))); };
excludingRuPattern = _res;
}
FSharpList<string> ruTabbles;
{
XElement x = xelRule.Element(XName.Get("tabbles"));
FSharpList<string> _res;
// Without a `tabbles` element, the rule's single tabble comes from the `ruLabel` attribute, which
// must then exist. This fallback name is not passed through `un`, while names from `tabble`
// children are. For example, `<rule ruLabel="work"/>` yields the list `["work"]`.
if ((x == null)){ _res = FSharpList<string>.Cons(xelRule.Attribute(XName.Get("ruLabel")).Value.ToString(), FSharpList<string>.Empty); }else { _res = SeqModule.ToList<string>(SeqModule.Map<XElement, string>(FSharpFunc<XElement, string>.FromConverter((element) => {return un.Invoke(element.Attribute(XName.Get("name")).Value);}), x.Elements(XName.Get("tabble")))); };
ruTabbles = _res;
}
// The nested option has three cases. The outer None means the path could not be resolved and the
// whole rule is dropped. `Some(None)` means the rule has no path. `Some(Some p)` is a resolved
// path.
FSharpOption<FSharpOption<Tabbles_decl.rulePath>> ruRulePath;
{
FSharpOption<FSharpOption<Tabbles_decl.rulePath>> _res;
if ((ruPath != null)){ FSharpOption<string> move_val = ruPath; string _p_ruPath = move_val.Value;
// When the disk id is stored explicitly, the path is taken as already being in database form.
if ((ruPathDiskId != null)){ FSharpOption<string> move_val_0 = ruPathDiskId; string _p_ruPathDiskId = move_val_0.Value;
{ _res = FSharpOption<FSharpOption<Tabbles_decl.rulePath>>.Some(FSharpOption<Tabbles_decl.rulePath>.Some(new Tabbles_decl.rulePath(_p_ruPath, _p_ruPathDiskId, subFolders))); }}
else { FSharpOption<Misc.diskIdAndPathInDbFormat> move_val_1 = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(_p_ruPath);
// Without a stored disk id, the full path is split into disk id and partial path. If the split
// fails, `_res` stays None and the rule is discarded below.
if ((move_val_1 != null)){ FSharpOption<Misc.diskIdAndPathInDbFormat> move_val_2 = move_val_1; Misc.diskIdAndPathInDbFormat _p_diskAndPath = move_val_2.Value;
{ _res = FSharpOption<FSharpOption<Tabbles_decl.rulePath>>.Some(FSharpOption<Tabbles_decl.rulePath>.Some(new Tabbles_decl.rulePath(_p_diskAndPath.pathInDbFormat, _p_diskAndPath.diskId, subFolders))); }}
else { _res = null; }}}
else { _res = FSharpOption<FSharpOption<Tabbles_decl.rulePath>>.Some((FSharpOption<Tabbles_decl.rulePath>) null); }
ruRulePath = _res;
}
if ((ruRulePath != null)){ FSharpOption<FSharpOption<Tabbles_decl.rulePath>> move_val_3 = ruRulePath; FSharpOption<Tabbles_decl.rulePath> _p_ruRulePath = move_val_3.Value;
return FSharpOption<Tabbles_decl.xmlRule>.Some(new Tabbles_decl.xmlRule(_p_ruRulePath, ruRegExp, ruTabbles, new Tabbles_decl.ruPattern(ruPattern, ruPattern_wholeWord, ruPattern_match_full_path), new Tabbles_decl.ruPattern(excludingRuPattern, ruPattern_wholeWord_neg, ruPattern_match_full_path_neg), ruPatternEnd, oneClickTagging));}
else { return null; }
}
/// <summary>
/// Wraps `dbParseXmlAux` and turns a `NullReferenceException` into `XirErrorCorruptZip`, so absent
/// elements or attributes are reported as a corrupt file. Every other exception is rethrown.
/// </summary>
public static xml_import_result dbParseXml( XElement root, assumeEnc assu, bool ignoreFolderTabbles)
{
xml_import_result _fin_res;
try { _fin_res = dbParseXmlAux(root, assu, ignoreFolderTabbles); }
catch (Exception _exn){ Exception move_out_e = _exn; Exception _match_0 = (move_out_e is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException) move_out_e).WrappedException : move_out_e);
if (_match_0 is NullReferenceException)
{{ _fin_res = xml_import_result.XirErrorCorruptZip; }}
else { throw; }
}
return _fin_res;
}
/// <summary>
/// Maps the outcome of reading the file (zipped or plain) onto import results. A successful read
/// parses the document root. A corrupt-database failure becomes `XirErrorCorruptZip`. Any other
/// failure case is reported as `XirErrorNoAccessRights`.
/// </summary>
public static xml_import_result dbParseXmlMaybeZipped( string filePath, assumeEnc assu, bool ignoreFolderTabbles){
{Misc.xmlReadSuccessFailure _match_0 = MiscBeforeDb.readXmlMaybeZipped(filePath);
if (_match_0 is Misc.xmlReadSuccessFailure.XSuccess)
{ Misc.xmlReadSuccessFailure.XSuccess move_val = (Misc.xmlReadSuccessFailure.XSuccess)_match_0; XElement root = move_val.item.Root;
return dbParseXml(root, assu, ignoreFolderTabbles);}
if (_match_0 is Misc.xmlReadSuccessFailure._XFailureCorruptDb) {
return xml_import_result.XirErrorCorruptZip; }
return xml_import_result.XirErrorNoAccessRights;}
}
/// <summary>
/// The first attempt assumes encryption when the file does not say. An `XmlException` or
/// `FormatException` logs the file name and reparses assuming no encryption. Exceptions from that
/// second attempt are not caught here.
/// </summary>
public static xml_import_result dbParseXmlMaybeZippedMaybeEncrypted( string file_name, bool ignoreFolderTabbles){
xml_import_result _fin_res;

try
{ _fin_res = dbParseXmlMaybeZipped(file_name, assumeEnc.AssumeEncryptedIfNotSpecified, ignoreFolderTabbles); }
catch (Exception _exn){ Exception move_out_e = _exn; Exception _match_0 = (move_out_e is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException) move_out_e).WrappedException : move_out_e);
if (_match_0 is System.Xml.XmlException)
{{ Misc.myLog.printDisp.Invoke("dbParseXmlMaybeZippedMaybeEncrypted: Format exception:  " + file_name);
_fin_res= dbParseXmlMaybeZipped(file_name, assumeEnc.AssumeUnencryptedIfNotSpecified, ignoreFolderTabbles); }}
else { if (_match_0 is FormatException)
{{ Misc.myLog.printDisp.Invoke("dbParseXmlMaybeZippedMaybeEncrypted: Format exception:  " + file_name);
_fin_res= dbParseXmlMaybeZipped(file_name, assumeEnc.AssumeUnencryptedIfNotSpecified, ignoreFolderTabbles); }}
else { throw; }}
}
return _fin_res;
}
/// <summary>
/// Builds an eight-field row in which only the fields for the matched kind are set and the rest are
/// null. Tags get name, uid and category. Folders get label, uid, path and disk id. Extensions get
/// category plus extension name and uid in the nested tuple. The key kind and data kind must agree;
/// any other pairing goes to `fail2`.
/// </summary>
internal static void ImportTabbleAtom( int uid, Dictionary<int, int> colIndexOfOldIndex, xTabble fk, atom_data fd, Unit unitVar) {
ImportRow res;
if (fk is xTabble.Xtag && fd is atom_data.AdLabel)
{ xTag xtag1 = ((xTabble.Xtag)fk).item; AdLibrary adl1 = ((atom_data.AdLabel)fd).item;
Misc.myLog.printDisp.Invoke("importing tag: " + xtag1.tagName);
// Translates the category id from the imported file into the id assigned on import, using the
// lookup in `colIndexOfOldIndex`.
int colIndex = Misc.itemDic<int, int>(colIndexOfOldIndex, adl1.CategoryId);
res = new ImportRow(xtag1.tagName, FSharpOption<int>.Some(uid), FSharpOption<int>.Some(colIndex), (string)null, (FSharpOption<int>)null, (string)null, (string)null, new Tuple<string, FSharpOption<int>>((string)null, (FSharpOption<int>)null)); }
else if (fk is xTabble.Xfolder && fd is atom_data.AdFolder)
{ xFolder xfolder1 = ((xTabble.Xfolder)fk).item; FolderData adf1 = ((atom_data.AdFolder)fd).item;
Misc.myLog.printDisp.Invoke("importing folder shortcut: " + xfolder1.pathInDb);
res = new ImportRow((string)null, (FSharpOption<int>)null, (FSharpOption<int>)null, adf1.Label, FSharpOption<int>.Some(uid), xfolder1.pathInDb, xfolder1.diskId, new Tuple<string, FSharpOption<int>>((string)null, (FSharpOption<int>)null)); }
else if (fk is xTabble.Xext && fd is atom_data.AdExtension)
{ string ext1 = ((xTabble.Xext)fk).item; AdExtensionData ade1 = ((atom_data.AdExtension)fd).item;
Misc.myLog.printDisp.Invoke("importing tabble ext: " + ext1);
int colIndex = Misc.itemDic<int, int>(colIndexOfOldIndex, ade1.Category);
res = new ImportRow((string)null, (FSharpOption<int>)null, FSharpOption<int>.Some(colIndex), (string)null, (FSharpOption<int>)null, (string)null, (string)null, new Tuple<string, FSharpOption<int>>(ext1, FSharpOption<int>.Some(uid))); }
else
{ res = Tabbles_decl.fail2<ImportRow>("bg95j58j4ji4j9jf"); }
// Fields are passed in a different order than they are stored. The path (`Item6`) goes before the
// label (`Item4`), and the nested extension uid goes before the extension name.
sqlServerInterop.ccr<Unit>(new ImportTabbleStep(res.Item1, res.Item2, res.Item3, res.Item6, res.Item4, res.Item5, res.Item7, res.Rest.Item2, res.Rest.Item1));
}
/// <summary>
/// Decides which entries reach `ImportTabbleAtom`. Tags named like the favorites or hotlist are
/// skipped, as are tags listing the hotlist among their parents. For example, a tag whose parents
/// are `["hotlist"]` is skipped. Folder entries are always skipped, and every other kind is
/// imported. Both special names must be present or both absent; a mismatch ends in `fail2`.
/// </summary>
internal static void ImportTabbleUnlessExcluded( int uid, importedXmlData dat2, Dictionary<int, int> colIndexOfOldIndex, KeyValuePair<xTabble, atom_data> fkp, xTabble fk, Unit unitVar) {
atom_data fd = fkp.Value;
bool excluded;
if (fk is xTabble.Xtag)
{ xTag tag = ((xTabble.Xtag)fk).item;
FSharpOption<string> favorites = dat2.specialTabbles.favoritesName;
FSharpOption<string> hotlist = dat2.specialTabbles.hotlistName;
if (favorites != null && hotlist != null)
{ string favoritesName = favorites.Value; string hotlistName = hotlist.Value;
if (string.Equals(tag.tagName, favoritesName) || string.Equals(tag.tagName, hotlistName))
{ excluded = true; }
else if (fd is atom_data.AdLabel)
{ AdLibrary label = ((atom_data.AdLabel)fd).item;
excluded = SeqModule.Exists<string>(FSharpFunc<string, bool>.FromConverter((parent) => string.Equals(parent, hotlistName)), label.RootData.parents); }
else
{ excluded = Tabbles_decl.fail2<bool>("cdsdfg95if95firnshnss"); }}
else if (favorites == null && hotlist == null)
{ excluded = false; }
else
{ excluded = Tabbles_decl.fail2<bool>("cd89ur8uf4iji45j45aa8"); }}
else if (fk is xTabble.Xfolder)
{ excluded = true; }
else
{ excluded = false; }
if (!excluded) { ImportTabbleAtom(uid, colIndexOfOldIndex, fk, fd, null); }
}
/// <summary>
/// Returns true only when the hotlist name is set and equals `tagName` by ordinal, case-sensitive
/// comparison.
/// </summary>
internal static bool IsNamedByIyt( importedXmlData dat2, string tagName){
FSharpOption<string> hotlist = dat2.specialTabbles.hotlistName;
if (hotlist != null) { return string.Equals(tagName, hotlist.Value); } else { return false; }
}
/// <summary>
/// Same test against the favorites name; an unset name never matches.
/// </summary>
internal static bool IsNamedByIyv( importedXmlData dat2, string tagName){
FSharpOption<string> favorites = dat2.specialTabbles.favoritesName;
if (favorites != null) { return string.Equals(tagName, favorites.Value); } else { return false; }
}
/// <summary>
/// Same test against `specialName`.
/// </summary>
internal static bool IsNamedByIyu( importedXmlData dat2, string tagName){
FSharpOption<string> special = dat2.specialTabbles.specialName;
if (special != null) { return string.Equals(tagName, special.Value); } else { return false; }
}
/// <summary>
/// Entry point for an import. It resets the progress bar, parses the file with folder tabbles kept
/// (`false`), and calls exactly one continuation for error results. Any other result goes to
/// `importXmlIntoSqlServer_startWithAlignedDat`. A `UserAskedToAbortImportXml` exception ends the
/// import quietly without calling any continuation.
/// </summary>
public static void importXmlIntoSqlServer( FSharpFunc<Unit, Unit> contOnNoAccessRights, FSharpFunc<Unit, Unit> contOnInvalidZip, FSharpFunc<xmlDb, Unit> contOnSuccess, FSharpFunc<Unit, bool> mustAbort, string xmlPath, ProgressBar progressBar){
// The progress bar is a WPF control, so it is updated through the dispatcher rather than on the
// calling thread.
try{Tabbles_decl.RunOnDispatcher<object, Unit>((FSharpOption<FSharpFunc<object, Unit>>)null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter((Unit v) => 
      { progressBar.Value = 0.0; return null; }));
xml_import_result dat = dbParseXmlMaybeZippedMaybeEncrypted(xmlPath, false);
// The uid is taken before the result is checked, so it is consumed even when the import stops with
// an error.
int uid = Misc.getUidi();
xml_import_result _match_0 = dat;
{if (_match_0 is xml_import_result._XirErrorNoAccessRights)
{ contOnNoAccessRights.Invoke(null); }
else {
if (_match_0 is xml_import_result._XirErrorCorruptZip)
{ contOnInvalidZip.Invoke(null); }
else
{
importXmlIntoSqlServer_startWithAlignedDat( contOnSuccess, mustAbort, progressBar, dat, uid, null);
}}}}
catch (Exception _exn_0){ if (_exn_0 is UserAskedToAbortImportXml)
return; else throw;}
}
/// <summary>
/// Serializes `common_data` as an element whose children come from `CommonDataElementSequence` and
/// whose attributes follow the children.
/// </summary>
internal static XElement BuildCommonDataElement(bool isLabel, common_data cd)
	{
		FSharpList<XAttribute> attrLabel = optionalAttribute<DateTime, string>(cd.lastUsageTime, "cd_last_usage_time", 
			FSharpFunc<DateTime, string>.FromConverter((DateTime cd_last_usage_time) => { return cd_last_usage_time.ToBinary().ToString(); }));
		FSharpList<XElement> usages = SeqModule.ToList<XElement>(new CommonDataElementSequence(cd, null, null, 0, null));
		// Invariant-culture formatting keeps the creation date readable regardless of the
		// machine's regional settings.
		FSharpList<XAttribute> l_attr4 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("cd_creation_date"), cd.creationDate.ToString(Misc.date_culture_invariant)), FSharpList<XAttribute>.Empty);
		FSharpList<XAttribute> l_attr5 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("cd_usage_count"), cd.usageCount), FSharpList<XAttribute>.Empty);
		object[] l_oa = Misc.oa<XElement>(usages);
		// An empty F# list has a null `TailOrNull`, so this holds exactly when there are no usage
		// elements and the item is a label. In that case `cdInWorkspace` is written as `True`
		// whatever `cd.inWorkspace` holds.
		bool isItTheFileHeader = ( usages.TailOrNull == null && isLabel); 
		FSharpList<XAttribute> l_attr6 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("cdInWorkspace"), ( isItTheFileHeader ? true : cd.inWorkspace ).ToString()), FSharpList<XAttribute>.Empty);
		// Attribute order ends up as `cdInWorkspace`, optional last usage time, usage count, then
		// creation date.
		FSharpList<XAttribute> attributes = ListModule.Append(l_attr6, ListModule.Append(attrLabel, ListModule.Append(l_attr5, l_attr4)));
		// `XElement` accepts mixed content, so child elements and attributes can share one array;
		// the children come first.
		object[] array = ArrayModule.Append<object>(l_oa, Misc.oa<XAttribute>(attributes));
		return new XElement(XName.Get("common_data"), array);
	}
}
