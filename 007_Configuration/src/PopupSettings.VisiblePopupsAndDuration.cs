/*
 * Holds mutable popup state shared across the assembly: a window list, a default duration and a
 * capacity.
 */
using Microsoft.FSharp.Collections;using System; namespace App.Configuration { static internal class PopupSettings { 
	/// <summary>
	/// These start as an empty F# list, DurLong and zero, and any code in the assembly may reassign
	/// them.
	/// </summary>
	static internal FSharpList<BelmeVan.wnd_popup> Popups = FSharpList<BelmeVan.wnd_popup>.Empty; static internal popupBeforeDb.PopupDuration DefaultDuration = popupBeforeDb.PopupDuration.DurLong; static internal Int32 Capacity = 0;
} } 
