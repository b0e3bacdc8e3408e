/*
 * Read-only static property that exposes SessionLabels.LabelsByKey, a concurrent map from int keys
 * to F# string lists, under the name gScriptsToVersion.
 */
using System.Collections.Concurrent;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using App.Configuration;
using Microsoft.VisualBasic;

public static class dbUpgrade
{
    public static ConcurrentDictionary<int, FSharpList<string>> gScriptsToVersion
    {
        get { return SessionLabels.LabelsByKey; }
    }
}
