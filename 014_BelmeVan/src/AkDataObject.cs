/*
 * Holds a list of akAndParent values, an untyped ct object and a whereDidTheDragStart value; the
 * constructor stores each argument unchanged in public fields.
 */
using System.Windows.Controls;
using static Tabbles_decl;
using Microsoft.FSharp.Collections;

namespace BelmeVan
{   public class AkDataObject
    {
        public FSharpList<akAndParent> aks;
        public object ct;
        public whereDidTheDragStart wdt;
        public AkDataObject(FSharpList<akAndParent> aks, object ct, whereDidTheDragStart wdt)
        {
            this.aks = aks;
            this.ct = ct;
            this.wdt = wdt;
        }
    }
}
