/*
 * Implements the tagging service. It turns incoming paths, names and tag strings into the F# types
 * of the Tabbles core and hands them to database or user-interface routines. Every item becomes a
 * generic content entry built from its path, its name and the user id returned by Misc.getUid.
 * Operations that reach the database or UI catch exceptions, show them in a message box and return
 * normally. Queries answer with an empty list in that case, so callers never see a fault from
 * inside those try blocks.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Linq;

using static Tabbles_decl;

namespace ApiWS
{
    [DataContract]
    public class result {
        [DataMember]
        public String ErrorMessage { get; set; }
        [DataMember]
        public List<String> Results { get; set; }
    }

    [Serializable]
    [DataContract]
    public class GenericItem {
        [DataMember]
        public string path { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public icon icon { get; set; }
    }

    public class strValue
    {
        [DataMember]
        public string Text { get; set; }
    }

    public class TabblesAPI : ITabblesAPI
    {
        /// <summary>
        /// WebOperationContext.Current is set only while a web HTTP request is being handled, so
        /// this must run inside such a call.
        /// </summary>
        private void setResponseFormatTextPlain() {
            WebOperationContext c = WebOperationContext.Current;
            c.OutgoingResponse.ContentType = "text/plain; charset=UTF-8";
        }

        // used for tests
        public List<GenericItem> test() {
            // Returns two fixed items, which lets a client check how GenericItem and icon
            // serialize without touching the database.
            List <GenericItem> prefs = new List<GenericItem>();
            prefs.Add( new GenericItem {name = "foo", icon = icon.other, path = "djsl"} );
            prefs.Add(new GenericItem { name = "foo2", icon = icon.other, path = "djsl" });
            return prefs;
        }

        public String GetData(string value)
        {
            // Reverses the string by filling the copy from the front while reading the input from
            // the back, e.g. "abc" gives "cba".
            char[] c = value.ToCharArray();
            int j = 0;
            for (int i = value.Length - 1; i >= 0; i--)
            {
                c[j++] = value[i];
            }
            return new string(c);
        }

        public List<string> GetTag(string filename, bool isDir) {
            try {
                // The result is an F# option, where None is null. A path that cannot be mapped to
                // a disk id and partial path yields no tags.
                var dp = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(filename);
                if (dp == null) {
                    return new List<string>();
                }
                var c = ctInDbFormat.NewCtFile(new fileInDbFormat(dp.Value.dpaPathInDbFormat, dp.Value.dpaDiskId, isDir));
                // Asks for the merged tags of a one-element list holding just this file. The first
                // argument is a label for the call.
                FSharpList<phTag> tags = dbFunctionsWithTransactions.getTagsOfCtsMerged("api GetTag", FSharpList<ctInDbFormat>.Cons(c, FSharpList<ctInDbFormat>.Empty));
                return tags.Select(t => t.pgName).ToList(); 
            } catch ( Exception e ) {
                MessageBox.Show(e.ToString());
                return new List<string>();
            }
        }
        public void CreateTag(string tagname)
        {
            try
            {
                var uid = Misc.getUid();
                // The name is trimmed first, so " foo " creates "foo". The tag is created under
                // the workspace with the user's generic colour.
                dbFunctionsWithTransactions.createTabble(
                    logiTabble.NewLts(logicalTabbleSet.NewLtsTag(new logiTag(tagname.Trim(), uid.udUid))), uid.udIdColorGeneric, dbFunctionsWithTransactions.parent.ParWorkspace);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        public List<String> GetAllTags()
        {
            try
            {
                var uid = Misc.getUid();
                // ccr runs the lambda against the entity context and returns its result. Rows with
                // a null tag name are dropped.
                return sqlServerInterop.ccr(FSharpFunc<Db.tabblesEntities, List<string>>.FromConverter(dd =>
                {
                    int? noAuth = null;
                    var tags = dd.getTabblesVisibleToUserExceptWs(uid.udUserName, uid.udPassword, ref noAuth, 0, false, false).Where(r => r.tagName != null).Select(r => r.tagName).ToList();
                    // noAuth is filled in by the query through ref and checked only afterwards, so
                    // an authorization failure throws before the list is returned.
                    Misc.failIfNoAuth(noAuth);
                    return tags;
                }));
            }
            catch ( Exception e) {
                MessageBox.Show( e.ToString() );
            }
            // Reached only when the try block threw, since it otherwise returns.
            return new List<string>(new List<string>());
        }

        private ctInDbFormat toCt(string path, string name, userData uid) {
            return ctInDbFormat.NewCtGen(new logicalGeneric(path, uid.udUid, name));
        }

        public void TagMailInTabbles(string name, string path) {
            try {
                var gens = FSharpList<ctInDbFormat>.Cons(toCt(path, name, Misc.getUid()), FSharpList<ctInDbFormat>.Empty);
                Tabbles_logic.tagGenericsWithTagsToBeChosenByUser(gens, false);
            }
            catch (Exception e) {
                MessageBox.Show(e.ToString());
            }
        }

        public void TagGenericInTabbles(List<GenericItem> objects)
        {
            // These steps run before the try, so a failure in getUid or in building the items goes
            // back to the caller instead of a message box. SeqModule.ToList forces the Select to
            // run here.
            var uid = Misc.getUid();
            var gens = SeqModule.ToList(objects.Select(obj => toCt(obj.path, obj.name, uid)));
            try
            {
                Tabbles_logic.tagGenericsWithTagsToBeChosenByUser(gens, false);
            }
            catch (Exception e) {
                MessageBox.Show(e.ToString());
            }
        }

        public void TagGenericWithTags(List<GenericItem> objects, List<string> tags)
        {
            var uid = Misc.getUid();
            var gens = SeqModule.ToList(objects.Select(obj => toCt(obj.path, obj.name, uid)));
            try
            {
                // Each tag is trimmed and tied to the current user id.
                var tags2 = SeqModule.ToList(tags.Select(tag => new phTag(tag.Trim(), uid.udUid)));
                // Unlike TagGenericInTabbles, the tags are applied directly without asking the
                // user, and the items are queued for metadata addition.
                dbFunctionsWithTransactions.tagCtsInDbAndQueueForAddingMetadata("api TagGenericWithTags", gens, tags2);
            }
            catch (Exception e)
            { 
                MessageBox.Show(e.ToString());
            }
        }


        public List<String> GetDataUsingDataContract(List<String> composite)
        {
            ctInDbFormat c1 = ctInDbFormat.NewCtFile(new fileInDbFormat("C:\\abc.pdf", null, false));
            List<ctInDbFormat> l = new List<ctInDbFormat>();
            l.Add(c1);
            return new List<string>();
        }

    }
}
