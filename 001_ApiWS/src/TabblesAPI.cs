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
        private void setResponseFormatTextPlain() {
            WebOperationContext c = WebOperationContext.Current;
            c.OutgoingResponse.ContentType = "text/plain; charset=UTF-8";
        }

        // used for tests
        public List<GenericItem> test() {
            List <GenericItem> prefs = new List<GenericItem>();
            prefs.Add( new GenericItem {name = "foo", icon = icon.other, path = "djsl"} );
            prefs.Add(new GenericItem { name = "foo2", icon = icon.other, path = "djsl" });
            return prefs;
        }

        public String GetData(string value)
        {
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
                file_key f = new file_key(filename, isDir);
                ct_key.CtFile c = (ct_key.CtFile) ct_key.NewCtFile(f);
                FSharpList<string> tags = db.tabblesOfCt(db.mergedLocal.LocalDb, DateTime.Now, c);
                return new List<string>(tags); 
            } catch ( Exception e ) {
                MessageBox.Show(e.ToString());
                return new List<string>();
            }
        }
        public void CreateTag(string tagname)
        {
            try
            {
                db.dbCreateTagInWorkspaceWithDefaultColor(tagname.Trim());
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
                return ListModule.ToSeq<string>(db.getLabelTabbles(db.mergedLocal.LocalDb)).ToList();
            }
            catch ( Exception e) {
                MessageBox.Show( e.ToString() );
            }
            return new List<string>(new List<string>());
        }

        private genericIcon toIcon(icon ico) {
            switch (ico)
            {
                case icon.mail : return genericIcon.GiEmail;
                case icon.document : return genericIcon.GiDocument;
                case icon.contract : return genericIcon.GiContact;
                default : return genericIcon.GiOther;
            }
        }

        private db.genericPair toGenericPair(GenericItem generic) {
            return new db.genericPair(generic.path, generic.name, toIcon(generic.icon));
        }

        public void TagMailInTabbles(string name, string path) {
            try {
                var gens = new List<db.genericPair>();
                gens.Add(new db.genericPair(path, name, genericIcon.GiEmail));
                Tabbles_logic.tagGenericsWithTagsToBeChosenByUser<bool>(gens, false);
            }
            catch (Exception e) {
                MessageBox.Show(e.ToString());
            }
        }

        public void TagGenericInTabbles(List<GenericItem> objects)
        {
            var gens = new List<db.genericPair>();
            foreach (GenericItem obj in objects)
            {
                gens.Add(toGenericPair(obj));
            }
            try
            {
                Tabbles_logic.tagGenericsWithTagsToBeChosenByUser<bool>(gens, false);
            }
            catch (Exception e) {
                MessageBox.Show(e.ToString());
            }
        }

        public void TagGenericWithTags(List<GenericItem> objects, List<string> tags)
        {
            var gens = new List<db.genericPair>();
            foreach (GenericItem obj in objects)
            {
                gens.Add(toGenericPair(obj));
            }
            try
            {
                var tags2 = new List<string>();
                foreach (string tag in tags)
                {
                    tags2.Add(tag.Trim());
                }
                db.tagGenericsWithGivenTags(gens, tags2, db.wakeUpThreads.DoNotWakeUpThreads);
            }
            catch (Exception e)
            { 
                MessageBox.Show(e.ToString());
            }
        }


        public List<String> GetDataUsingDataContract(List<String> composite)
        {
            file_key f = new file_key("C:\\abc.pdf", isDirectory: false);
            ct_key.CtFile c1 = (ct_key.CtFile)ct_key.NewCtFile(f);
            List<ct_key> l = new List<ct_key>();
            l.Add(c1);
            return new List<string>();
        }

    }
}
