/*
 * Exposes a data table's rows as a lazy sequence of phTabble values, converting each row with
 * tabbleInitDataOfDataRow and, as a side effect, filling the caller's dictionary by idTag. Nothing
 * runs until enumeration, and each enumeration rereads the table and rewrites the dictionary.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.ServiceModel.Web;
using System.ServiceModel;
using DocumentFormat.OpenXml.Packaging;
using TabblesApi;
using System.ServiceModel.Activation;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;


public static partial class sqlServerInterop
{
    internal sealed class AccessibleTabbleSequence : IEnumerable<phTabble>
    {
        private readonly DataTable dtAllTabblesIHaveAccessToWithInitData;
        private readonly Dictionary<int, phTabble> tabbleOfIdTag;

        public AccessibleTabbleSequence(DataTable dtAllTabblesIHaveAccessToWithInitData, Dictionary<int, phTabble> tabbleOfIdTag)
        {
            this.dtAllTabblesIHaveAccessToWithInitData = dtAllTabblesIHaveAccessToWithInitData;
            this.tabbleOfIdTag = tabbleOfIdTag;
        }

        public IEnumerator<phTabble> GetEnumerator()
        {
            foreach (DataRow row in dtAllTabblesIHaveAccessToWithInitData.Rows)
            {
                FSharpOption<logicalTabbleWithInitData> tabbleWithInitDataOption = tabbleInitDataOfDataRow(row);
                // F# None is represented as null, so rows the converter rejects yield nothing and
                // are not recorded.
                if (tabbleWithInitDataOption != null)
                {
                    logicalTabbleWithInitData tabbleWithInitData = tabbleWithInitDataOption.Value;
                    yield return tabbleWithInitData.ltiLt;

                    // This runs only when the consumer asks for the next item, so stopping early
                    // leaves the last yielded tabble unrecorded.
                    if (!row.IsNull("idTag"))
                    {
                        int idTag = (int)row["idTag"];
                        // Indexer assignment means a repeated idTag keeps the later row's tabble.
                        tabbleOfIdTag[idTag] = tabbleWithInitData.ltiLt;
                    }
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
