/*
 * Declares the COM interface, identified by its GUID, through which managed code reads and sets an
 * ellipse element's level, line style, color and line weight, reads its center point, and requests
 * a rewrite or redraw. Every member is a runtime-implemented COM call, and each one is chosen on
 * the COM object by its dispatch ID.
 */
namespace MicroStationDGN
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, Guid("15C47BD3-82E9-41E7-A709-5B87CCCD8131")]
    public interface _EllipseElement
    {
        /// <summary>
        /// Level and LineStyle travel as COM interface pointers through both getter and setter.
        /// </summary>
        [DispId(0x6002003b)]
        Level Level { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003b)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003b)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x6002003d)]
        LineStyle LineStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003d)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003d)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Color and LineWeight are plain integers whose meaning and valid range are set by the COM
        /// object, not checked here.
        /// </summary>
        [DispId(0x60020041)]
        int Color { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020041)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020041)] [param: In] set; }
        [DispId(0x60020045)]
        int LineWeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020045)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020045)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020056)]
        void Rewrite();
        /// <summary>
        /// When the caller omits DrawMode, the element is redrawn in the normal drawing mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020057)]
        void Redraw([In] MsdDrawingMode DrawMode = MsdDrawingMode.msdDrawingModeNormal);
        Point3d CenterPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020084)] get; }
    }
}
