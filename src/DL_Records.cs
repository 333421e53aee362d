// The native records that the reader builds and the Creation callbacks hand to DXFStorage. Their
// layout must agree with Module1's Construct*Data and Destruct*Data offsets. A string is a C string
// that lives only for the callback.

public unsafe struct DL_LayerData
{
	public sbyte* name;
	public int flags;
}

public unsafe struct DL_BlockData
{
	public sbyte* name;
	public int flags;
	/// <summary>
	/// The base point, from codes 10, 20 and 30; each is 0 when its code is absent.
	/// </summary>
	public double bpx, bpy, bpz;
}

public struct DL_PointData
{
	public double x, y, z;
}

public struct DL_LineData
{
	public double x1, y1, z1, x2, y2, z2;
}

public struct DL_ArcData
{
	public double cx, cy, cz, radius, angle1, angle2;
}

public struct DL_CircleData
{
	public double cx, cy, cz, radius;
}

public struct DL_EllipseData
{
	public double cx, cy, cz, mx, my, mz, ratio, angle1, angle2;
}

public struct DL_PolylineData
{
	/// <summary>
	/// For an LWPOLYLINE the reader takes number from code 90 and sets m and n to 0. For a
	/// POLYLINE, number is 0 and m and n come from codes 71 and 72.
	/// </summary>
	public uint number, m, n;
	public int flags;
}

public struct DL_VertexData
{
	/// <summary>
	/// bulge comes from code 42 and is 0 when that code is absent. An LWPOLYLINE vertex gets the
	/// polyline's elevation, from code 38, as its z.
	/// </summary>
	public double x, y, z, bulge;
}

public struct DL_SplineData
{
	public uint degree, nKnots, nControl;
	public int flags;
}

public struct DL_KnotData
{
	public double k;
}

public struct DL_ControlPointData
{
	public double x, y, z;
}

public unsafe struct DL_InsertData
{
	public sbyte* name;
	public double ipx, ipy, ipz, sx, sy, sz, angle;
	/// <summary>
	/// cols and rows default to 1 when codes 70 and 71 are missing, as sx, sy and sz do for codes
	/// 41 to 43; the spacings default to 0.
	/// </summary>
	public int cols, rows;
	public double colSp, rowSp;
}

public unsafe struct DL_MTextData
{
	public double ipx, ipy, ipz, height, width;
	public int attachmentPoint, drawingDirection, lineSpacingStyle;
	public double lineSpacingFactor;
	/// <summary>
	/// text comes from code 1 and style from code 7; each code 3 chunk is delivered on its own
	/// before this record.
	/// </summary>
	public sbyte* text, style;
	public double angle;
}

public unsafe struct DL_TextData
{
	public double ipx, ipy, ipz, apx, apy, apz, height, xScaleFactor;
	public int textGenerationFlags, hJustification, vJustification;
	public sbyte* text, style;
	public double angle;
}

public unsafe struct DL_DimensionData
{
	public double dpx, dpy, dpz, mpx, mpy, mpz;
	/// <summary>
	/// The reader picks the extra record by type &amp; 7, so 0 is linear and 6 is ordinate. A 7
	/// delivers nothing and no endEntity.
	/// </summary>
	public int type, attachmentPoint, lineSpacingStyle;
	public double lineSpacingFactor;
	public sbyte* text, style;
	public double angle;
}

public struct DL_DimAlignedData
{
	public double epx1, epy1, epz1, epx2, epy2, epz2;
}

public struct DL_DimLinearData
{
	public double dpx1, dpy1, dpz1, dpx2, dpy2, dpz2, angle, oblique;
}

public struct DL_DimRadialData
{
	/// <summary>
	/// The point comes from codes 15, 25 and 35, and leader from code 40; diametric records are
	/// filled the same way.
	/// </summary>
	public double dpx, dpy, dpz, leader;
}

public struct DL_DimDiametricData
{
	public double dpx, dpy, dpz, leader;
}

public struct DL_DimAngularData
{
	public double dpx1, dpy1, dpz1, dpx2, dpy2, dpz2, dpx3, dpy3, dpz3, dpx4, dpy4, dpz4;
}

public struct DL_DimAngular3PData
{
	public double dpx1, dpy1, dpz1, dpx2, dpy2, dpz2, dpx3, dpy3, dpz3;
}

public struct DL_DimOrdinateData
{
	public double dpx1, dpy1, dpz1, dpx2, dpy2, dpz2;
	// The native bool at offset 48: nonzero for an X type ordinate.
	public byte xtype;
}

public struct DL_LeaderData
{
	public int arrowHeadFlag, leaderPathType, leaderCreationFlag, hooklineDirectionFlag, hooklineFlag;
	public double textAnnotationHeight, textAnnotationWidth;
	public int number;
}

public struct DL_LeaderVertexData
{
	public double x, y, z;
}

public unsafe struct DL_HatchData
{
	/// <summary>
	/// Taken from code 91, whereas the loops actually delivered are counted by the code 92 pairs
	/// read.
	/// </summary>
	public int numLoops;
	public bool solid;
	public double scale, angle;
	public sbyte* pattern;
}

public struct DL_HatchLoopData
{
	public int numEdges;
}

public struct DL_HatchEdgeData
{
	/// <summary>
	/// 1 for a line, 2 for an arc. A polyline loop becomes line edges, with one more edge back to
	/// its first vertex when its code 73 is 1.
	/// </summary>
	public int type;
	public bool defined;
	/// <summary>
	/// Codes 10 and 20 fill both x1, y1 and cx, cy, so a line uses x1 to y2 and an arc uses cx, cy,
	/// radius and the angles.
	/// </summary>
	public double x1, y1, x2, y2, cx, cy, radius, angle1, angle2;
	public bool ccw;
}

public unsafe struct DL_TraceData
{
	public double thickness;
	/// <summary>
	/// Corner i comes from codes 10 + i, 20 + i and 30 + i; corner 2, for example, comes from 12,
	/// 22 and 32.
	/// </summary>
	public fixed double x[4], y[4], z[4];
}

public unsafe struct DL_ImageData
{
	public sbyte* @ref;
	public double ipx, ipy, ipz, ux, uy, uz, vx, vy, vz;
	/// <summary>
	/// brightness and contrast default to 50 when codes 281 and 282 are missing.
	/// </summary>
	public int width, height, brightness, contrast, fade;
}

public unsafe struct DL_ImageDefData
{
	public sbyte* @ref, file;
}

// Native objects that the code reaches only through pointers and offsets.
internal struct Test_CreationClass
{
}

internal struct DL_CreationAdapter
{
}

internal struct DL_Attributes
{
}

internal struct DL_Extrusion
{
}

internal struct DL_Writer
{
}

internal struct DL_WriterA
{
}
