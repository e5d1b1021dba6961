/*
 * Exposes a Windows Script Host shortcut object to .NET through late-bound IDispatch calls, so its
 * target, arguments, icon and other settings can be read, changed and saved. Members are bound by
 * dispatch ID, not declaration order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace IWshRuntimeLibrary
{
    /// <summary>
    /// TypeIdentifier lets the runtime treat this local copy as equivalent to any other declaration
    /// with the same GUID, and DefaultMember names FullName, which holds dispatch ID 0.
    /// </summary>
    [TypeIdentifier, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), System.Reflection.DefaultMember("FullName")]
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWshShortcut
    {
        [DispId(0)]
        string FullName
        {
            // FullName has only a getter, so callers cannot rename the shortcut through it.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d1)]
        void Save();

        /// <summary>
        /// Each accessor repeats its property's dispatch ID and marshals text as a COM BSTR in both
        /// directions.
        /// </summary>
        [DispId(0x3e8)]
        string Arguments { [DispId(0x3e8)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e8)][param: MarshalAs(UnmanagedType.BStr), In]set; }

        [DispId(0x3e9)]
        string Description { [DispId(0x3e9)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get; [DispId(0x3e9)][param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)]set; }

        [DispId(0x3eb)]
        string IconLocation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3eb)][return: MarshalAs(UnmanagedType.BStr)]get; [DispId(0x3eb)][param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)]set; }

        [DispId(0x3ed)]
        string TargetPath { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ed)][return: MarshalAs(UnmanagedType.BStr)]get; [DispId(0x3ed)][param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall)]set; }

        /// <summary>
        /// WindowStyle passes a plain int.
        /// </summary>
        [DispId(0x3ee)]
        int WindowStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ee)]get; [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }

        [DispId(0x3ef)]
        string WorkingDirectory { [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ef)][param: MarshalAs(UnmanagedType.BStr), In]set; }
    }
}
