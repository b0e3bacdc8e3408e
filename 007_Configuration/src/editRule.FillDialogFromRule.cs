/*
 * Copies one logical rule into the edit-rule window's controls so the user can see and change it.
 * Each optional part of the rule yields a flag that sets the text shown, the part's checkbox and
 * whether its input control is enabled. A part the rule lacks gets an empty string, so no earlier
 * value stays in that field. The target tags are turned into readable names and joined onto a
 * button.
 */
using static Misc;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static Tabbles_decl;
using static Tabbles_decl;
using BelmeVan;


public static partial class editRule
{

    public static void fillEditDialogFromRule(wndEditRule wed, logicalRule ru)
    {
        // An F# None option reaches C# as null, so each "== null" on an option field means the
        // rule does not use that part.
        // An F# list's TailOrNull is null only for the empty list, so this tests for at least one
        // tag; the pattern lists below use the same test.
        wed.chkTabbles.IsChecked = ru.ruTags.TailOrNull != null;

        // Each tag is wrapped as a single-tag set and named in readable-name form, then the names
        // are joined with ", ", so tags A and B show as "A, B".
        string s = ListUtils.aggregateStringList(
            ", ",
            SeqModule.ToList(ru.ruTags.Select(x => stringOfAkForTabble(whatNameForFolderTabble.WhatNameForFolderTabble_readableName, phTabble.NewPts(physicalTabbleSet.NewPtsTag(x.ltcLt))))));
        wed.btnTargetTabble.Content = s;

        // The disk id and the stored path go to getFullPathOrPartialPathIfUnmounted, which builds
        // the folder text.
        wed.lblFolder.Text = ru.ruPath == null ? "" : getFullPathOrPartialPathIfUnmounted(ru.ruPath.Value.rpDiskId, ru.ruPath.Value.rpPathInDbFormat);
        wed.txtFileNamePattern.Text = (ru.ruPatterns.rpnPatterns.TailOrNull == null) ? "" : ListUtils.aggregateStringList(", ", ru.ruPatterns.rpnPatterns);
        wed.txtRegExp.Text = ru.ruRegExp == null ? "" : ru.ruRegExp.Value;
        wed.txtFileNamePatternNeg.Text = 
            (ru.ruPatternsNeg.rpnPatterns.TailOrNull == null) ? 
            "" : ListUtils.aggregateStringList(", ", ru.ruPatternsNeg.rpnPatterns);
        wed.txtFileNamePatternEnd.Text = ru.ruPatternEnd == null ? "" : ru.ruPatternEnd.Value;

        // Each flag is computed once and used for both the checked and the enabled state, so a
        // checkbox and its field always agree.
        bool hasPath = ru.ruPath != null;
        bool hasPattern = ru.ruPatterns.rpnPatterns.TailOrNull != null;
        bool hasPatternNeg = ru.ruPatternsNeg.rpnPatterns.TailOrNull != null;
        bool hasPatternEnd = ru.ruPatternEnd != null;
        bool hasRegExp = ru.ruRegExp != null;

        wed.chkFolder.IsChecked = hasPath;
        wed.chkPattern.IsChecked = hasPattern;
        wed.chkPatternNeg.IsChecked = hasPatternNeg;
        wed.chkPatternEnd.IsChecked = hasPatternEnd;
        wed.chkRegExp.IsChecked = hasRegExp;

        wed.btnFolder.IsEnabled = hasPath;
        wed.txtFileNamePattern.IsEnabled = hasPattern;
        wed.txtFileNamePatternNeg.IsEnabled = hasPatternNeg;
        wed.txtFileNamePatternEnd.IsEnabled = hasPatternEnd;
        wed.txtRegExp.IsEnabled = hasRegExp;
        // The whole-path and whole-word options follow the positive pattern list; the negative
        // pair follows hasPatternNeg.
        wed.chkMatchFullPath.IsEnabled = hasPattern;
        wed.chkWholeWord.IsEnabled = hasPattern;
        wed.chkMatchFullPathNeg.IsEnabled = hasPatternNeg;
        wed.chkWholeWordNeg.IsEnabled = hasPatternNeg;

        // These values are copied even when their pattern list is empty, so the stored setting
        // still shows while disabled.
        wed.chkMatchFullPath.IsChecked = ru.ruPatterns.rpnMatchWholePath;
        wed.chkWholeWord.IsChecked = ru.ruPatterns.rpnWholeWord;
        wed.chkMatchFullPathNeg.IsChecked = ru.ruPatternsNeg.rpnMatchWholePath;
        wed.chkWholeWordNeg.IsChecked = ru.ruPatternsNeg.rpnWholeWord;
        wed.chkOneClickTagging.IsChecked = ru.ruShowPopup;
        // The subfolders setting lives only inside the path record, so with no path it is
        // unchecked and disabled.
        wed.chkSubfolders.IsChecked = ru.ruPath == null ? false : ru.ruPath.Value.rpSubfolders;
        wed.chkSubfolders.IsEnabled = ru.ruPath == null ? false : true;
        wed.btnTargetTabble.IsEnabled = ru.ruTags.TailOrNull != null;
    }
}
