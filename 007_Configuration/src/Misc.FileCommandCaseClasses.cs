/*
 * Declares command and the eighteen cases of command2. Each case is a nested class that passes its
 * tag (0 to 17) to the base constructor and exposes its data as public readonly fields. Equality
 * compares tags first and payloads second, so cases with equal data but different tags never
 * match. Each case's payload property packs its fields into one value, which is what the comparer
 * sees. These partial declarations join the ones that add the factories, tag tests and hashing.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

public static partial class Misc
{
    /// <summary>A command of a program registered for a file type: its verb (Group) and its command line (Label, with %1 or %L for the files).</summary>
    public sealed partial class command
    {
        /// <summary>
        /// Nothing here changes the fields after construction; the properties only return them.
        /// </summary>
        internal readonly string Group_;
        internal readonly string Label_;
        /// <summary>
        /// Neither argument is checked, so a null group or label is stored as given. Ordering and
        /// equality treat null as an ordinary value.
        /// </summary>
        public command(string group, string label) { Group_ = group; Label_ = label; }
        public string Group { get { return Group_; } }
        public string Label { get { return Label_; } }
    }

    /// <summary>The cases of command2, one class each, tagged in declaration order; equality is structural like the hash.</summary>
    public abstract partial class command2
    {
        /// <summary>
        /// The typed overload uses F#'s generic equality comparer, so nested lists and options
        /// compare structurally.
        /// </summary>
        public bool Equals(command2 obj) { return Equals(obj, LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// An argument that is not a command2 becomes null through as and then compares false.
        /// </summary>
        public sealed override bool Equals(object obj) { return Equals(obj as command2); }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var o = obj as command2;
            // A different tag means a different case, so payloads are never compared across cases.
            if (o == null || o._tag != _tag) return false;
            // For C2_enter_dir, each side builds a new tuple, and the tuples compare item1, item2
            // and item3 in turn.
            return comp.Equals(payload, o.payload);
        }

        /// <summary>The payload of a case as one structural value.</summary>
        internal abstract object payload { get; }
        /// <summary>
        /// Tag 0 keeps the command and its files as one tuple, which is also its payload.
        /// </summary>
        public class C2_cmd_line : command2 { public readonly Tuple<command, FSharpList<fileInDbFormat>> item; internal C2_cmd_line(Tuple<command, FSharpList<fileInDbFormat>> item) : base(0) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_enter_dir : command2
        {
            public readonly fileInDbFormat item1; public readonly bool item2; public readonly System.Windows.Point item3;
            internal C2_enter_dir(fileInDbFormat item1, bool item2, System.Windows.Point item3) : base(1) { this.item1 = item1; this.item2 = item2; this.item3 = item3; }
            /// <summary>
            /// A new tuple is built each time payload is read.
            /// </summary>
            internal override object payload { get { return Tuple.Create(item1, item2, item3); } }
        }
        /// <summary>
        /// Tags 2, 4 and 5 carry lists of cts; tags 3 and 7 carry a single ct.
        /// </summary>
        public class C2_special_attach_tabbles_to_cts : command2 { public readonly FSharpList<ctInDbFormat> item; internal C2_special_attach_tabbles_to_cts(FSharpList<ctInDbFormat> item) : base(2) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_special_rename_ct : command2 { public readonly ctInDbFormat item; internal C2_special_rename_ct(ctInDbFormat item) : base(3) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_special_delete_cts : command2 { public readonly FSharpList<ctInDbFormat> item; internal C2_special_delete_cts(FSharpList<ctInDbFormat> item) : base(4) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_special_detach_tabbles_from_cts : command2 { public readonly FSharpList<ctInDbFormat> item; internal C2_special_detach_tabbles_from_cts(FSharpList<ctInDbFormat> item) : base(5) { this.item = item; } internal override object payload { get { return item; } } }
        /// <summary>
        /// Tag 6 holds an FSharpOption, so its program may be None (null); tag 8 below always holds
        /// a string, which may still be null.
        /// </summary>
        public class C2_open_extension_with_program : command2 { public readonly Tuple<FSharpOption<string>, FSharpList<fileInDbFormat>> item; internal C2_open_extension_with_program(Tuple<FSharpOption<string>, FSharpList<fileInDbFormat>> item) : base(6) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_open_with_explorer : command2 { public readonly ctInDbFormat item; internal C2_open_with_explorer(ctInDbFormat item) : base(7) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_open_with_program : command2 { public readonly Tuple<string, FSharpList<fileInDbFormat>> item; internal C2_open_with_program(Tuple<string, FSharpList<fileInDbFormat>> item) : base(8) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_locate_in_explorer : command2 { public readonly fileInDbFormat item; internal C2_locate_in_explorer(fileInDbFormat item) : base(9) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_locate_in_tabbles : command2 { public readonly fileInDbFormat item; internal C2_locate_in_tabbles(fileInDbFormat item) : base(10) { this.item = item; } internal override object payload { get { return item; } } }
        /// <summary>
        /// Tags 11 and 12 carry a bare string as their payload.
        /// </summary>
        public class C2_copy_path_to_clipboard : command2 { public readonly string item; internal C2_copy_path_to_clipboard(string item) : base(11) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_set_wallpaper : command2 { public readonly string item; internal C2_set_wallpaper(string item) : base(12) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_open_folder_of_file : command2 { public readonly fileInDbFormat item; internal C2_open_folder_of_file(fileInDbFormat item) : base(13) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_show_properties_dialog : command2 { public readonly fileInDbFormat item; internal C2_show_properties_dialog(fileInDbFormat item) : base(14) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_open_url_in_browser : command2 { public readonly logicalUrl item; internal C2_open_url_in_browser(logicalUrl item) : base(15) { this.item = item; } internal override object payload { get { return item; } } }
        public class C2_open_generic : command2 { public readonly logicalGeneric item; internal C2_open_generic(logicalGeneric item) : base(16) { this.item = item; } internal override object payload { get { return item; } } }
        /// <summary>
        /// Tag 17 is the last case. A new case needs tag 18 and matching members in the factories,
        /// the tag tests and the hash switch.
        /// </summary>
        public class C2_displayAllShadowFilesInThisFolder : command2 { public readonly fileInDbFormat item; internal C2_displayAllShadowFilesInThisFolder(fileInDbFormat item) : base(17) { this.item = item; } internal override object payload { get { return item; } } }
    }
}
