/*
 * Declares three serializable F# unit-to-unit function objects nested in mainRec. The first holds
 * a file panel and an optional point, both set by its constructor. The other two hold no state.
 */
using System;
using System.Collections.Generic;
using Db;
using System.ServiceModel;
using System.ServiceModel.Web;
using Microsoft.FSharp.Core;
using Xceed.Wpf.Toolkit;
using BelmeVan;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Transactions;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using TModel = System.Collections.Generic.Dictionary<System.Tuple<string, string>, System.Tuple<bool, System.Text.RegularExpressions.Regex, object>>;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Runtime;
using Microsoft.Win32;
using System.Windows.Shell;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

public static partial class mainRec
{
    [global::System.Serializable]
    internal partial class SmoothScrollStateThunk : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel Panel;

        /// <summary>
        /// An F# option whose None is null, so check it against null before reading Value.
        /// </summary>
        public FSharpOption<Point> posBody;

        /// <summary>
        /// Stores both arguments exactly as given, with no checks, so a null panel or a None point
        /// is kept.
        /// </summary>
        internal SmoothScrollStateThunk(wnd_file_panel Panel, FSharpOption<Point> posBody)
        {
            this.Panel = Panel;
            this.posBody = posBody;
            return;
        }
    }

    [global::System.Serializable]
    internal partial class DropActionThunk : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Takes no arguments and keeps no fields.
        /// </summary>
        internal DropActionThunk()
        {
            return;
        }


    }

    [global::System.Serializable]
    internal partial class EmptyUnitThunk : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Like the one above, this constructor sets nothing.
        /// </summary>
        internal EmptyUnitThunk()
        {
            return;
        }


    }
}
