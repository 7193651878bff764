/*
 * Declares the COM interface for a model reference, through which callers add, remove and select
 * elements, look one up by ID, scan elements, and reach the model's attachments and levels. Each
 * member is a runtime-implemented COM call chosen by its dispatch ID, and element arguments are
 * passed as COM interface pointers.
 */
namespace MicroStationDGN
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D0529229-7C2D-48E0-B87C-6DFA583F47D4"), TypeIdentifier]
    public interface _ModelReference
    {
        [DispId(0x60020002)]
        bool IsReadOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        void RemoveElement([In, MarshalAs(UnmanagedType.Interface)] _Element Element);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        void AddElement([In, MarshalAs(UnmanagedType.Interface)] _Element Element);
        [DispId(0x60020008)]
        Attachments Attachments { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// ScanCriteria is marked optional, so callers may call Scan without supplying criteria.
        /// </summary>
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ElementEnumerator Scan([In, Optional, MarshalAs(UnmanagedType.Interface)] ElementScanCriteria ScanCriteria);
        /// <summary>
        /// DisplayAsSelected defaults to true when the caller leaves it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
        void SelectElement([In, MarshalAs(UnmanagedType.Interface)] _Element Element, [In] bool DisplayAsSelected = true);
        /// <summary>
        /// The element ID is passed by reference as a DLong, and the result comes back as a COM
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003e)] [return: MarshalAs(UnmanagedType.Interface)]
        Element GetElementByID([In] ref DLong ElementID);
        [DispId(0x60020046)]
        Levels Levels { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020046)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
