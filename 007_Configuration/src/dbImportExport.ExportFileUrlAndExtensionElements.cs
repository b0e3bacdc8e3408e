/*
 * Converts export data into XML elements. Small function objects format dates with
 * Misc.date_culture_invariant, build a tabble_extension element for a named extension, and pull
 * the name out of an Xext tabble. Four lazy sequences walk file labels, URL labels, and the file
 * and URL entries of the cts dictionary, producing one XElement per step. Each sequence is a state
 * machine: State 0 means not started, 1 means the enumerator is open, 2 means an element was just
 * yielded, and 3 means finished. GenerateNext advances the sequence, Close releases the
 * enumerator, and GetFreshEnumerator starts a new pass in state 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

public static partial class dbImportExport
{
	/// <summary>
	/// Date-to-string function value that formats with Misc.date_culture_invariant, so output does
	/// not depend on the current thread culture.
	/// </summary>
	internal class InvariantDateFormatterA : FSharpFunc<DateTime, string>
	{
		internal InvariantDateFormatterA()
		{
		}
		public override string Invoke(DateTime time)
		{
			return time.ToString(Misc.date_culture_invariant);
		}
	}
	/// <summary>
	/// Function value mapping an extension name to its tabble_extension element, using the export
	/// input captured at construction to look up the extension's data.
	/// </summary>
	internal class ExtensionElementBuilder : FSharpFunc<string, XElement>
	{
		public exportXmlInput ExportInput;
		internal ExtensionElementBuilder(exportXmlInput exi)
		{
			this.ExportInput = exi;
		}
		/// <summary>
		/// The name is wrapped into an Xext key, because tabbles is keyed by tabble values rather
		/// than by plain strings.
		/// </summary>
		public override XElement Invoke(string extname)
		{
			var key = xTabble.NewXext(extname);
			var data = Misc.itemDic<xTabble, atom_data>(ExportInput.tabbles, key);
			// Only the AdExtension case carries the category, last-used date and common data that
			// the element needs.
			if (data is atom_data.AdExtension)
			{
				var ade = ((atom_data.AdExtension) data).item;
				// Category is written with the invariant culture so the attribute text is the same
				// on every machine.
				var catAttrs = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("ade_cat2"), ade.Category.ToString(CultureInfo.InvariantCulture)), FSharpList<XAttribute>.Empty);
				var extAttrs = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("ade_ext"), extname), FSharpList<XAttribute>.Empty);
				// optionalAttribute receives LastUsed, the attribute name and a formatter, which
				// lets ade_last_used_in_combo be produced from a possibly absent date.
				var lastUsedAttrs = dbImportExport.optionalAttribute<DateTime, string>(ade.LastUsed, "ade_last_used_in_combo", new InvariantDateFormatterA());
				var children = FSharpList<XElement>.Cons(dbImportExport.BuildCommonDataElement(false, ade.Data), FSharpList<XElement>.Empty);
				// Attributes are concatenated as ade_ext, then ade_cat2, then any last-used
				// attribute, and the resulting list is turned into an object array for the
				// XElement constructor.
				object[] attrs = Misc.oa<XAttribute>(ListModule.Append(extAttrs, ListModule.Append(catAttrs, lastUsedAttrs)));
				object[] content = Misc.oa<FSharpList<XElement>>(FSharpList<FSharpList<XElement>>.Cons(children, FSharpList<FSharpList<XElement>>.Empty));
				// Content goes first and attributes after, so the single child element comes from
				// BuildCommonDataElement with false as its first argument.
				return new XElement(XName.Get("tabble_extension"), ArrayModule.Append(content, attrs));
			}
			else
			{
				// Any other data case for the key ends in Sytador_decl.fail2, and its result is
				// returned as the element.
				return Sytador_decl.fail2<XElement>("dd33££$");
			}
		}
	}
	/// <summary>
	/// Selector that keeps only Xext tabbles; it suits choose-style passes that drop the other
	/// cases.
	/// </summary>
	internal class XextNameSelector : FSharpFunc<xTabble, FSharpOption<string>>
	{
		internal XextNameSelector()
		{
		}
		public override FSharpOption<string> Invoke(xTabble tabble)
		{
			if (tabble is xTabble.Xext)
			{
				var s = ((xTabble.Xext) tabble).item;
				return FSharpOption<string>.Some(s);
			}
			else
			{
				// A null FSharpOption is F#'s None, so a non-Xext tabble produces no name.
				return null;
			}
		}
	}
	/// <summary>
	/// Same invariant-culture date formatting as the other formatters, kept as a separate function
	/// value.
	/// </summary>
	internal class FileLastUsageFormatter : FSharpFunc<DateTime, string>
	{
		internal FileLastUsageFormatter()
		{
		}
		public override string Invoke(DateTime x)
		{
			return x.ToString(Misc.date_culture_invariant);
		}
	}
	/// <summary>
	/// Same invariant-culture date formatting, a separate instance from the last-usage formatter.
	/// </summary>
	internal class FileDateAddedFormatter : FSharpFunc<DateTime, string>
	{
		internal FileDateAddedFormatter()
		{
		}
		public override string Invoke(DateTime x)
		{
			return x.ToString(Misc.date_culture_invariant);
		}
	}
	/// <summary>
	/// Yields one element per label in FileData.tabbles2, built by xmlTabbleOfLabel with the shared transform.
	/// </summary>
	internal sealed class FileLabelSequence : GeneratedSequenceBase<XElement>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, string> Transform;
		public file_data FileData;
		public string Label;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<string> @enum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int State;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public XElement current;
		/// <summary>
		/// Every field is passed in so that GetFreshEnumerator can rebuild the sequence in state 0,
		/// keeping only Transform and FileData.
		/// </summary>
		public FileLabelSequence(FSharpFunc<string, string> sc, file_data fid, string lab, IEnumerator<string> @enum, int pc, XElement current)
		{
			this.Transform = sc;
			this.FileData = fid;
			this.Label = lab;
			this.@enum = @enum;
			this.State = pc;
			this.current = current;
		}
		/// <summary>
		/// Returns 1 after it stores an element in current, or 0 when the labels run out; the next
		/// parameter is never set.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<XElement> next)
		{
			bool running = true;
			switch (this.State)
			{
				// Entering in state 1 means an earlier call stopped before yielding, so the
				// sequence ends instead of resuming.
				case 1:
					running = false;
					break;
				// After a yield, the previous label is cleared and the enumerator moves on.
				case 2:
					Label = null;
					break;
				case 3:
					current = null;
					return 0;
				// First call: tabbles2 is enumerated only now, so changes made to it before
				// iteration starts are visible.
				default:
					@enum = ((IEnumerable<string>) FileData.tabbles2).GetEnumerator();
					State = 1;
					break;
			}
			// At most one element per call; for labels ["a","b"] the calls return 1, 1 and then 0.
			if (running && ((IEnumerator) @enum).MoveNext())
			{
				Label = @enum.Current;
				State = 2;
				current = dbImportExport.xmlTabbleOfLabel(Transform, Label);
				return 1;
			}
			// Exhaustion disposes the enumerator and moves to the terminal state, so later calls
			// return 0 at once.
			State = 3;
			LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
			@enum = null;
			current = null;
			return 0;
		}
		/// <summary>
		/// Releases the enumerator when iteration stops early; an exception from Dispose is held
		/// and rethrown after the state reaches 3.
		/// </summary>
		public override void Close()
		{
			Exception error = null;
			// State is set to 3 before Dispose, so the loop ends after one pass even if Dispose
			// throws.
			while (this.State != 3)
			{
				try
				{
					// In state 0 no enumerator has been created yet, so there is nothing to
					// dispose.
					if (this.State != 0)
					{
						State = 3;
						LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
					}
					this.State = 3;
					this.current = null;
				}
				catch (Exception e)
				{
					error = e;
				}
			}
			if (error != null)
			{
				throw error;
			}
		}
		/// <summary>
		/// True only while an enumerator may be open (states 1 and 2, plus any unexpected value),
		/// telling callers that Close still has work to do.
		/// </summary>
		public override bool CheckClose
		{
			get
			{
				switch (this.State)
				{
					case 0:
					case 3:
						return false;
					case 1:
					case 2:
						return true;
					default:
						return true;
				}
			}
		}
		[DebuggerNonUserCode]
		public override XElement LastGenerated
		{
			get { return this.current; }
		}
		[DebuggerNonUserCode]
		public override IEnumerator<XElement> GetFreshEnumerator()
		{
			// Each enumeration gets its own instance with a null enumerator and state 0, so
			// separate passes do not share position.
			return new FileLabelSequence(this.Transform, this.FileData, null, null, 0, null);
		}
	}
	/// <summary>
	/// Yields one element for each file entry in cts, in the order the dictionary's keys
	/// are enumerated.
	/// </summary>
	internal sealed class FileContentSequence : GeneratedSequenceBase<XElement>
	{
		public exportXmlInput ExportInput;
		public FSharpFunc<string, string> Transform;
		public Category Key;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public Category.XctFile unionCase;
		public xFile FileRef;
		public ct_data ContentData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public ct_data.Cd_file unionCase0;
		public file_data FileData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<Category> @enum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int State;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public XElement current;
		public FileContentSequence(exportXmlInput exi, FSharpFunc<string, string> sc, Category ct, Category.XctFile unionCase, xFile fi, ct_data cd, ct_data.Cd_file unionCase0, file_data fid, IEnumerator<Category> @enum, int pc, XElement current)
		{
			this.ExportInput = exi;
			this.Transform = sc;
			this.Key = ct;
			this.unionCase = unionCase;
			this.FileRef = fi;
			this.ContentData = cd;
			this.unionCase0 = unionCase0;
			this.FileData = fid;
			this.@enum = @enum;
			this.State = pc;
			this.current = current;
		}
		/// <summary>
		/// Walks the keys of cts, skips keys that are not XctFile, and yields BuildFileElement for
		/// each file key; for keys [XctFile a, XctUrl u, XctFile b] it yields two elements.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<XElement> next)
		{
			bool running = true;
			switch (this.State)
			{
				case 1:
					running = false;
					break;
				// Clears every per-entry field left over from the previous yield before the loop
				// continues.
				case 2:
					FileData = null;
					this.unionCase0 = default(ct_data.Cd_file);
					ContentData = null;
					FileRef = null;
					this.unionCase = default(Category.XctFile);
					Key = null;
					break;
				case 3:
					current = null;
					return 0;
				default:
					// The key collection is enumerated lazily, so order follows the dictionary's
					// key enumeration.
					@enum = ((IEnumerable<Category>) ExportInput.cts.Keys).GetEnumerator();
					State = 1;
					break;
			}
			while (running && ((IEnumerator) @enum).MoveNext())
			{
				Key = @enum.Current;
				// Keys of other categories are skipped by falling through to the reset of Key
				// below.
				if (Key is Category.XctFile)
				{
					unionCase = (Category.XctFile) Key;
					FileRef = unionCase.item;
					// The value is fetched with a rebuilt XctFile key, which must compare equal to
					// the enumerated key for the lookup to succeed.
					ContentData = ExportInput.cts[Category.NewXctFile(FileRef)];
					// A file key is expected to map to Cd_file data; any other case goes to fail2.
					if (ContentData is ct_data.Cd_file)
					{
						unionCase0 = (ct_data.Cd_file) ContentData;
						FileData = unionCase0.item;
						State = 2;
						current = dbImportExport.BuildFileElement(Transform, FileRef, FileData);
						return 1;
					}
					// If fail2 returns, the per-entry fields are cleared and the loop goes on to
					// the next key without yielding.
					Sytador_decl.fail2<Unit>("zz0\'=ssss");
					ContentData = null;
					FileRef = null;
					this.unionCase = default(Category.XctFile);
				}
				Key = null;
			}
			State = 3;
			LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
			@enum = null;
			current = null;
			return 0;
		}
		public override void Close()
		{
			Exception error = null;
			while (this.State != 3)
			{
				try
				{
					if (this.State != 0)
					{
						State = 3;
						LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
					}
					this.State = 3;
					this.current = null;
				}
				catch (Exception e)
				{
					error = e;
				}
			}
			if (error != null)
			{
				throw error;
			}
		}
		public override bool CheckClose
		{
			get
			{
				switch (this.State)
				{
					case 0:
					case 3:
						return false;
					case 1:
					case 2:
						return true;
					default:
						return true;
				}
			}
		}
		[DebuggerNonUserCode]
		public override XElement LastGenerated
		{
			get { return this.current; }
		}
		[DebuggerNonUserCode]
		public override IEnumerator<XElement> GetFreshEnumerator()
		{
			// The fresh instance keeps ExportInput and Transform; every per-entry field starts
			// empty and the state starts at 0.
			return new FileContentSequence(this.ExportInput, this.Transform, null, default(Category.XctFile), null, null, default(ct_data.Cd_file), null, null, 0, null);
		}
	}
	/// <summary>
	/// Another invariant-culture date formatter with the same behaviour as the others.
	/// </summary>
	internal class InvariantDateFormatterD : FSharpFunc<DateTime, string>
	{
		internal InvariantDateFormatterD()
		{
		}
		public override string Invoke(DateTime x)
		{
			return x.ToString(Misc.date_culture_invariant);
		}
	}
	/// <summary>
	/// Another invariant-culture date formatter with the same behaviour as the others.
	/// </summary>
	internal class InvariantDateFormatterE : FSharpFunc<DateTime, string>
	{
		internal InvariantDateFormatterE()
		{
		}
		public override string Invoke(DateTime x)
		{
			return x.ToString(Misc.date_culture_invariant);
		}
	}
	/// <summary>
	/// Yields one element per label in ud_tabbles, built by xmlTabbleOfLabel with the shared transform.
	/// </summary>
	internal sealed class UrlTabbleElements : GeneratedSequenceBase<XElement>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<string, string> Transform;
		public Sytador_decl.url_data UrlData;
		public string Label;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<string> @enum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int State;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public XElement current;
		public UrlTabbleElements(FSharpFunc<string, string> sc, Sytador_decl.url_data ud, string lab, IEnumerator<string> @enum, int pc, XElement current)
		{
			this.Transform = sc;
			this.UrlData = ud;
			this.Label = lab;
			this.@enum = @enum;
			this.State = pc;
			this.current = current;
		}
		/// <summary>
		/// Same stepping as the file label sequence, over UrlData.ud_tabbles: one element per
		/// label, then 0 once the labels are exhausted.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<XElement> next)
		{
			bool running = true;
			switch (this.State)
			{
				case 1:
					running = false;
					break;
				case 2:
					Label = null;
					break;
				case 3:
					current = null;
					return 0;
				default:
					// ud_tabbles is read only on the first call, when the state is 0.
					@enum = ((IEnumerable<string>) UrlData.ud_tabbles).GetEnumerator();
					State = 1;
					break;
			}
			if (running && ((IEnumerator) @enum).MoveNext())
			{
				Label = @enum.Current;
				State = 2;
				current = dbImportExport.xmlTabbleOfLabel(Transform, Label);
				return 1;
			}
			State = 3;
			LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
			@enum = null;
			current = null;
			return 0;
		}
		public override void Close()
		{
			Exception error = null;
			while (this.State != 3)
			{
				try
				{
					if (this.State != 0)
					{
						State = 3;
						LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
					}
					this.State = 3;
					this.current = null;
				}
				catch (Exception e)
				{
					error = e;
				}
			}
			if (error != null)
			{
				throw error;
			}
		}
		public override bool CheckClose
		{
			get
			{
				switch (this.State)
				{
					case 0:
					case 3:
						return false;
					case 1:
					case 2:
						return true;
					default:
						return true;
				}
			}
		}
		[DebuggerNonUserCode]
		public override XElement LastGenerated
		{
			get { return this.current; }
		}
		[DebuggerNonUserCode]
		public override IEnumerator<XElement> GetFreshEnumerator()
		{
			// A fresh pass reuses Transform and UrlData and starts again from state 0.
			return new UrlTabbleElements(this.Transform, this.UrlData, null, null, 0, null);
		}
	}
	/// <summary>
	/// Yields one element for each URL entry in cts. The loop mirrors the file sequence.
	/// </summary>
	internal sealed class UrlContentSequence : GeneratedSequenceBase<XElement>
	{
		public exportXmlInput ExportInput;
		public FSharpFunc<string, string> Transform;
		public Category Key;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public Category.XctUrl unionCase;
		public string Url;
		public ct_data ContentData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public ct_data.Cd_url unionCase0;
		public Sytador_decl.url_data UrlData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<Category> @enum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int State;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public XElement current;
		public UrlContentSequence(exportXmlInput exi, FSharpFunc<string, string> sc, Category ct, Category.XctUrl unionCase, string u, ct_data cd, ct_data.Cd_url unionCase0, Sytador_decl.url_data ud, IEnumerator<Category> @enum, int pc, XElement current)
		{
			this.ExportInput = exi;
			this.Transform = sc;
			this.Key = ct;
			this.unionCase = unionCase;
			this.Url = u;
			this.ContentData = cd;
			this.unionCase0 = unionCase0;
			this.UrlData = ud;
			this.@enum = @enum;
			this.State = pc;
			this.current = current;
		}
		/// <summary>
		/// Mirrors the file content stepping, but keeps only XctUrl keys and builds each element
		/// with BuildUrlElement from the URL string and its data.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<XElement> next)
		{
			bool running = true;
			switch (this.State)
			{
				case 1:
					running = false;
					break;
				// Clears the fields of the previous URL entry before moving on.
				case 2:
					UrlData = null;
					this.unionCase0 = default(ct_data.Cd_url);
					ContentData = null;
					Url = null;
					this.unionCase = default(Category.XctUrl);
					Key = null;
					break;
				case 3:
					current = null;
					return 0;
				default:
					@enum = ((IEnumerable<Category>) ExportInput.cts.Keys).GetEnumerator();
					State = 1;
					break;
			}
			while (running && ((IEnumerator) @enum).MoveNext())
			{
				Key = @enum.Current;
				if (Key is Category.XctUrl)
				{
					unionCase = (Category.XctUrl) Key;
					Url = unionCase.item;
					// The lookup uses a rebuilt XctUrl key from the URL string, so equality of the
					// rebuilt key decides whether the lookup succeeds.
					ContentData = ExportInput.cts[Category.NewXctUrl(Url)];
					if (ContentData is ct_data.Cd_url)
					{
						unionCase0 = (ct_data.Cd_url) ContentData;
						UrlData = unionCase0.item;
						State = 2;
						current = dbImportExport.BuildUrlElement(Transform, Url, UrlData);
						return 1;
					}
					// A URL key whose value is not Cd_url goes to fail2; if that returns, the
					// entry is skipped.
					Sytador_decl.fail2<Unit>("58tvv,.3,5n6n6");
					ContentData = null;
					Url = null;
					this.unionCase = default(Category.XctUrl);
				}
				Key = null;
			}
			// Running out of keys disposes the enumerator and leaves the sequence finished.
			State = 3;
			LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
			@enum = null;
			current = null;
			return 0;
		}
		public override void Close()
		{
			Exception error = null;
			while (this.State != 3)
			{
				try
				{
					if (this.State != 0)
					{
						State = 3;
						LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
					}
					this.State = 3;
					this.current = null;
				}
				catch (Exception e)
				{
					error = e;
				}
			}
			if (error != null)
			{
				throw error;
			}
		}
		public override bool CheckClose
		{
			get
			{
				switch (this.State)
				{
					case 0:
					case 3:
						return false;
					case 1:
					case 2:
						return true;
					default:
						return true;
				}
			}
		}
		[DebuggerNonUserCode]
		public override XElement LastGenerated
		{
			get { return this.current; }
		}
		[DebuggerNonUserCode]
		public override IEnumerator<XElement> GetFreshEnumerator()
		{
			// Per-entry fields start empty so a new enumeration does not see the URL of an earlier
			// one.
			return new UrlContentSequence(this.ExportInput, this.Transform, null, default(Category.XctUrl), null, null, default(ct_data.Cd_url), null, null, 0, null);
		}
	}
	/// <summary>
	/// Invariant-culture formatter for a last-usage date.
	/// </summary>
	internal class GenLastUsageFormatter : FSharpFunc<DateTime, string>
	{
		internal GenLastUsageFormatter()
		{
		}
		public override string Invoke(DateTime x)
		{
			return x.ToString(Misc.date_culture_invariant);
		}
	}
	/// <summary>
	/// Invariant-culture formatter for a date-added value.
	/// </summary>
	internal class GenDateAddedFormatter : FSharpFunc<DateTime, string>
	{
		internal GenDateAddedFormatter()
		{
		}
		public override string Invoke(DateTime x)
		{
			return x.ToString(Misc.date_culture_invariant);
		}
	}
}
