using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

/// <summary>
/// The popups of the program: a message in a small window at the bottom right of the screen, with
/// optional actions, an icon and the tags it speaks of. Built on popupBeforeDb.showPopupCore.
/// </summary>
public static class popup
{
    public static void showPopup2(string title, string text, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions, popupKind kind, Misc.popupColor color, FSharpOption<ImageSource> icon, FSharpList<phTag> tags)
    {
        popupBeforeDb.showPopupCore(
            FSharpFunc<Unit, int>.FromConverter(_ => tags.Sum(t => t.pgName.Length)),
            title, text, actions, kind, color, icon,
            FSharpFunc<wnd_popup, Unit>.FromConverter(po => RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                // Each tag is shown as a small labelled tabble in the popup's tag panel.
                foreach (var t in tags)
                    po.wpSytador.Children.Add(new Border
                    {
                        Margin = new Thickness(2.0),
                        Padding = new Thickness(4.0, 1.0, 4.0, 1.0),
                        CornerRadius = new CornerRadius(3.0),
                        BorderBrush = Brushes.Gray,
                        BorderThickness = new Thickness(1.0),
                        Child = new TextBlock { Text = t.pgName }
                    });
                return null;
            }))),
            FSharpFunc<Unit, Unit>.FromConverter(_ => null));
    }

    public static void showPopup(string title, string text, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions)
    {
        showPopup2(title, text, actions, popupKind.PkNormal, Misc.popupColor.PopupColorNormal, null, FSharpList<phTag>.Empty);
    }

    public static void showPopupNoLists(string title, string text, popupKind kind, Misc.popupColor color)
    {
        showPopup2(title, text, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, kind, color, null, FSharpList<phTag>.Empty);
    }
}
