using System;
using System.Runtime.Serialization;

namespace BelmeVan.TabblesServ
{
    /// <summary>The update service's answer about the latest version of the program.</summary>
    [DataContract]
    public class NewVersionData
    {
        [DataMember] public string latestVersion { get; set; }
        [DataMember] public DateTime? buildDateOfLatestVersion { get; set; }
        [DataMember] public string customText { get; set; }
        [DataMember] public string urlToDownloadLatest64bit { get; set; }
        [DataMember] public string urlCompleteChangelog { get; set; }
    }

    /// <summary>The connection service's answer for a login (held by getConnectionStringResult.GcsOk).</summary>
    [DataContract]
    public class serverData
    {
    }
}
