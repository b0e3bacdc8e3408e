namespace ZaldeLin
{
    using SharpShell.Attributes;
    using SharpShell.SharpIconOverlayHandler;
    using System;
    using System.Runtime.InteropServices; // for calling C functions: this contains the DllImport function

    public class Shell
    {
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error be read after the call. The shell's own
        /// SHChangeNotify returns nothing.
        /// </summary>
        [DllImport("Shell32.dll", EntryPoint = "SHChangeNotify", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(HChangeNotifyEventID wEventId, HChangeNotifyFlags uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>Describes the event that has occurred.</summary>
        /// <remarks>Typically, only one event is specified at a time.
        /// If more than one event is specified, the values contained
        /// in the <i>dwItem1</i> and <i>dwItem2</i>
        /// parameters must be the same, respectively, for all specified events.
        /// This parameter can be one or more of the following values.
        /// </remarks>
        [Flags]
        public enum HChangeNotifyEventID
        {
            /// <summary>
            /// All events have occurred.
            /// </summary>
            SHCNE_ALLEVENTS = 0x7FFFFFFF,

            /// <summary>
            /// A file type association has changed. <see cref="SHCNF_IDLIST"/>
            /// must be specified in the <i>uFlags</i> parameter.
            /// <i>dwItem1</i> and <i>dwItem2</i> are not used and must be <see langword="null"/>.
            /// </summary>
            SHCNE_ASSOCCHANGED          = 0x08000000,

            /// <summary>
            /// The attributes of an item or folder have changed.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the item or folder that has changed.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_ATTRIBUTES            = 0x00000800,

            /// <summary>
            /// A nonfolder item has been created.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the item that was created.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_CREATE                = 0x00000002,

            /// <summary>
            /// A nonfolder item has been deleted.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the item that was deleted.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_DELETE                = 0x00000004,

            /// <summary>
            /// A drive has been added. <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/>
            /// must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the root of the drive that was added.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_DRIVEADD              = 0x00000100,

            /// <summary>
            /// A drive has been added and the Shell should create a new window for the drive.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the root of the drive that was added.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_DRIVEADDGUI           = 0x00010000,

            /// <summary>
            /// A drive has been removed. <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/>
            /// must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the root of the drive that was removed.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_DRIVEREMOVED          = 0x00000080,

            /// <summary>
            /// The computer has disconnected from a server. <see cref="SHCNF_IDLIST"/> or
            /// <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the server from which the computer was disconnected.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_SERVERDISCONNECT      = 0x00004000,

            /// <summary>
            /// The amount of free space on a drive has changed. <see cref="SHCNF_IDLIST"/> or
            /// <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the root of the drive on which the free space changed.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_FREESPACE             = 0x00040000,

            /// <summary>
            /// Storage media has been inserted into a drive. <see cref="SHCNF_IDLIST"/>
            /// or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the root of the drive that contains the new media.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_MEDIAINSERTED         = 0x00000020,

            /// <summary>
            /// Storage media has been removed from a drive. <see cref="SHCNF_IDLIST"/>
            /// or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the root of the drive from which the media was removed.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_MEDIAREMOVED          = 0x00000040,

            /// <summary>
            /// A folder has been created. <see cref="SHCNF_IDLIST"/>
            /// or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the folder that was created.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_MKDIR                 = 0x00000008,

            /// <summary>
            /// A folder on the local computer is being shared via the network.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the folder that is being shared.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_NETSHARE              = 0x00000200,

            /// <summary>
            /// A folder on the local computer is no longer being shared via the network
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the folder that is no longer being shared.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_NETUNSHARE            = 0x00000400,

            /// <summary>
            /// The name of a folder has changed.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must
            /// be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the previous pointer to an item identifier list (PIDL)
            /// or name of the folder.
            /// <i>dwItem2</i> contains the new PIDL or name of the folder.
            /// </summary>
            SHCNE_RENAMEFOLDER          = 0x00020000,

            /// <summary>
            /// The name of a nonfolder item has changed.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the previous PIDL or name of the item.
            /// <i>dwItem2</i> contains the new PIDL or name of the item.
            /// </summary>
            SHCNE_RENAMEITEM            = 0x00000001,

            /// <summary>
            /// A folder has been removed. <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must
            /// be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the folder that was removed.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_RMDIR                 = 0x00000010,

            /// <summary>
            /// The image for a file object has changed. The file's name has not been changed.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the file with the new image.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// </summary>
            SHCNE_UPDATEIMAGE           = 0x00008000,

            /// <summary>
            /// The contents of an existing folder have changed, but the folder still exists and has not
            /// been renamed.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the existing folder that has changed.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// If a folder has been created, deleted, or renamed, use <see cref="SHCNE_MKDIR"/>,
            /// <see cref="SHCNE_RMDIR"/>, or <see cref="SHCNE_RENAMEFOLDER"/>, respectively, instead.
            /// </summary>
            SHCNE_UPDATEDIR             = 0x00001000,

            /// <summary>
            /// An existing nonfolder item has changed, but the item still exists and has not been
            /// renamed.
            /// <see cref="SHCNF_IDLIST"/> or <see cref="SHCNF_PATHW"/> must be specified in <i>uFlags</i>.
            /// <i>dwItem1</i> contains the item that has changed.
            /// <i>dwItem2</i> is not used and should be <see langword="null"/>.
            /// If a nonfolder item has been created, deleted, or renamed, use <see cref="SHCNE_CREATE"/>,
            /// <see cref="SHCNE_DELETE"/>, or <see cref="SHCNE_RENAMEITEM"/>, respectively, instead.
            /// </summary>
            SHCNE_UPDATEITEM            = 0x00002000,

            /// <summary>
            /// Reserved.
            /// </summary>
            SHCNE_EXTENDED_EVENT        = 0x04000000,

            /// <summary>
            /// Combination of DISK, TREE, and PRINTER, for <see cref="SHChangeNotifyRegister(IntPtr,SHChangeNotifyEntry[])"/>.
            /// </summary>
            SHCNE_GLOBALEVENTS = 0x0C0581E0,

            /// <summary>
            /// Combination of the disk-related events.
            /// </summary>
            SHCNE_DISKEVENTS            = 0x0002381F,
        }

        /// <summary>Flags that modify <see cref="HChangeNotifyEventID"/>.</summary>
        /// <remarks><para>You can specify the type of item ID list (main or alternate) by
        /// selecting one of the following flags.</para>
        /// <para>If <see cref="SHCNF_IDLIST"/> is set, the Shell will determine the type of item
        /// ID list to send based on the current file system settings.</para>
        /// <para>If either <see cref="SHCNF_PATHA"/> or <see cref="SHCNF_PATHW"/> is set, the Shell
        /// will send specific paths in the <i>dwItem1</i> and <i>dwItem2</i> parameters.</para>
        /// <para>To make more efficient use of handle resources in Windows NT 4.0/2000/XP,
        /// you can specify the PIDL or path using <see cref="SHCNF_FLUSH"/> to prevent further
        /// notifications from being processed until all have been received.
        /// In Windows 95/98, this flag simply behaves like <see cref="SHCNF_FLUSHNOWAIT"/>.
        /// Changes larger than 512 bytes in length requires that the parameter be type
        /// <see cref="Uri"/> regardless of the type specified.
        /// </para>
        /// </remarks>
        [Flags]
        public enum HChangeNotifyFlags
        {
            /// <summary>
            /// <i>dwItem1</i> and <i>dwItem2</i> are the addresses of DWORD values that represent
            /// two 32-bit values to be interpreted according to the event.
            /// </summary>
            SHCNF_DWORD     = 0x0003,

            /// <summary>
            /// <i>dwItem1</i> and/or <i>dwItem2</i> are of type <see cref="ITEMIDLIST"/>,
            /// specifying the item by its PIDL.
            /// </summary>
            SHCNF_IDLIST    = 0x0000,

            /// <summary>
            /// <i>dwItem1</i> and/or <i>dwItem2</i> are of type String (ANSI), specifying
            /// the item by its path.
            /// </summary>
            SHCNF_PATHA     = 0x0001,

            /// <summary>
            /// <i>dwItem1</i> and/or <i>dwItem2</i> are of type String (Unicode), specifying
            /// the item by its path.
            /// </summary>
            SHCNF_PATHW     = 0x0005,

            /// <summary>
            /// <i>dwItem1</i> and <i>dwItem2</i> are the addresses of ANSI strings that represent
            /// the names of printer objects.
            /// </summary>
            SHCNF_PRINTERA  = 0x0002,

            /// <summary>
            /// <i>dwItem1</i> and <i>dwItem2</i> are the addresses of Unicode strings that
            /// represent the names of printer objects.
            /// </summary>
            SHCNF_PRINTERW  = 0x0006,

            /// <summary>
            /// The function should not return until the notification has been delivered to all
            /// affected components. As this flag modifies other data-type flags, it
            /// cannot by used by itself.
            /// </summary>
            /// <remarks>For more information, see Remarks.</remarks>
            /// <seealso cref="SHCNF_TYPE"/>
            SHCNF_FLUSH     = 0x1000,

            /// <summary>
            /// The function should begin delivering notifications to all affected components
            /// but should return as soon as the notification process has begun. As this
            /// flag modifies other data-type flags, it cannot by used by itself.
            /// </summary>
            /// <remarks>For more information, see Remarks.</remarks>
            /// <seealso cref="SHCNF_TYPE"/>
            SHCNF_FLUSHNOWAIT = 0x2000
        }
    }
}
