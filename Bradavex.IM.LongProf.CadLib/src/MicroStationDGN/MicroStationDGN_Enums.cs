/*
 * Enumerations whose integer values go to the COM host as they are, so each member's number, not
 * its name, is what the host sees. Several are parameter types of the interfaces in this
 * namespace, such as MsdDrawingMode in RedrawAllViews and Dynamics.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace MicroStationDGN
{
	/// <summary>
	/// Values are explicit and skip 5, so msdDrawingModeXor is 6; RedrawAllViews uses
	/// msdDrawingModeNormal (0) when DrawMode is omitted.
	/// </summary>
	[Guid("B9E4EB7C-0C7D-4B31-B61D-93D7E9BA8AB3"), TypeIdentifier("cf9f97bf-39f2-4b8e-835c-8be9e99daf5b", "MicroStationDGN.MsdDrawingMode")]
	public enum MsdDrawingMode
	{
		msdDrawingModeNormal = 0,
		msdDrawingModeErase = 1,
		msdDrawingModeHilite = 2,
		msdDrawingModeTemporary = 3,
		msdDrawingModeTemporaryErase = 4,
		msdDrawingModeXor = 6
	}
	/// <summary>
	/// No explicit values, so members count up from 0; for example, msdElementClassDimension is 3.
	/// </summary>
	[TypeIdentifier("cf9f97bf-39f2-4b8e-835c-8be9e99daf5b", "MicroStationDGN.MsdElementClass")]
	public enum MsdElementClass
	{
		msdElementClassPrimary,
		msdElementClassPatternComponent,
		msdElementClassConstruction,
		msdElementClassDimension,
		msdElementClassPrimaryRule,
		msdElementClassLinearPatterned,
		msdElementClassContructionRule
	}
	/// <summary>
	/// Implicit members count on from the last explicit value: msdElementTypeLine is 3 and
	/// msdElementTypeSolid is 19. Counting restarts after 21, so msdElementTypeBsplineWeight is 28,
	/// and after 33, so msdElementTypeDgnStoreHeader is 39. Numbers with no member, such as 20, can
	/// still be cast to this type and simply have no name.
	/// </summary>
	[TypeIdentifier("cf9f97bf-39f2-4b8e-835c-8be9e99daf5b", "MicroStationDGN.MsdElementType")]
	public enum MsdElementType
	{
		msdElementTypeCellLibraryHeader = 1,
		msdElementTypeCellHeader,
		msdElementTypeLine,
		msdElementTypeLineString,
		msdElementTypeGroupData,
		msdElementTypeShape,
		msdElementTypeTextNode,
		msdElementTypeDigSetData,
		msdElementTypeDesignFileHeader,
		msdElementTypeLevelSymbology,
		msdElementTypeCurve,
		msdElementTypeComplexString,
		msdElementTypeConic,
		msdElementTypeComplexShape,
		msdElementTypeEllipse,
		msdElementTypeArc,
		msdElementTypeText,
		msdElementTypeSurface,
		msdElementTypeSolid,
		msdElementTypeBsplinePole = 21,
		msdElementTypePointString,
		msdElementTypeCone,
		msdElementTypeBsplineSurface,
		msdElementTypeBsplineBoundary,
		msdElementTypeBsplineKnot,
		msdElementTypeBsplineCurve,
		msdElementTypeBsplineWeight,
		msdElementTypeDimension = 33,
		msdElementTypeSharedCellDefinition,
		msdElementTypeSharedCell,
		msdElementTypeMultiLine,
		msdElementTypeTag,
		msdElementTypeDgnStoreComponent,
		msdElementTypeDgnStoreHeader,
		msdElementType44 = 44,
		msdElementTypeMicroStation = 66,
		msdElementTypeRasterHeader = 87,
		msdElementTypeRasterComponent,
		msdElementTypeRasterReference = 90,
		msdElementTypeRasterReferenceComponent,
		msdElementTypeTableEntry = 95,
		msdElementTypeTable,
		msdElementTypeViewGroup,
		msdElementTypeView,
		msdElementTypeLevelMask,
		msdElementTypeReferenceAttachment,
		msdElementTypeMatrixHeader,
		msdElementTypeMatrixIntegerData,
		msdElementTypeMatrixDoubleData,
		msdElementTypeMeshHeader = 105,
		msdElementTypeReferenceOverride = 108,
		msdElementTypeNamedGroupHeader = 110,
		msdElementTypeNamedGroupComponent
	}
	/// <summary>
	/// Starts at -1, so msdFillModeNotFilled is 0 and msdFillModeFilled is 1; CreateEllipseElement2
	/// uses -1 when FillMode is omitted.
	/// </summary>
	[TypeIdentifier("cf9f97bf-39f2-4b8e-835c-8be9e99daf5b", "MicroStationDGN.MsdFillMode")]
	public enum MsdFillMode
	{
		msdFillModeUseActive = -1,
		msdFillModeNotFilled,
		msdFillModeFilled
	}
	[Guid("F44A02AE-8390-4A90-BD19-BF6440996454"), TypeIdentifier("cf9f97bf-39f2-4b8e-835c-8be9e99daf5b", "MicroStationDGN.MsdV7Action")]
	public enum MsdV7Action
	{
		msdV7ActionAskUser = 0,
		msdV7ActionUpgradeToV8 = 1,
		msdV7ActionWorkmode = 3
	}
}
