/*
 * COM interface declarations that let managed code drive the CAD host. _Application offers
 * geometry helpers, the active file and model, element creation and properties that hand out the
 * command state and input queue. _CadInputQueue sends commands and data points. _CommandState
 * starts primitive commands that report back through an IPrimitiveCommandEvents object the caller
 * supplies. _Element and _Attachment expose type checks, casts, scanning and moving of existing
 * content. Every member has a DispId and a runtime-implemented body, so the work runs in the host,
 * and strings cross as BSTRs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MicroStationDGN
{
    /// <summary>
    /// Implemented by the caller, not the host: an instance is passed to
    /// _CommandState.StartPrimitive, and the host is the side that calls these methods.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("B381B702-E0B9-11D4-A8D8-00508B4D8FED")]
    public interface IPrimitiveCommandEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743808)]
        void Keyin([In] [MarshalAs(UnmanagedType.BStr)] string Keyin);

        /// <summary>
        /// Point is passed in and back out by reference, so a change the handler makes to it is
        /// marshalled back to the host.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743809)]
        void DataPoint([In] [Out] ref Point3d Point, [MarshalAs(UnmanagedType.Interface)] View View);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743811)]
        void Cleanup();

        /// <summary>
        /// Uses the same in-out Point convention as DataPoint and also receives an MsdDrawingMode
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        void Dynamics([In] [Out] ref Point3d Point, [In] [MarshalAs(UnmanagedType.Interface)] View View, [In] MsdDrawingMode DrawMode);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743813)]
        void Start();
    }

    [ComImport]
    [Guid("DD0B3F5A-E246-4944-A3F8-EB55FE7C8CAC")]
    [TypeIdentifier]
    public interface _Application
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743849)]
        Point3d Point3dFromXY([In] double Ax, [In] double Ay);

        /// <summary>
        /// Both points go by reference but are marked In only, so nothing is copied back, and the
        /// result is a new Point3d. The difference can be passed to Point3dPolarAngle, which also
        /// takes its vector by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743867)]
        Point3d Point3dSubtract([In] ref Point3d Point1, [In] ref Point3d Point2);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743868)]
        double Point3dDistance([In] ref Point3d Point1, [In] ref Point3d Point2);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743889)]
        Matrix3d Matrix3dIdentity();

        /// <summary>
        /// Omitting DrawMode redraws with msdDrawingModeNormal (0).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743947)]
        void RedrawAllViews([In] MsdDrawingMode DrawMode = MsdDrawingMode.msdDrawingModeNormal);

        /// <summary>
        /// Returned as a COM interface pointer, and each read of the property is a separate call
        /// into the host.
        /// </summary>
        [DispId(1610743948)]
        ModelReference ActiveModelReference
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743948)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610743949)]
        DesignFile ActiveDesignFile
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743949)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610743957)]
        string Version
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743957)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743961)]
        CommandState CommandState
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743961)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610743962)]
        CadInputQueue CadInputQueue
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743962)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Omitting ReadOnly passes false, and omitting V7Action passes msdV7ActionAskUser (0). The
        /// file name crosses as a BSTR, and the result is the opened file's interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743965)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DesignFile OpenDesignFile([In] [MarshalAs(UnmanagedType.BStr)] string DesignFileName, [In] [Optional] bool ReadOnly, [In] MsdV7Action V7Action = MsdV7Action.msdV7ActionAskUser);

        /// <summary>
        /// Origin and Rotation are marshalled both ways, so the host may write into the caller's
        /// variables. Matrix3dIdentity supplies a Rotation with no turn, and FillMode defaults to
        /// msdFillModeUseActive (-1).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743980)]
        [return: MarshalAs(UnmanagedType.Interface)]
        EllipseElement CreateEllipseElement2([In] [MarshalAs(UnmanagedType.Interface)] _Element Template, [In] [Out] ref Point3d Origin, [In] double PrimaryRadius, [In] double SecondaryRadius, [In] [Out] ref Matrix3d Rotation, [In] MsdFillMode FillMode = MsdFillMode.msdFillModeUseActive);

        /// <summary>
        /// Takes the same template, in-out Origin and in-out Rotation as CreateEllipseElement2,
        /// with the text sent as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743990)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextElement CreateTextElement1([In] [MarshalAs(UnmanagedType.Interface)] _Element Template, [In] [MarshalAs(UnmanagedType.BStr)] string Text, [In] [Out] ref Point3d Origin, [In] [Out] ref Matrix3d Rotation);

        /// <summary>
        /// The only property in these interfaces with a setter, so the host's Visible flag can be
        /// both read and written.
        /// </summary>
        [DispId(1610743998)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743998)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743998)]
            [param: In]
            set;
        }

        /// <summary>
        /// Turns a 32-bit int into a DLong struct, whose Low and High fields are laid out in that
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610744017)]
        DLong DLongFromLong([In] int Value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610744062)]
        double Point3dPolarAngle([In] ref Point3d Vector);

        /// <summary>
        /// A read-only flag that can be checked before reading ActiveDesignFile or
        /// ActiveModelReference.
        /// </summary>
        [DispId(1610744063)]
        bool HasActiveDesignFile
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610744063)]
            get;
        }

        /// <summary>
        /// ByLevelColor and ByLevelLineWeight return ints, and ByLevelLineStyle returns an
        /// interface; each value is fetched from the host on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610744106)]
        int ByLevelColor();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610744108)]
        int ByLevelLineWeight();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610744110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        LineStyle ByLevelLineStyle();
    }

    [Guid("C58E164E-1178-11D5-A90B-000000000000")]
    [TypeIdentifier]
    [ComImport()]
    public interface _CadInputQueue
    {
        /// <summary>
        /// ViewSpecifier is an object marshalled as a VARIANT and defaults to 1 when omitted, and
        /// Qualifier defaults to 0. The point is passed by reference but marked In only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        void SendDataPoint([In] ref Point3d DataPoint, [In] [Optional] [DefaultParameterValue(1)] [MarshalAs(UnmanagedType.Struct)] object ViewSpecifier, [In] [Optional] int Qualifier);

        /// <summary>
        /// TreatLikeKeyboardInput is false when omitted, and the command text goes over as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        void SendCommand([In] [MarshalAs(UnmanagedType.BStr)] string Command, [In] [Optional] bool TreatLikeKeyboardInput);
    }

    /// <summary>
    /// StartPrimitive links this interface to IPrimitiveCommandEvents, while StartDynamics and
    /// StartDefaultCommand take no arguments.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("ED2EB821-EA2A-11D4-A8E0-00508B4D8FED")]
    public interface _CommandState
    {
        /// <summary>
        /// WantKeyins is false when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743808)]
        void StartPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveCommandEvents EventHandlers, [In] [Optional] bool WantKeyins);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        void StartDynamics();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        void StartDefaultCommand();
    }

    [Guid("C9F8AC07-4FD2-496B-B9F0-EDD75A0551C0")]
    [TypeIdentifier]
    [ComImport()]
    public interface _Element
    {
        /// <summary>
        /// Each Is check pairs with an As property below, IsLineElement with AsLineElement and
        /// IsTextNodeElement with AsTextNodeElement, so test first and then cast. IsTextElement has
        /// no matching cast in this interface.
        /// </summary>
        [DispId(1610743841)]
        bool IsLineElement
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743841)]
            get;
        }

        [DispId(1610743842)]
        LineElement AsLineElement
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743842)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610743853)]
        bool IsTextElement
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743853)]
            get;
        }

        [DispId(1610743855)]
        bool IsTextNodeElement
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743855)]
            get;
        }

        [DispId(1610743856)]
        TextNodeElement AsTextNodeElement
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743856)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [TypeIdentifier]
    [Guid("F197CE9C-4A41-44C6-AADA-62985D06D75C")]
    public interface _Attachment
    {
        /// <summary>
        /// ScanCriteria is optional and is passed as an interface pointer; the returned enumerator
        /// is how this attachment's elements are walked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743817)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ElementEnumerator Scan([In] [Optional] [MarshalAs(UnmanagedType.Interface)] ElementScanCriteria ScanCriteria);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743912)]
        void Rewrite();

        /// <summary>
        /// Offset is passed by reference but marked In only, and ApplyToClipElement has no default,
        /// so it must always be given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743913)]
        void Move([In] ref Point3d Offset, [In] bool ApplyToClipElement);
    }
}
