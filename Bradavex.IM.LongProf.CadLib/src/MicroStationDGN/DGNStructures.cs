/*
 * Sequential value structs marshalled to and from the COM host: Point3d holds X, Y and Z doubles,
 * Matrix3d stacks three Point3d rows, and DLong pairs two ints.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace MicroStationDGN
{
	/// <summary>
	/// Field order is the marshalled layout, so reordering X, Y and Z would change what the host
	/// reads; the three doubles take 24 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=8), Guid("7B10D1D8-7A13-4AB2-8119-DFB0606C0C56"), TypeIdentifier("cf9f97bf-39f2-4b8e-835c-8be9e99daf5b", "MicroStationDGN.Point3d")]
	public struct Point3d
	{
		public double X;

		public double Y;

		public double Z;
	}

	[StructLayout(LayoutKind.Sequential, Pack=8), Guid("1DC0E639-5682-464A-8C8B-238A93CA0BFB"), TypeIdentifier("cf9f97bf-39f2-4b8e-835c-8be9e99daf5b", "MicroStationDGN.Matrix3d")]
	public struct Matrix3d
	{
		public Point3d RowX;

		public Point3d RowY;

		public Point3d RowZ;
	}

	[StructLayout(LayoutKind.Sequential, Pack=4), Guid("FF2B08D2-22B7-4A2B-BA27-5E15F6F3C6FA"), TypeIdentifier("cf9f97bf-39f2-4b8e-835c-8be9e99daf5b", "MicroStationDGN.DLong")]
	public struct DLong
	{
		public int Low;

		public int High;
	}
}
