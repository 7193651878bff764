/*
 * Declares the COM interface for a text element, through which callers read and set its text, read
 * its origin, rotate it about the Z axis around a pivot, and request a rewrite or redraw, each
 * through a runtime-implemented COM call chosen by its dispatch ID.
 */
namespace MicroStationDGN
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, Guid("B8D47F1F-45D5-44C0-BE87-D62FFAAC234F")]
    public interface _TextElement
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020056)]
        void Rewrite();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020057)]
        void Redraw([In] MsdDrawingMode DrawMode = MsdDrawingMode.msdDrawingModeNormal);
        /// <summary>
        /// Text crosses the COM boundary as a BSTR in both directions.
        /// </summary>
        [DispId(0x6002006f)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002006f)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002006f)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        Point3d Origin { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020074)] get; }
        /// <summary>
        /// The pivot point is passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600200a3)]
        void RotateAboutZ([In] ref Point3d Pivot, [In] double Angle);
    }
}
