/*
 * Builds the right-click menu for the items selected in a file panel, filling the ItemsControl
 * `cm` from scratch on each call. Each menu entry is enabled, given a header or wired to a handler
 * depending on whether the list `cts` holds exactly one item and which case that item is: CtUrl,
 * CtGen or CtFile (and, for a file, whether it is a directory). Most actionable entries store a
 * `Misc.command3` pairing the panel `fp` with a `Misc.command2` in their Tag, and their click
 * handler is built from `uid`. The rest capture the selection directly in their handler.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
  [CompilationArgumentCounts(new int[] { 1, 1 ,1 , 1 })]
  public static void fillFileContextMenu(ItemsControl cm, FSharpList<ctInDbFormat> cts, wnd_file_panel fp, Tabbles_decl.userData uid)
  {
    var _lst1 = cts;
    // Clearing first means a menu that is filled again for a new selection does not keep the
    // entries from the previous fill.
    cm.Items.Clear();

    // The selection count as culture-independent text, used below to replace "{N}" in the
    // multi-item headers; for example, three selected items give "3".
    String o = cts.Length.ToString(CultureInfo.InvariantCulture);


    // This pattern (non-empty list whose tail is empty) means exactly one item is selected, and it
    // recurs throughout the method; the open action only appears for a single selection.
    if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
    {
      {
        ctInDbFormat _lst2 = cts.HeadOrDefault;
        // A URL opens in the browser and a generic object opens through its own command, while a
        // file or folder hands its opening entries to AddFileContextMenuItems.
        if (_lst2 != null && _lst2 is ctInDbFormat.CtUrl)
        {
          var _lst3 = ((ctInDbFormat.CtUrl)_lst2);

          //add "open webpage"
          logicalUrl u = _lst3.Item;
          var i2 = new MenuItem();

          i2.Header = Resource1.openbr;
          i2.VerticalAlignment = VerticalAlignment.Center;

          i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_open_url_in_browser(u));
          i2.Click += new RoutedEventHandler(new FileActionInvoker3(uid).Invoke);
          var i = cm.Items.Add(i2);
        }
        else
          if (_lst2 != null && _lst2 is ctInDbFormat.CtGen)
          {
              logicalGeneric g = ((ctInDbFormat.CtGen)_lst2).Item;
              var i2 = new MenuItem();

              i2.Header = Resource1.openbr;
              i2.VerticalAlignment = VerticalAlignment.Center;

              i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_open_generic(g));
              i2.Click += new RoutedEventHandler(new FileActionInvoker4(uid).Invoke);
              var i = cm.Items.Add(i2);
          }
          else
            {
                AddFileContextMenuItems(cm, fp, uid, _lst2, null);
            }
      }
    }

    {
      // The "rega" submenu offers only commands shared by the whole selection: each item is mapped
      // to an optional extension, each extension to a command list, and the lists are combined by
      // ListUtils.intersect into a set that is turned back into a list.
      var i2 = new MenuItem();
      i2.Header = Resource1.rega;

      i2.Click += new RoutedEventHandler(new HandledSetter().Invoke);

      var  _g = ListModule.Map<FSharpOption<string>,FSharpList<Misc.command>>(new CommandsLoader(), ListModule.Map<ctInDbFormat,FSharpOption<string>>(new ContextToOptionalExtension(), cts));
      var _g1 = SetModule.ToList<Misc.command>(ListUtils.intersect<Misc.command>(_g));

      var v2  = ListModule.Map<Misc.command,MenuItem>(new CommandToMenuItemMapper(cts, fp, uid), _g1);

      ListModule.Iterate<MenuItem>(new AppendMenuItemAction(i2), v2);
      // The parent entry is added only when at least one common command exists, so an empty
      // submenu never appears.
      if(v2.Length > 0) {
          var i = cm.Items.Add(i2);
      }
    }

    
    {
      MenuItem i2 = new MenuItem();
      string __1 = Resource1.explorer_menu + "...";
      i2.Header = __1;
      var i = cm.Items.Add(i2);

      Boolean b1;
      // The explorer entry is disabled only when the selection is a single URL; for example, [Url]
      // gives false, while [Url, File] and an empty list both give true.
      if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && _lst1.HeadOrDefault is ctInDbFormat.CtUrl)
      {
        b1 = !ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull);
      }
      else
      {
        b1 = true;
      }

      i2.IsEnabled = b1;
      i2.Click += new RoutedEventHandler(new ContextMenuOpener(cts, fp).Invoke);
    }

    

    // lastExt has three states: null when the selection has more than one distinct extension,
    // Some(null) when its single value is "no extension", and Some(Some ext) when all items share
    // one extension.
    FSharpOption<FSharpOption<string>> lastExt;
    {
        FSharpList<FSharpOption<string>> _exts;
        if ((!(ListModule.IsEmpty<ctInDbFormat>(cts))) && (ListModule.IsEmpty<ctInDbFormat>(cts.TailOrNull)))
        {
            ctInDbFormat _lst2 = cts.HeadOrDefault;
            if (!(_lst2 is ctInDbFormat.CtUrl) && !(_lst2 is ctInDbFormat.CtGen))
            {
                // Any case other than CtUrl or CtGen is cast to CtFile, so a different case would
                // throw InvalidCastException here.
                var _lst3 = ((ctInDbFormat.CtFile)_lst2);

                fileInDbFormat _fi = _lst3.Item;
                var ext = System.IO.Path.GetExtension(_fi.fiPathInDbFormat);

                // Path.GetExtension returns null only for a null path; a file without an extension
                // yields an empty string, which still becomes Some("").
                _exts = FSharpList<FSharpOption<string>>.Cons((string.Equals(ext,null)) ? null : FSharpOption<string>.Some(ext), FSharpList<FSharpOption<string>>.Empty);
            }
            else
            {
                _exts = FSharpList<FSharpOption<string>>.Cons((FSharpOption<string>)null, FSharpList<FSharpOption<string>>.Empty);
            }
        }
        else
        {
            _exts = ListModule.Map<ctInDbFormat, FSharpOption<string>>(new ContextToExtensionSelector(), cts);
        }

        // Duplicates are removed before counting; for example, [".txt", ".txt"] collapses to one
        // entry and produces Some(Some ".txt"), while [".txt", ".pdf"] leaves two entries and sets
        // lastExt to null.
        var _lst4 = ListUtils.removeDuplicates(_exts);
        if(_lst4.Length > 1) {
            lastExt = null;
        } else { lastExt = FSharpOption<FSharpOption<string>>.Some(ListUtils.headSafe2("sds", _lst4)); }
    }

    // Both option layers must be present, so "Open with" appears only when one concrete extension
    // covers the whole selection.
    if (lastExt != null) 
    {
        if (lastExt.Value != null)
        {
            var _lst3 = lastExt.Value.Value;
            var i2 = new MenuItem();

            i2.Header = Resource1.open_with + "...";
            // The files handed to the open-with command are gathered from FileEntryEnumerable over
            // cts, so the command receives both the extension and the file list.
            var files = SeqModule.ToList<fileInDbFormat>(new FileEntryEnumerable(cts, null, null, null, 0, null));
            i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_open_extension_with_program(new Tuple<FSharpOption<string>, FSharpList<fileInDbFormat>>(FSharpOption<string>.Some(_lst3), files)));

            i2.Click += new RoutedEventHandler(new FileActionTrigger(uid).Invoke);
            var i = cm.Items.Add(i2);
        }
    }

    cm.Items.Add(new Separator());

    {
      var i2 = new MenuItem();

        var img = new Image();
        img.Width = (16.0);
        img.Source = Globals.gBitmapPlus16;


        i2.Icon = (img);


        // The attach header depends on the selection: a single URL, generic object, folder or file
        // each get their own text, and anything else uses link6_3 with "{N}" replaced by the
        // count.
        string __2;
         if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
         {
              ctInDbFormat _lst = _lst1.HeadOrDefault;
              if (_lst != null)
              {
                   if(_lst is ctInDbFormat.CtUrl)
                   {
                       __2 = Resource1.link9_3;
                   }
                   else
                   {
                       if (_lst is ctInDbFormat.CtGen)
                       {
                           __2 = Resource1.tagThisObj;
                       }
                       else
                       {
                            ctInDbFormat.CtFile _lst1_ = (ctInDbFormat.CtFile)_lst;
                            fileInDbFormat _lst2_ = _lst1_.Item;
                            if (_lst2_.fiIsDir==true)
                            {
                                __2 = Resource1.link7_3;
                            }
                            else
                            {
                                __2 = Resource1.link8_3;
                            }
                       }
                   }
              }
              else
              {

                  // A single-element list whose head is null falls back to the multi-item text,
                  // with "{N}" replaced by "1".
                  __2 = Resource1.link6_3.Replace("{N}", o);                      
              }
         }
         else
         {
             __2 = Resource1.link6_3.Replace("{N}", o);
         }



      i2.Header = __2;
      // InputGestureText only displays the shortcut next to the header and does not bind the key.
      i2.InputGestureText = "ALT+A";
      // The attach command carries the whole selection, so it works the same way for one item or
      // many.
      i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_special_attach_tabbles_to_cts(cts));

      i2.Click += new RoutedEventHandler(new AttachItemClickHandler(uid).Invoke);
      var i = cm.Items.Add(i2);
    }

    {
      var i2 = new MenuItem();

      var img = new Image();
      img.Width =(16.0);
      img.Source = Globals.gBitmapMinus16;

      i2.Icon = (img);


      // The detach header follows the same case split as the attach header, using the unl*
      // resources.
      string __2;
      if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
      {
          ctInDbFormat _lst = _lst1.HeadOrDefault;
          if (_lst != null)
          {
               if(_lst is ctInDbFormat.CtUrl)
               {
                   __2 = Resource1.unl3_3;
               }
               else
               {
                   if (_lst is ctInDbFormat.CtGen)
                   {
                       __2 = Resource1.untagThisObject;
                   }
                   else
                   {
                        ctInDbFormat.CtFile _lst1_ = (ctInDbFormat.CtFile)_lst;
                        fileInDbFormat _lst2_ = _lst1_.Item;
                        if (_lst2_.fiIsDir==true)
                        {
                            __2 = Resource1.unl1_3;
                        }
                        else
                        {
                            __2 = Resource1.unl2_3;
                        }
                   }
               }
          }
          else
          {

              __2 = Resource1.unl4_3.Replace("{N}", o);                      
          }
      }
      else
      {
          __2 = Resource1.unl4_3.Replace("{N}", o);
      }
      i2.Header = __2;
      i2.InputGestureText = "ALT+V";
      i2.Click += new RoutedEventHandler(new DetachItemClickHandler(uid).Invoke);
      i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_special_detach_tabbles_from_cts(cts));
      var i = cm.Items.Add(i2);
    }

    
    {
      var i2 = new MenuItem();
      // The "more" submenu groups the auto-tagging and shadow-file entries.
      i2.Header = Resource1.more;
      i2.Click += new RoutedEventHandler(new HandledMarker().Invoke);
      var i = cm.Items.Add(i2);





      {
        // The auto-tagging entry is added with no selection check, and its handler receives cts
        // itself.
        var j2 = new MenuItem();
        j2.Header = Resource1.applyAutoTaggingRulesToFolder_2;

        var j = i2.Items.Add(j2);
        j2.Click += new RoutedEventHandler(new AutoTagFolderClickHandler(cts, uid).Invoke);
      }
      var j3 = i2.Items.Add(new Separator());


        // The shadow-file entry's header and its enablement are computed in two separate passes
        // over the same cases; the header says "disk" only for a single directory that
        // Misc.isARootDirectory reports as a root.
        var j5 = new MenuItem();
         if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
         {
             ctInDbFormat _lst = _lst1.HeadOrDefault;
             if (_lst != null)
             {
                 if(_lst is ctInDbFormat.CtFile)
                 {
                     ctInDbFormat.CtFile _lst1_ = (ctInDbFormat.CtFile)_lst;
                     fileInDbFormat _lst2_ = _lst1_.Item;
                     if (_lst2_.fiIsDir == true)
                     {
                         try
                         {
                             {
                                 if (Misc.isARootDirectory(_lst2_.fiDiskId, _lst2_.fiPathInDbFormat))
                                 {
                                     j5.Header = (Resource1.displayAllShadowFilesInThisDisk);
                                 }
                                 else
                                 {
                                     j5.Header = (Resource1.displayAllShadowFilesInThisFolder);
                                 }
                             }
                         }
                         catch (Exception e) when (e is ArgumentException || e is PathTooLongException)
                         {
                             j5.Header = (Resource1.displayAllShadowFilesInThisFolder);
                         }
                     }
                     else
                     {
                         j5.Header = (Resource1.displayAllShadowFilesInThisFolder);
                     }
                 }
                 else
                 {
                     j5.Header = (Resource1.displayAllShadowFilesInThisFolder);
                 }
             }
             else
             {
                 j5.Header = (Resource1.displayAllShadowFilesInThisFolder);
             }
         }
         else
         {
             j5.Header = (Resource1.displayAllShadowFilesInThisFolder);
         }

      var j6 = i2.Items.Add(j5);


         // Only a single directory gets a Tag and a handler; every other selection leaves the
         // entry visible but disabled.
         if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
         {
             ctInDbFormat _lst = _lst1.HeadOrDefault;
             if (_lst != null)
             {
                 if(_lst is ctInDbFormat.CtFile)
                 {
                     ctInDbFormat.CtFile _lst1_ = (ctInDbFormat.CtFile)_lst;
                     fileInDbFormat _lst2_ = _lst1_.Item;
                     if (_lst2_.fiIsDir==true)
                     {
                         j5.Tag = new Misc.command3(fp, Misc.command2.NewC2_displayAllShadowFilesInThisFolder( (_lst2_)));
                         j5.Click += new RoutedEventHandler(new FileActionClickHandler(uid).Invoke);
                     }
                     else
                     {
                         j5.IsEnabled = false;
                     }
                   }
                   else
                   {
                    j5.IsEnabled = false;

                }
             }
             else
             {
                j5.IsEnabled = false;

            }
         }
         else
         {
             j5.IsEnabled = false;

        }
      }

    // The "tabbles of this file" entry and the separator before it exist only for a single
    // selection.
    if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
    {
      ctInDbFormat _lst = _lst1.HeadOrDefault;
      var i3 = cm.Items.Add(new Separator());

      {
        MenuItem j2 = new MenuItem();
        j2.Header = Resource1.tabblesOfThisFile;
        j2.Click += new RoutedEventHandler(new HandledMarker2().Invoke);
        i3 = cm.Items.Add(j2);

        // The submenu contents are not built here: CtMenuFiller receives the item and j2 and is
        // passed to Misc.execInThread.
        Misc.execInThread.Invoke(new CtMenuFiller(fp, uid, _lst, j2));
      }
    }

    cm.Items.Add(new Separator());
    {
      var i2 = new MenuItem();
      // Locate in explorer needs exactly one CtFile item. The handler is attached even when the
      // entry is disabled, but a disabled WPF MenuItem does not raise Click.
      bool b2 = (!(ListModule.IsEmpty<ctInDbFormat>(cts))) && cts.HeadOrDefault is ctInDbFormat.CtFile && (ListModule.IsEmpty<ctInDbFormat>(cts.TailOrNull));
      i2.Header = Resource1.locatewe;
      i2.IsEnabled = b2;
      if (b2)
      {
          var fw = (ctInDbFormat.CtFile)cts.HeadOrDefault;
          i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_locate_in_explorer(fw.Item));
      }
      i2.Click += new RoutedEventHandler(new FileActionMenuHandler(uid).Invoke);
      var i3 = cm.Items.Add(i2);
    }

    {
      var i2 = new MenuItem();
      var j1 =Resource1.locateInTabbles;
      i2.ToolTip = Resource1.openco;
      i2.Header = j1;
      // A single URL or generic item leaves this entry enabled but with no Tag and no handler;
      // only a multi-item or empty selection disables it.
      if ((!(ListModule.IsEmpty<ctInDbFormat>(cts))) && (ListModule.IsEmpty<ctInDbFormat>(cts.TailOrNull)))
      {
          if (cts.HeadOrDefault is ctInDbFormat.CtFile fw)
          {
              i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_locate_in_tabbles( (fw.Item)));
              i2.Click += new RoutedEventHandler(new FileActionItemHandler(uid).Invoke);
          }
      }
      else
      {
          i2.IsEnabled = false;
      }

      var i3 = cm.Items.Add(i2);
    }

    var i31 = cm.Items.Add(new Separator());

    {
      var i2 = new MenuItem();
      var j1 = Resource1.cut;
      i2.Header = (j1);
      i2.InputGestureText = "CTRL+X";
      var i = cm.Items.Add(i2);
      // Cut and copy each capture the selection list directly instead of going through a command
      // Tag.
      i2.Click += new RoutedEventHandler(new ClipboardCopyAction(cts).Invoke);
    }
    {
      var i2 = new MenuItem();
      i2.Header = Resource1.copy;

      i2.InputGestureText = "CTRL+C";
      var i = cm.Items.Add(i2);
      i2.Click += new RoutedEventHandler(new ClipboardCopyAltAction(cts).Invoke);
    }
    {
        // Paste and create-shortcut are added only for a single directory; for any other selection
        // they are left out rather than disabled.
        if ((!(ListModule.IsEmpty<ctInDbFormat>(cts))) && (ListModule.IsEmpty<ctInDbFormat>(cts.TailOrNull)))
        {
            if (cts.HeadOrDefault is ctInDbFormat.CtFile fw)
            {
                if (fw.Item.fiIsDir)
                {
                    var i2 = new MenuItem();

                    i2.Header = (Resource1.paste);
                    i2.InputGestureText = "CTRL+V";
                    var i = cm.Items.Add(i2);
                    i2.Click += new RoutedEventHandler(new PasteFilesAction(fw.Item).Invoke);

                    var i3 = new MenuItem();
                    i3.Header = (Resource1.createShortcutToFolderShort);
                    i = cm.Items.Add(i3);
                    i3.Click += new RoutedEventHandler(new ShortcutItemClickHandler(fp, uid, fw.Item).Invoke);
                }
            }
        }
    }

    cm.Items.Add(new Separator());
    {
      var i2 = new MenuItem();
      string a1 = Resource1.rename;

      i2.InputGestureText ="F2";
      i2.Header = a1;
      // Rename works on any single item, whatever its case, and stores that item in the command.
      if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
      {
          ctInDbFormat _lst = _lst1.HeadOrDefault;


          i2.IsEnabled = true;

          i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_special_rename_ct( _lst));
          i2.Click += new RoutedEventHandler(new RenameItemClickHandler(uid).Invoke);
      }
      else
      {
          i2.IsEnabled = false;
      }
      var i3 = cm.Items.Add(i2);
    }
    {
      var i2 = new MenuItem();

      i2.Header = Resource1.delete;

      // Delete is always enabled and acts on the full selection; Key.Delete.ToString() yields
      // "Delete" as the displayed gesture.
      i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_special_delete_cts(cts));
      i2.InputGestureText = Key.Delete.ToString();
      i2.Click += new RoutedEventHandler(new DeleteItemClickHandler(uid).Invoke);
      var i = cm.Items.Add(i2);
    }
    {
      var i2 = new MenuItem();
      var a1 = Resource1.properties;
      i2.Header = a1;
      // Properties is enabled for a single CtFile, folders included, and its handler is attached
      // in every case.
      if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
      {
          ctInDbFormat _lst = _lst1.HeadOrDefault;

          if(_lst is ctInDbFormat.CtFile)
          {
              ctInDbFormat.CtFile _lst1_ = (ctInDbFormat.CtFile)_lst;

              fileInDbFormat _lst2 = _lst1_.Item;

              i2.IsEnabled = true;
                i2.Tag = new Misc.command3(fp, Misc.command2.NewC2_show_properties_dialog(_lst2) );
          }
          else
          {
              i2.IsEnabled = false;
          }
      }
      else
      {
          i2.IsEnabled = false;
      }
      i2.Click += new RoutedEventHandler(new PropertiesItemClickHandler(uid).Invoke);

      var i3 = cm.Items.Add(i2);
    }

    cm.Items.Add(new Separator());
    {
      var i2 = new MenuItem();


      var img= new Image();
      img.Width =(16.0);
      img.Source =Globals.gBitmapCloud ;

      i2.Icon = (img);
      i2.Header = Resource1.folderSynchronization;
      var i = cm.Items.Add(i2);

      bool _1;

       // Folder synchronization is enabled only for a single directory. The same check is repeated
       // below so the click handler is attached only in that case.
       if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
       {
           ctInDbFormat _lst = _lst1.HeadOrDefault;

           if (_lst != null && _lst is ctInDbFormat.CtFile)
           {
                ctInDbFormat.CtFile _lst1_ = (ctInDbFormat.CtFile)_lst;
                _1 = _lst1_.Item.fiIsDir;
           }
           else
           {
                _1 = false;
           }
       }
       else
       {
            _1 = false;
       }

      i2.IsEnabled = (_1);

       if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
       {
           ctInDbFormat _lst = _lst1.HeadOrDefault;

           if (_lst != null && _lst is ctInDbFormat.CtFile)
           {
               ctInDbFormat.CtFile _lst1_ = (ctInDbFormat.CtFile)_lst;
               fileInDbFormat _lst2 = _lst1_.Item;

                if (_lst2.fiIsDir == true)
                {
                    i2.Click += new RoutedEventHandler(new FolderSyncItemClickHandler(fp, uid, _lst2).Invoke);
                }
         }
     }
    }

    {
      var i2 = new MenuItem();
      i2.Header = Resource1.advanced;
      // The advanced entry's click handler is registered through an F# event wrapper built from
      // add, remove and converter objects that are bound to i2.
      Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AdvancedItemAddHandler(i2), new AdvancedItemRemoveHandler(i2), new AdvancedItemHandlerConverter()).AddHandler(new RoutedEventHandler(new AdvancedItemClickHandler().Invoke));

      var i = cm.Items.Add(i2);
      var j4 = new MenuItem();
      if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
      {
          ctInDbFormat _lst = _lst1.HeadOrDefault;
          // `CtGen || !CtUrl` reduces to "not a URL", so the copy-URL header appears only for a
          // single URL; every other case shows the copy-path header.
          if(_lst is ctInDbFormat.CtGen || !(_lst is ctInDbFormat.CtUrl))
          {
               j4.Header = (Resource1.copypa);
          }
          else
          {
               j4.Header = (Resource1.copyu);
          }
     }
     else
     {
         j4.Header = (Resource1.copypa);
     }


      // Copy-path puts luUrl on the clipboard for a URL, and for a file puts the full path, or a
      // partial path when the disk is unmounted; a generic item or a multi-item selection disables
      // the entry.
      if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
      {
          ctInDbFormat _lst = _lst1.HeadOrDefault;
          if(!(_lst is ctInDbFormat.CtFile))
          {
              if(_lst is ctInDbFormat.CtGen)
              {
                  j4.IsEnabled = false;
              }
              else
              {
                  ctInDbFormat.CtUrl _url = ((ctInDbFormat.CtUrl)_lst);
                  logicalUrl k = _url.Item;
                  j4.Tag = new Misc.command3(fp,Misc.command2.NewC2_copy_path_to_clipboard(k.luUrl));
                  j4.Click += new RoutedEventHandler(new CopyPathItemClickHandler(uid).Invoke);
              }
          }
          else
          {
              ctInDbFormat.CtFile _file = ((ctInDbFormat.CtFile)_lst);
              fileInDbFormat v = _file.Item;
              var pa = Misc.getFullPathOrPartialPathIfUnmounted(v.fiDiskId, v.fiPathInDbFormat);
              j4.Tag = new Misc.command3(fp,Misc.command2.NewC2_copy_path_to_clipboard(pa));
              // Unlike the URL branch, the file branch goes through CopyDirPathItemClickHandler,
              // which receives uid together with the event's sender and args.
              j4.Click += (sender, e) => CopyDirPathItemClickHandler(uid, sender, e);
          }
     }
     else
     {
         j4.IsEnabled = false;
    }
     var _1 = i2.Items.Add(j4);
      var j5 = new MenuItem();
      if ((!(ListModule.IsEmpty<ctInDbFormat>(_lst1))) && (ListModule.IsEmpty<ctInDbFormat>(_lst1.TailOrNull)))
      {
          ctInDbFormat _lst = _lst1.HeadOrDefault;
          if(_lst is ctInDbFormat.CtFile)
          {
              var _file = ((ctInDbFormat.CtFile)_lst);
              fileInDbFormat _lst2 = _file.Item;
              // The lambda captures the file item and the panel and ignores the sender and event
              // args; any case other than a single CtFile, folders included, disables the entry.
              j5.Click += (sender, e) => SeeDiskItemClickHandler(_lst2, fp);
          }
          else
          {

              j5.IsEnabled = false;

          }

      }
      else{
          {
              j5.IsEnabled = false;

          }
      }


      // The header is set after the enablement logic and is the same in every case.
      j5.Header = (Resource1.seeWhichDiskContainsThisFile);
      var _2 = i2.Items.Add(j5);
    }
  }
}
