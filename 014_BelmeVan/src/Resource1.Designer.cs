namespace BelmeVan {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The texts are in Resource1.resx, embedded as "BelmeVan.Resource1.resources".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource1 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resource1() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BelmeVan.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        private static string S(string name) => ResourceManager.GetString(name, resourceCulture);
        
        public static string aborted => S("aborted");
        public static string about_tabbles => S("about_tabbles");
        public static string activationKeysYouSuppliedN => S("activationKeysYouSuppliedN");
        public static string actKeysIgnoredBecauseAlreadyUsed => S("actKeysIgnoredBecauseAlreadyUsed");
        public static string actKeysIgnoredBecauseInvalid => S("actKeysIgnoredBecauseInvalid");
        public static string add_internet => S("add_internet");
        public static string addTabbles => S("addTabbles");
        public static string advanced => S("advanced");
        public static string aFolderCannotBeInMoreThanOneSyncGroup => S("aFolderCannotBeInMoreThanOneSyncGroup");
        public static string allTaggedFiles => S("allTaggedFiles");
        public static string alphabetical_r => S("alphabetical_r");
        public static string already_assoc10 => S("already_assoc10");
        public static string already_assoc11_2 => S("already_assoc11_2");
        public static string already_assoc4_2 => S("already_assoc4_2");
        public static string already_assoc7 => S("already_assoc7");
        public static string alsoUntagInsideFolder => S("alsoUntagInsideFolder");
        public static string ambig => S("ambig");
        public static string anewin => S("anewin");
        public static string anewv => S("anewv");
        public static string answerUsedForOtherFolders => S("answerUsedForOtherFolders");
        public static string appliedRulesHistory_2 => S("appliedRulesHistory_2");
        public static string applyAutoTaggingRulesToFolder_2 => S("applyAutoTaggingRulesToFolder_2");
        public static string areYouSureD1 => S("areYouSureD1");
        public static string areYouSureD2 => S("areYouSureD2");
        public static string atab => S("atab");
        public static string autoTaggingUndone_2 => S("autoTaggingUndone_2");
        public static string canceled => S("canceled");
        public static string cann1 => S("cann1");
        public static string cannotDropGenIntoFolder => S("cannotDropGenIntoFolder");
        public static string cannotDropUrlIntoFolder => S("cannotDropUrlIntoFolder");
        public static string cannotgo2_q => S("cannotgo2_q");
        public static string cannotgo_q => S("cannotgo_q");
        public static string cannotlink2_2 => S("cannotlink2_2");
        public static string cannotlink_2 => S("cannotlink_2");
        public static string cannotOpenFolderOnDetachedDIsk2 => S("cannotOpenFolderOnDetachedDIsk2");
        public static string cannotPasteTabbleInto => S("cannotPasteTabbleInto");
        public static string cannotRemoveFromParentBecauseWorkspaceIsTheOnlyParent => S("cannotRemoveFromParentBecauseWorkspaceIsTheOnlyParent");
        public static string cannotUntag => S("cannotUntag");
        public static string checkfo => S("checkfo");
        public static string clickForMoreInfo => S("clickForMoreInfo");
        public static string clickHereForDetails_2r => S("clickHereForDetails_2r");
        public static string clip_empty_2 => S("clip_empty_2");
        public static string clip_invalid => S("clip_invalid");
        public static string close3 => S("close3");
        public static string close_tabble => S("close_tabble");
        public static string closeAllButThis => S("closeAllButThis");
        public static string closeTabble => S("closeTabble");
        public static string collapseSidePanel_2 => S("collapseSidePanel_2");
        public static string combine2 => S("combine2");
        public static string combinen => S("combinen");
        public static string combineTabble => S("combineTabble");
        public static string completed => S("completed");
        public static string computer => S("computer");
        public static string confirm => S("confirm");
        public static string confirmdel => S("confirmdel");
        public static string confirmdeleteFileExplanation => S("confirmdeleteFileExplanation");
        public static string confirmDeleteTabble2 => S("confirmDeleteTabble2");
        public static string confirmDeleteTabble3 => S("confirmDeleteTabble3");
        public static string confirmDeleteUsers => S("confirmDeleteUsers");
        public static string copy => S("copy");
        public static string copyInternetAddressAndPressPaste => S("copyInternetAddressAndPressPaste");
        public static string copypa => S("copypa");
        public static string copyu => S("copyu");
        public static string couldNotInitializeGlobalAltC => S("couldNotInitializeGlobalAltC");
        public static string create => S("create");
        public static string createShortcutToFolderShort => S("createShortcutToFolderShort");
        public static string ctrlToCopy => S("ctrlToCopy");
        public static string cut => S("cut");
        public static string database => S("database");
        public static string databaseLabel => S("databaseLabel");
        public static string dbexpo => S("dbexpo");
        public static string del3 => S("del3");
        public static string delete => S("delete");
        public static string deletedNRules_2 => S("deletedNRules_2");
        public static string deletet => S("deletet");
        public static string deselect_all_files => S("deselect_all_files");
        public static string destFolderIsInDetachedDisk => S("destFolderIsInDetachedDisk");
        public static string detach_tabble_from_file_2 => S("detach_tabble_from_file_2");
        public static string detached1_2r => S("detached1_2r");
        public static string detached3_2 => S("detached3_2");
        public static string disableThesePopups => S("disableThesePopups");
        public static string diskDetachedOperationNotCompleted => S("diskDetachedOperationNotCompleted");
        public static string displayAllShadowFilesInThisDisk => S("displayAllShadowFilesInThisDisk");
        public static string displayAllShadowFilesInThisFolder => S("displayAllShadowFilesInThisFolder");
        public static string dragDropFailed => S("dragDropFailed");
        public static string drive_detected => S("drive_detected");
        public static string droppednr => S("droppednr");
        public static string editOneRule => S("editOneRule");
        public static string eitherFolderOrPattern => S("eitherFolderOrPattern");
        public static string enter_folder => S("enter_folder");
        public static string enter_reg => S("enter_reg");
        public static string error => S("error");
        public static string errorOpeningContextMenu => S("errorOpeningContextMenu");
        public static string exit_tabbles => S("exit_tabbles");
        public static string expandChildren => S("expandChildren");
        public static string expirationDate => S("expirationDate");
        public static string explorer_menu => S("explorer_menu");
        public static string exportDatabase => S("exportDatabase");
        public static string favorites => S("favorites");
        public static string file_sorting => S("file_sorting");
        public static string file_view => S("file_view");
        public static string filesTaggedAuto_6r => S("filesTaggedAuto_6r");
        public static string fold_msg_2 => S("fold_msg_2");
        public static string fold_msg_4_2 => S("fold_msg_4_2");
        public static string fold_msg_6 => S("fold_msg_6");
        public static string fold_msg_8_2 => S("fold_msg_8_2");
        public static string folderMenu => S("folderMenu");
        public static string foldersUntaggedAsRequested => S("foldersUntaggedAsRequested");
        public static string folderSynchronization => S("folderSynchronization");
        public static string freeVersion_2 => S("freeVersion_2");
        public static string gotoNextPage => S("gotoNextPage");
        public static string gotoPreviousPage => S("gotoPreviousPage");
        public static string groupCouldNotBeCreated => S("groupCouldNotBeCreated");
        public static string groups => S("groups");
        public static string havenSelectedAnyFileOrTabble => S("havenSelectedAnyFileOrTabble");
        public static string importOldDatabase => S("importOldDatabase");
        public static string importResult => S("importResult");
        public static string inco => S("inco");
        public static string infoLong => S("infoLong");
        public static string infoShort => S("infoShort");
        public static string interna => S("interna");
        public static string internetDownOrSqlServerDown => S("internetDownOrSqlServerDown");
        public static string is_a_folder => S("is_a_folder");
        public static string itemstotal2 => S("itemstotal2");
        public static string keyp => S("keyp");
        public static string labelNotSpe_2 => S("labelNotSpe_2");
        public static string languageMenu => S("languageMenu");
        public static string licenseExpired => S("licenseExpired");
        public static string licenseExpiredText => S("licenseExpiredText");
        public static string licenseTooOldForThisVersion => S("licenseTooOldForThisVersion");
        public static string licenseTooOldText => S("licenseTooOldText");
        public static string licenseUsedByMoreThanOneUser2 => S("licenseUsedByMoreThanOneUser2");
        public static string licenseViolation => S("licenseViolation");
        public static string link6_3 => S("link6_3");
        public static string link7_3 => S("link7_3");
        public static string link8_3 => S("link8_3");
        public static string link9_3 => S("link9_3");
        public static string locateInTabbles => S("locateInTabbles");
        public static string locatewe => S("locatewe");
        public static string logInAsDifferentUser => S("logInAsDifferentUser");
        public static string manual => S("manual");
        public static string more => S("more");
        public static string moreThanOneShortcutFolderSelected => S("moreThanOneShortcutFolderSelected");
        public static string moveFilePathInDatabase => S("moveFilePathInDatabase");
        public static string namea => S("namea");
        public static string needToSelectAFolder => S("needToSelectAFolder");
        public static string newFolder => S("newFolder");
        public static string newWindow => S("newWindow");
        public static string no => S("no");
        public static string no_file_selected => S("no_file_selected");
        public static string no_files_match => S("no_files_match");
        public static string noMountedDiskWithLetter => S("noMountedDiskWithLetter");
        public static string noPermissionToDeleteTags => S("noPermissionToDeleteTags");
        public static string noPermissionToRenameTabble => S("noPermissionToRenameTabble");
        public static string noPermissionToRenameTags => S("noPermissionToRenameTags");
        public static string noRuleSelected => S("noRuleSelected");
        public static string noShadowFilesFound => S("noShadowFilesFound");
        public static string not_available => S("not_available");
        public static string noTabbleFoundMatchingText => S("noTabbleFoundMatchingText");
        public static string noTabbleSel => S("noTabbleSel");
        public static string nTabblesCopiedToClipboard => S("nTabblesCopiedToClipboard");
        public static string ok => S("ok");
        public static string oneClickTagging => S("oneClickTagging");
        public static string onlyAutoTagOneFolder => S("onlyAutoTagOneFolder");
        public static string onlyRenameOneFile => S("onlyRenameOneFile");
        public static string opeco => S("opeco");
        public static string open_ => S("open_");
        public static string open_with => S("open_with");
        public static string openbr => S("openbr");
        public static string openco => S("openco");
        public static string openTabble => S("openTabble");
        public static string openw_2 => S("openw_2");
        public static string operationResult => S("operationResult");
        public static string otherErrorsN => S("otherErrorsN");
        public static string parentFolderDoesNotExist => S("parentFolderDoesNotExist");
        public static string paste => S("paste");
        public static string pickf => S("pickf");
        public static string picture_viewer => S("picture_viewer");
        public static string properties => S("properties");
        public static string put_n_files_in_m_tabbles => S("put_n_files_in_m_tabbles");
        public static string put_n_files_in_tabble => S("put_n_files_in_tabble");
        public static string put_url_in_m_tabbles => S("put_url_in_m_tabbles");
        public static string put_url_in_tabble => S("put_url_in_tabble");
        public static string putTabbleInNTabbles => S("putTabbleInNTabbles");
        public static string putTabbleInTabble_w => S("putTabbleInTabble_w");
        public static string question => S("question");
        public static string quick_open_tabbles_shortc => S("quick_open_tabbles_shortc");
        public static string recentlyTaggedFiles => S("recentlyTaggedFiles");
        public static string reena => S("reena");
        public static string refresh => S("refresh");
        public static string reg_basic => S("reg_basic");
        public static string reg_business => S("reg_business");
        public static string reg_corporate => S("reg_corporate");
        public static string reg_home => S("reg_home");
        public static string reg_student => S("reg_student");
        public static string rega => S("rega");
        public static string regExpInvalid => S("regExpInvalid");
        public static string releasingDevice => S("releasingDevice");
        public static string remove_tabble_from_this_object => S("remove_tabble_from_this_object");
        public static string removeTabbleFromParent => S("removeTabbleFromParent");
        public static string removeTabbleFromParentSic => S("removeTabbleFromParentSic");
        public static string removeTabbles => S("removeTabbles");
        public static string ren1 => S("ren1");
        public static string rename => S("rename");
        public static string reportBug => S("reportBug");
        public static string ruleAndSubfolders => S("ruleAndSubfolders");
        public static string ruleDeleted => S("ruleDeleted");
        public static string ruleDoesNothing => S("ruleDoesNothing");
        public static string ruleIn => S("ruleIn");
        public static string ruleNameContains => S("ruleNameContains");
        public static string ruleNameDoesNotContain => S("ruleNameDoesNotContain");
        public static string ruleNameEndsWith => S("ruleNameEndsWith");
        public static string ruleNameMatches => S("ruleNameMatches");
        public static string ruleOr => S("ruleOr");
        public static string rulePopup => S("rulePopup");
        public static string rules_2 => S("rules_2");
        public static string runRulesNow => S("runRulesNow");
        public static string same_dir => S("same_dir");
        public static string search_tabbles_2 => S("search_tabbles_2");
        public static string seeWhichDiskContainsThisFile => S("seeWhichDiskContainsThisFile");
        public static string selectAdUsersToImport => S("selectAdUsersToImport");
        public static string selectedBothFilesAndTabbles => S("selectedBothFilesAndTabbles");
        public static string selectedMoreThanOneDir => S("selectedMoreThanOneDir");
        public static string selectSyncGroup => S("selectSyncGroup");
        public static string serialNotValid => S("serialNotValid");
        public static string serverCouldNotBeContacted2 => S("serverCouldNotBeContacted2");
        public static string serverInfo => S("serverInfo");
        public static string serverLabel => S("serverLabel");
        public static string serverNotSpecified => S("serverNotSpecified");
        public static string setLabelForThisDisk => S("setLabelForThisDisk");
        public static string shareAllTabbles => S("shareAllTabbles");
        public static string sharing => S("sharing");
        public static string size => S("size");
        public static string sizeKB => S("sizeKB");
        public static string someFilePathWouldBecomeTooLong => S("someFilePathWouldBecomeTooLong");
        public static string someTabbleDoesNotExistAnymore => S("someTabbleDoesNotExistAnymore");
        public static string someUsersNotDeletedNotInYourOrg => S("someUsersNotDeletedNotInYourOrg");
        public static string someUsersYouTriedToModifyAreNotInYourOrg => S("someUsersYouTriedToModifyAreNotInYourOrg");
        public static string sortingNFiles => S("sortingNFiles");
        public static string sourceAndDestinationNamesEqual => S("sourceAndDestinationNamesEqual");
        public static string specif => S("specif");
        public static string sqlUserNameNotSpecified => S("sqlUserNameNotSpecified");
        public static string sqlUserPwdNotSpecified => S("sqlUserPwdNotSpecified");
        public static string String21 => S("String21");
        public static string String47_r => S("String47_r");
        public static string subtr2_2 => S("subtr2_2");
        public static string subtractTabble => S("subtractTabble");
        public static string success => S("success");
        public static string systemTabble => S("systemTabble");
        public static string tabble_is_special_detach_2 => S("tabble_is_special_detach_2");
        public static string tabbleDoesNotExistAnymore => S("tabbleDoesNotExistAnymore");
        public static string tabbleMovedToWorkspace => S("tabbleMovedToWorkspace");
        public static string tabblerena => S("tabblerena");
        public static string tabbles => S("tabbles");
        public static string tabblesCannotManageDoubleSlash => S("tabblesCannotManageDoubleSlash");
        public static string tabblesDeleted => S("tabblesDeleted");
        public static string tabblesForum => S("tabblesForum");
        public static string tabblesHomePage => S("tabblesHomePage");
        public static string tabblesNotDeletedPermissions => S("tabblesNotDeletedPermissions");
        public static string tabblesOfThisFile => S("tabblesOfThisFile");
        public static string tabblesPwdNotSpecified => S("tabblesPwdNotSpecified");
        public static string tabblesUserNotFound => S("tabblesUserNotFound");
        public static string tabblesUserNotSpecified => S("tabblesUserNotSpecified");
        public static string tagFsT => S("tagFsT");
        public static string tagFsTs => S("tagFsTs");
        public static string tagFT => S("tagFT");
        public static string tagFTs => S("tagFTs");
        public static string tagged => S("tagged");
        public static string taggingNotDoneFilePathTooLong => S("taggingNotDoneFilePathTooLong");
        public static string taggingNotDoneInsufficientPermissions => S("taggingNotDoneInsufficientPermissions");
        public static string taggingNotDoneYouDontHavePermissionToTagFiles => S("taggingNotDoneYouDontHavePermissionToTagFiles");
        public static string tagThisObj => S("tagThisObj");
        public static string tasks_2 => S("tasks_2");
        public static string the_clip_does_not_2 => S("the_clip_does_not_2");
        public static string theGivenEmailIsNotTagged => S("theGivenEmailIsNotTagged");
        public static string theListOfActivationKeysIsEmpty => S("theListOfActivationKeysIsEmpty");
        public static string theop => S("theop");
        public static string thereIsNoDeletedRuleToRecover => S("thereIsNoDeletedRuleToRecover");
        public static string thisaddr2 => S("thisaddr2");
        public static string toDisableThesePopups => S("toDisableThesePopups");
        public static string toSeeChildrenRefreshWindow => S("toSeeChildrenRefreshWindow");
        public static string undo => S("undo");
        public static string undone => S("undone");
        public static string unl1_3 => S("unl1_3");
        public static string unl2_3 => S("unl2_3");
        public static string unl3_3 => S("unl3_3");
        public static string unl4_3 => S("unl4_3");
        public static string unlink_this_ta_3 => S("unlink_this_ta_3");
        public static string unlink_this_ta_dir_2 => S("unlink_this_ta_dir_2");
        public static string unlink_this_ta_url_2 => S("unlink_this_ta_url_2");
        public static string unlinked_3 => S("unlinked_3");
        public static string untaggedAsRequested => S("untaggedAsRequested");
        public static string untaggingNotDoneInsufficientPermissions => S("untaggingNotDoneInsufficientPermissions");
        public static string untaggingNotDoneYouDontHavePermissionToUntagFiles => S("untaggingNotDoneYouDontHavePermissionToUntagFiles");
        public static string untagThisObject => S("untagThisObject");
        public static string userLabel => S("userLabel");
        public static string users => S("users");
        public static string usersActivatedN => S("usersActivatedN");
        public static string usersImported => S("usersImported");
        public static string usersSkippedBecauseEmailAlreadyExists => S("usersSkippedBecauseEmailAlreadyExists");
        public static string usersSkippedBecauseNotInYourOrgN => S("usersSkippedBecauseNotInYourOrgN");
        public static string usersSkippedBecauseUsernameAlreadyExists => S("usersSkippedBecauseUsernameAlreadyExists");
        public static string usersYouAskedToActivateN => S("usersYouAskedToActivateN");
        public static string version => S("version");
        public static string viewCompact => S("viewCompact");
        public static string viewDetails => S("viewDetails");
        public static string viewLargeIcons => S("viewLargeIcons");
        public static string viewMediumIcons => S("viewMediumIcons");
        public static string viewUltraCompact => S("viewUltraCompact");
        public static string viewVeryLargeIcons => S("viewVeryLargeIcons");
        public static string waitingForServer => S("waitingForServer");
        public static string watchAVideoTutorial => S("watchAVideoTutorial");
        public static string whichPage => S("whichPage");
        public static string workspace => S("workspace");
        public static string yes => S("yes");
        public static string you_havent => S("you_havent");
        public static string youare => S("youare");
        public static string youAreNotSupervisor => S("youAreNotSupervisor");
        public static string youCanNowRestartTabblesToLoginAsDifferentUser => S("youCanNowRestartTabblesToLoginAsDifferentUser");
        public static string youHaventSelectedAnyUser => S("youHaventSelectedAnyUser");
        public static string youHaventSetAUniqueNameForThisDisk => S("youHaventSetAUniqueNameForThisDisk");
        public static string youMayNotDeleteGroup => S("youMayNotDeleteGroup");
        public static string yourWindowsClipboardIsNotWorkingAtThisTime => S("yourWindowsClipboardIsNotWorkingAtThisTime");
        public static string youSelectedNUsersToBeActivated => S("youSelectedNUsersToBeActivated");
    }
}
