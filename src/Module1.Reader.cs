using System;

/// <summary>
/// The DXF reader's state. The pairs of the object being read are kept in one block from malloc,
/// each as its group code, its own size and its value with a terminator. A hatch's edges, and the
/// number of edges of each of its loops, are kept in two more blocks until it ends. DestructDxf
/// frees the blocks; each capacity counts bytes.
/// </summary>
internal unsafe struct DL_Dxf
{
	public fixed sbyte line[4096];
	public fixed sbyte name[4096];
	public byte* pairs;
	public uint pairsSize;
	public uint pairsCapacity;
	public DL_HatchEdgeData* edges;
	public uint edgesCount;
	public uint edgesCapacity;
	public int* loops;
	public uint loopsCount;
	public uint loopsCapacity;
	public sbyte empty;
}

internal partial class Module1
{
	internal unsafe static DL_Dxf* ConstructDxf(DL_Dxf* self)
	{
		self->name[0] = 0;
		self->pairs = null;
		self->pairsSize = 0;
		self->pairsCapacity = 0;
		self->edges = null;
		self->edgesCapacity = 0;
		self->loops = null;
		self->loopsCapacity = 0;
		self->empty = 0;
		return self;
	}

	/// <summary>
	/// DL_Dxf's destructor: frees what the reader allocated.
	/// </summary>
	internal unsafe static void DestructDxf(DL_Dxf* self)
	{
		free(self->pairs);
		free(self->edges);
		free(self->loops);
	}

	/// <summary>
	/// Reads the DXF file and hands each record to the creation class's Creation* callbacks. False
	/// when the file cannot be opened.
	/// </summary>
	internal unsafe static bool DxfIn(DL_Dxf* self, sbyte* file, Test_CreationClass* creation)
	{
		sbyte* mode = stackalloc sbyte[2];
		mode[0] = (sbyte)'r';
		mode[1] = 0;
		_iobuf* fp = fopen(file, mode);
		if (fp == null)
		{
			return false;
		}
		try
		{
			while (feof(fp) == 0 && DxfReadLine(self, fp))
			{
				int code = StringToInt(self, self->line, null);
				if (!DxfReadLine(self, fp))
				{
					break;
				}
				if (code == 999)
				{
					CreationAddComment(creation, self->line);
				}
				else if (code == 0)
				{
					// Code 0 ends the object being read and names the next.
					DxfEndObject(self, creation);
					strncpy(self->name, self->line, 4096u);
					self->pairsSize = 0;
					if (new string(self->name) == "EOF")
					{
						break;
					}
				}
				else
				{
					if (code == 9)
					{
						// A header variable: the 9 and the pairs after it, up to the next 9 or 0.
						DxfEndVariable(self, creation);
						self->pairsSize = 0;
					}
					DxfAddPair(self, code, self->line);
				}
			}
			DxfEndObject(self, creation);
		}
		finally
		{
			fclose(fp);
		}
		return true;
	}

	/// <summary>
	/// Reads the next line into self->line without its line end. False at the end of the file.
	/// </summary>
	internal unsafe static bool DxfReadLine(DL_Dxf* self, _iobuf* fp)
	{
		sbyte* line = self->line;
		if (fgets(line, 4096, fp) == null)
		{
			return false;
		}
		int length = 0;
		while (line[length] != 0)
		{
			length++;
		}
		while (length > 0 && (line[length - 1] == '\n' || line[length - 1] == '\r'))
		{
			length--;
			line[length] = 0;
		}
		return true;
	}

	internal unsafe static void DxfAddPair(DL_Dxf* self, int code, sbyte* value)
	{
		uint length = 0;
		while (value[length] != 0)
		{
			length++;
		}
		// Code, size and value with its terminator, rounded up to keep the next code aligned.
		uint size = (8 + length + 1 + 3) & ~3u;
		DxfReserve((void**)&self->pairs, &self->pairsCapacity, self->pairsSize + size);
		byte* pair = self->pairs + self->pairsSize;
		*(int*)pair = code;
		*(int*)(pair + 4) = (int)size;
		strncpy((sbyte*)(pair + 8), value, length + 1);
		self->pairsSize += size;
	}

	/// <summary>
	/// Makes a block from malloc hold at least size bytes, moving what it holds to a larger block.
	/// </summary>
	internal unsafe static void DxfReserve(void** block, uint* capacity, uint size)
	{
		if (size > *capacity)
		{
			uint grown = Math.Max(*capacity * 2, size + 4096);
			void* larger = malloc(grown);
			Buffer.MemoryCopy(*block, larger, grown, *capacity);
			free(*block);
			*block = larger;
			*capacity = grown;
		}
	}

	internal unsafe static byte* DxfNextPair(byte* pair)
	{
		return pair + *(int*)(pair + 4);
	}

	internal unsafe static byte* DxfPairsEnd(DL_Dxf* self)
	{
		return self->pairs + self->pairsSize;
	}

	/// <summary>
	/// The value of the object's last pair with this code, or null when it has none.
	/// </summary>
	internal unsafe static sbyte* DxfValue(DL_Dxf* self, int code)
	{
		sbyte* result = null;
		for (byte* pair = self->pairs; pair < DxfPairsEnd(self); pair = DxfNextPair(pair))
		{
			if (*(int*)pair == code)
			{
				result = (sbyte*)(pair + 8);
			}
		}
		return result;
	}

	internal unsafe static double DxfReal(DL_Dxf* self, int code, double def)
	{
		return ToReal(DxfValue(self, code), def);
	}

	internal unsafe static int DxfInt(DL_Dxf* self, int code, int def)
	{
		return ToInt(DxfValue(self, code), def);
	}

	internal unsafe static sbyte* DxfString(DL_Dxf* self, int code)
	{
		return ToStringValue(DxfValue(self, code), &self->empty);
	}

	/// <summary>
	/// Delivers the object that has just been read, then endEntity if it delivered anything.
	/// </summary>
	internal unsafe static void DxfEndObject(DL_Dxf* self, Test_CreationClass* creation)
	{
		DxfEndVariable(self, creation);
		switch (new string(self->name))
		{
		case "BLOCK":
		{
			DL_BlockData data;
			data.name = DxfString(self, 2);
			data.flags = DxfInt(self, 70, 0);
			data.bpx = DxfReal(self, 10, 0);
			data.bpy = DxfReal(self, 20, 0);
			data.bpz = DxfReal(self, 30, 0);
			CreationAddBlock(creation, &data);
			break;
		}
		case "ENDBLK":
			CreationEndBlock(creation);
			break;
		case "LAYER":
		{
			DL_LayerData data;
			data.name = DxfString(self, 2);
			data.flags = DxfInt(self, 70, 0);
			CreationAddLayer(creation, &data);
			break;
		}
		case "POINT":
		{
			DL_PointData data;
			CreationAddPoint(creation, ConstructPointData(&data, DxfReal(self, 10, 0), DxfReal(self, 20, 0), DxfReal(self, 30, 0)));
			break;
		}
		case "LINE":
		{
			DL_LineData data;
			CreationAddLine(creation, ConstructLineData(&data, DxfReal(self, 10, 0), DxfReal(self, 20, 0), DxfReal(self, 30, 0), DxfReal(self, 11, 0), DxfReal(self, 21, 0), DxfReal(self, 31, 0)));
			break;
		}
		case "ARC":
		{
			DL_ArcData data;
			CreationAddArc(creation, ConstructArcData(&data, DxfReal(self, 10, 0), DxfReal(self, 20, 0), DxfReal(self, 30, 0), DxfReal(self, 40, 0), DxfReal(self, 50, 0), DxfReal(self, 51, 0)));
			break;
		}
		case "CIRCLE":
		{
			DL_CircleData data;
			CreationAddCircle(creation, ConstructCircleData(&data, DxfReal(self, 10, 0), DxfReal(self, 20, 0), DxfReal(self, 30, 0), DxfReal(self, 40, 0)));
			break;
		}
		case "POLYLINE":
		{
			DL_PolylineData data;
			CreationAddPolyline(creation, ConstructPolylineData(&data, 0, DxfInt(self, 71, 0), DxfInt(self, 72, 0), DxfInt(self, 70, 0)));
			break;
		}
		case "VERTEX":
		{
			DL_VertexData data;
			CreationAddVertex(creation, ConstructVertexData(&data, DxfReal(self, 10, 0), DxfReal(self, 20, 0), DxfReal(self, 30, 0), DxfReal(self, 42, 0)));
			break;
		}
		case "SEQEND":
			CreationEndSequence(creation);
			break;
		case "LWPOLYLINE":
			DxfAddLWPolyline(self, creation);
			break;
		case "ELLIPSE":
		{
			DL_EllipseData data;
			CreationAddEllipse(creation, ConstructEllipseData(&data, DxfReal(self, 10, 0), DxfReal(self, 20, 0), DxfReal(self, 30, 0), DxfReal(self, 11, 0), DxfReal(self, 21, 0), DxfReal(self, 31, 0), DxfReal(self, 40, 0), DxfReal(self, 41, 0), DxfReal(self, 42, 0)));
			break;
		}
		case "SPLINE":
			DxfAddSpline(self, creation);
			break;
		case "INSERT":
		{
			DL_InsertData data;
			data.name = DxfString(self, 2);
			data.ipx = DxfReal(self, 10, 0);
			data.ipy = DxfReal(self, 20, 0);
			data.ipz = DxfReal(self, 30, 0);
			data.sx = DxfReal(self, 41, 1);
			data.sy = DxfReal(self, 42, 1);
			data.sz = DxfReal(self, 43, 1);
			data.angle = DxfReal(self, 50, 0);
			data.cols = DxfInt(self, 70, 1);
			data.rows = DxfInt(self, 71, 1);
			data.colSp = DxfReal(self, 44, 0);
			data.rowSp = DxfReal(self, 45, 0);
			CreationAddInsert(creation, &data);
			break;
		}
		case "MTEXT":
			DxfAddMText(self, creation);
			break;
		case "TEXT":
		{
			DL_TextData data;
			data.ipx = DxfReal(self, 10, 0);
			data.ipy = DxfReal(self, 20, 0);
			data.ipz = DxfReal(self, 30, 0);
			data.apx = DxfReal(self, 11, 0);
			data.apy = DxfReal(self, 21, 0);
			data.apz = DxfReal(self, 31, 0);
			data.height = DxfReal(self, 40, 0);
			data.xScaleFactor = DxfReal(self, 41, 1);
			data.textGenerationFlags = DxfInt(self, 71, 0);
			data.hJustification = DxfInt(self, 72, 0);
			data.vJustification = DxfInt(self, 73, 0);
			data.text = DxfString(self, 1);
			data.style = DxfString(self, 7);
			data.angle = DxfReal(self, 50, 0);
			CreationAddText(creation, &data);
			break;
		}
		case "TRACE":
		{
			DL_TraceData data;
			CreationAddTrace(creation, DxfTrace(self, &data));
			break;
		}
		case "SOLID":
		{
			DL_TraceData data;
			CreationAddSolid(creation, DxfTrace(self, &data));
			break;
		}
		case "3DFACE":
		{
			DL_TraceData data;
			CreationAdd3dFace(creation, DxfTrace(self, &data));
			break;
		}
		case "HATCH":
			DxfAddHatch(self, creation);
			break;
		case "IMAGE":
		{
			DL_ImageData data;
			data.@ref = DxfString(self, 340);
			data.ipx = DxfReal(self, 10, 0);
			data.ipy = DxfReal(self, 20, 0);
			data.ipz = DxfReal(self, 30, 0);
			data.ux = DxfReal(self, 11, 0);
			data.uy = DxfReal(self, 21, 0);
			data.uz = DxfReal(self, 31, 0);
			data.vx = DxfReal(self, 12, 0);
			data.vy = DxfReal(self, 22, 0);
			data.vz = DxfReal(self, 32, 0);
			data.width = DxfInt(self, 13, 0);
			data.height = DxfInt(self, 23, 0);
			data.brightness = DxfInt(self, 281, 50);
			data.contrast = DxfInt(self, 282, 50);
			data.fade = DxfInt(self, 283, 0);
			CreationAddImage(creation, &data);
			break;
		}
		case "IMAGEDEF":
		{
			DL_ImageDefData data;
			data.@ref = DxfString(self, 5);
			data.file = DxfString(self, 1);
			CreationLinkImage(creation, &data);
			break;
		}
		case "DIMENSION":
			if (!DxfAddDimension(self, creation))
			{
				return;
			}
			break;
		case "LEADER":
			DxfAddLeader(self, creation);
			break;
		default:
			return;
		}
		CreationEndEntity(creation);
	}

	/// <summary>
	/// Each 10 starts a vertex, and the 20 and 42 after it belong to it. Every vertex lies at the
	/// polyline's elevation.
	/// </summary>
	internal unsafe static void DxfAddLWPolyline(DL_Dxf* self, Test_CreationClass* creation)
	{
		DL_PolylineData data;
		CreationAddPolyline(creation, ConstructPolylineData(&data, DxfInt(self, 90, 0), 0, 0, DxfInt(self, 70, 0)));
		double elevation = DxfReal(self, 38, 0);
		byte* pair = self->pairs;
		DL_VertexData vertex;
		while (DxfReadPoint(self, &pair, &vertex))
		{
			vertex.z = elevation;
			CreationAddVertex(creation, &vertex);
		}
	}

	/// <summary>
	/// Reads the point that starts at the first 10 from *pair on: its x, and the 20, 30 and 42
	/// before the next 10 as y, z and bulge. Leaves *pair at that next 10. False when no 10 is left.
	/// </summary>
	internal unsafe static bool DxfReadPoint(DL_Dxf* self, byte** pair, DL_VertexData* point)
	{
		while (*pair < DxfPairsEnd(self) && *(int*)*pair != 10)
		{
			*pair = DxfNextPair(*pair);
		}
		if (*pair >= DxfPairsEnd(self))
		{
			return false;
		}
		ConstructVertexData(point, ToReal((sbyte*)(*pair + 8), 0), 0, 0, 0);
		for (*pair = DxfNextPair(*pair); *pair < DxfPairsEnd(self) && *(int*)*pair != 10; *pair = DxfNextPair(*pair))
		{
			double value = ToReal((sbyte*)(*pair + 8), 0);
			switch (*(int*)*pair)
			{
			case 20:
				point->y = value;
				break;
			case 30:
				point->z = value;
				break;
			case 42:
				point->bulge = value;
				break;
			}
		}
		return true;
	}

	/// <summary>
	/// Delivers the common record with the record of its type (70 &amp; 7). False for a type that
	/// has none.
	/// </summary>
	internal unsafe static bool DxfAddDimension(DL_Dxf* self, Test_CreationClass* creation)
	{
		DL_DimensionData data;
		data.dpx = DxfReal(self, 10, 0);
		data.dpy = DxfReal(self, 20, 0);
		data.dpz = DxfReal(self, 30, 0);
		data.mpx = DxfReal(self, 11, 0);
		data.mpy = DxfReal(self, 21, 0);
		data.mpz = DxfReal(self, 31, 0);
		data.type = DxfInt(self, 70, 0);
		data.attachmentPoint = DxfInt(self, 71, 0);
		data.lineSpacingStyle = DxfInt(self, 72, 0);
		data.lineSpacingFactor = DxfReal(self, 41, 1);
		data.text = DxfString(self, 1);
		data.style = DxfString(self, 3);
		data.angle = DxfReal(self, 53, 0);
		double x1 = DxfReal(self, 13, 0), y1 = DxfReal(self, 23, 0), z1 = DxfReal(self, 33, 0);
		double x2 = DxfReal(self, 14, 0), y2 = DxfReal(self, 24, 0), z2 = DxfReal(self, 34, 0);
		double x3 = DxfReal(self, 15, 0), y3 = DxfReal(self, 25, 0), z3 = DxfReal(self, 35, 0);
		switch (data.type & 7)
		{
		case 0:
		{
			DL_DimLinearData edata;
			CreationAddDimLinear(creation, &data, ConstructDimLinearData(&edata, x1, y1, z1, x2, y2, z2, DxfReal(self, 50, 0), DxfReal(self, 52, 0)));
			break;
		}
		case 1:
		{
			DL_DimAlignedData edata;
			CreationAddDimAlign(creation, &data, ConstructDimAlignedData(&edata, x1, y1, z1, x2, y2, z2));
			break;
		}
		case 2:
		{
			DL_DimAngularData edata;
			CreationAddDimAngular(creation, &data, ConstructDimAngularData(&edata, x1, y1, z1, x2, y2, z2, x3, y3, z3, DxfReal(self, 16, 0), DxfReal(self, 26, 0), DxfReal(self, 36, 0)));
			break;
		}
		case 3:
		{
			DL_DimDiametricData edata;
			CreationAddDimDiametric(creation, &data, ConstructDimDiametricData(&edata, x3, y3, z3, DxfReal(self, 40, 0)));
			break;
		}
		case 4:
		{
			DL_DimRadialData edata;
			CreationAddDimRadial(creation, &data, ConstructDimRadialData(&edata, x3, y3, z3, DxfReal(self, 40, 0)));
			break;
		}
		case 5:
		{
			DL_DimAngular3PData edata;
			CreationAddDimAngular3P(creation, &data, ConstructDimAngular3PData(&edata, x1, y1, z1, x2, y2, z2, x3, y3, z3));
			break;
		}
		case 6:
		{
			DL_DimOrdinateData edata;
			CreationAddDimOrdinate(creation, &data, ConstructDimOrdinateData(&edata, x1, y1, z1, x2, y2, z2, (data.type & 64) != 0));
			break;
		}
		default:
			return false;
		}
		return true;
	}

	internal unsafe static void DxfAddLeader(DL_Dxf* self, Test_CreationClass* creation)
	{
		DL_LeaderData data;
		CreationAddLeader(creation, ConstructLeaderData(&data, DxfInt(self, 71, 0), DxfInt(self, 72, 0), DxfInt(self, 73, 0), DxfInt(self, 74, 0), DxfInt(self, 75, 0), DxfReal(self, 40, 0), DxfReal(self, 41, 0), DxfInt(self, 76, 0)));
		byte* pair = self->pairs;
		DL_VertexData point;
		while (DxfReadPoint(self, &pair, &point))
		{
			DL_LeaderVertexData vertex;
			CreationAddLeaderVertex(creation, ConstructLeaderVertexData(&vertex, point.x, point.y, point.z));
		}
	}

	/// <summary>
	/// Delivers the header variable that the object's pairs hold, if they begin with its 9: by the
	/// group code of its first value, a vector, a double, an int or a string.
	/// </summary>
	internal unsafe static void DxfEndVariable(DL_Dxf* self, Test_CreationClass* creation)
	{
		if (self->pairsSize == 0 || *(int*)self->pairs != 9)
		{
			return;
		}
		sbyte* name = (sbyte*)(self->pairs + 8);
		byte* pair = DxfNextPair(self->pairs);
		if (pair >= DxfPairsEnd(self))
		{
			return;
		}
		int code = *(int*)pair;
		sbyte* value = (sbyte*)(pair + 8);
		if (code == 10 || code == 20 || code == 30)
		{
			CreationSetVariableVector(creation, name, DxfReal(self, 10, 0), DxfReal(self, 20, 0), DxfReal(self, 30, 0), 10);
		}
		else if ((code >= 40 && code <= 59) || (code >= 140 && code <= 149) || (code >= 210 && code <= 239))
		{
			CreationSetVariableDouble(creation, name, ToReal(value, 0), code);
		}
		else if ((code >= 60 && code <= 99) || (code >= 170 && code <= 179) || (code >= 270 && code <= 299) || (code >= 370 && code <= 389))
		{
			CreationSetVariableInt(creation, name, ToInt(value, 0), code);
		}
		else
		{
			CreationSetVariableString(creation, name, ToStringValue(value, &self->empty), code);
		}
	}

	/// <summary>
	/// The spline, then each 40 as a knot and each 10 (with its 20 and 30) as a control point.
	/// </summary>
	internal unsafe static void DxfAddSpline(DL_Dxf* self, Test_CreationClass* creation)
	{
		DL_SplineData data;
		CreationAddSpline(creation, ConstructSplineData(&data, DxfInt(self, 71, 0), DxfInt(self, 72, 0), DxfInt(self, 73, 0), DxfInt(self, 70, 0)));
		for (byte* pair = self->pairs; pair < DxfPairsEnd(self); pair = DxfNextPair(pair))
		{
			if (*(int*)pair == 40)
			{
				DL_KnotData knot;
				CreationAddKnot(creation, ConstructKnotData(&knot, ToReal((sbyte*)(pair + 8), 0)));
			}
		}
		byte* next = self->pairs;
		DL_VertexData point;
		while (DxfReadPoint(self, &next, &point))
		{
			DL_ControlPointData controlPoint;
			CreationAddControlPoint(creation, ConstructControlPointData(&controlPoint, point.x, point.y, point.z));
		}
	}

	/// <summary>
	/// Each 3 is a chunk of the text, delivered in file order before the MTEXT itself.
	/// </summary>
	internal unsafe static void DxfAddMText(DL_Dxf* self, Test_CreationClass* creation)
	{
		for (byte* pair = self->pairs; pair < DxfPairsEnd(self); pair = DxfNextPair(pair))
		{
			if (*(int*)pair == 3)
			{
				CreationAddMTextChunk(creation, (sbyte*)(pair + 8));
			}
		}
		DL_MTextData data;
		data.ipx = DxfReal(self, 10, 0);
		data.ipy = DxfReal(self, 20, 0);
		data.ipz = DxfReal(self, 30, 0);
		data.height = DxfReal(self, 40, 0);
		data.width = DxfReal(self, 41, 0);
		data.attachmentPoint = DxfInt(self, 71, 0);
		data.drawingDirection = DxfInt(self, 72, 0);
		data.lineSpacingStyle = DxfInt(self, 73, 0);
		data.lineSpacingFactor = DxfReal(self, 44, 1);
		data.text = DxfString(self, 1);
		data.style = DxfString(self, 7);
		data.angle = DxfReal(self, 50, 0);
		CreationAddMText(creation, &data);
	}

	/// <summary>
	/// Fills a trace, solid or 3D face: corner i from codes 10 + i, 20 + i and 30 + i.
	/// </summary>
	internal unsafe static DL_TraceData* DxfTrace(DL_Dxf* self, DL_TraceData* data)
	{
		ConstructTraceData(data);
		data->thickness = DxfReal(self, 39, 0);
		for (int i = 0; i < 4; i++)
		{
			data->x[i] = DxfReal(self, 10 + i, 0);
			data->y[i] = DxfReal(self, 20 + i, 0);
			data->z[i] = DxfReal(self, 30 + i, 0);
		}
		return data;
	}

	/// <summary>
	/// Reads the boundary, from the first 91 up to the first 75, into the hatch's loops and edges,
	/// then delivers the hatch, and each loop followed by its edges.
	/// </summary>
	internal unsafe static void DxfAddHatch(DL_Dxf* self, Test_CreationClass* creation)
	{
		self->edgesCount = 0;
		self->loopsCount = 0;
		byte* pair = self->pairs;
		while (pair < DxfPairsEnd(self) && *(int*)pair != 91)
		{
			pair = DxfNextPair(pair);
		}
		bool polyline = false;
		bool closed = false;
		int vertices = 0;
		double x = 0, firstX = 0, firstY = 0, lastX = 0, lastY = 0;
		DL_HatchEdgeData* edge = null;
		for (; pair < DxfPairsEnd(self) && *(int*)pair != 75; pair = DxfNextPair(pair))
		{
			int code = *(int*)pair;
			sbyte* value = (sbyte*)(pair + 8);
			if (code == 92)
			{
				if (polyline && closed && vertices > 0)
				{
					DxfAddHatchLine(self, lastX, lastY, firstX, firstY);
				}
				DxfReserve((void**)&self->loops, &self->loopsCapacity, (self->loopsCount + 1) * sizeof(int));
				self->loops[self->loopsCount++] = 0;
				polyline = (ToInt(value, 0) & 2) != 0;
				closed = false;
				vertices = 0;
				edge = null;
			}
			else if (polyline)
			{
				// Each vertex, once its 20 is read, ends a line edge from the vertex before it.
				if (code == 73)
				{
					closed = ToInt(value, 0) == 1;
				}
				else if (code == 10)
				{
					x = ToReal(value, 0);
				}
				else if (code == 20)
				{
					double y = ToReal(value, 0);
					if (vertices++ == 0)
					{
						firstX = x;
						firstY = y;
					}
					else
					{
						DxfAddHatchLine(self, lastX, lastY, x, y);
					}
					lastX = x;
					lastY = y;
				}
			}
			else if (code == 72 && self->loopsCount > 0)
			{
				// Only line and arc edges fit the record; the pairs of any other edge are skipped.
				int type = ToInt(value, 0);
				edge = (type == 1 || type == 2) ? DxfAddHatchEdge(self, type) : null;
			}
			else if (edge != null)
			{
				double real = ToReal(value, 0);
				switch (code)
				{
				case 10:
					edge->x1 = real;
					edge->cx = real;
					break;
				case 20:
					edge->y1 = real;
					edge->cy = real;
					break;
				case 11:
					edge->x2 = real;
					break;
				case 21:
					edge->y2 = real;
					break;
				case 40:
					edge->radius = real;
					break;
				case 50:
					edge->angle1 = real;
					break;
				case 51:
					edge->angle2 = real;
					break;
				case 73:
					edge->ccw = ToInt(value, 0) != 0;
					break;
				}
			}
		}
		if (polyline && closed && vertices > 0)
		{
			DxfAddHatchLine(self, lastX, lastY, firstX, firstY);
		}
		DL_HatchData data;
		data.numLoops = DxfInt(self, 91, 0);
		data.solid = DxfInt(self, 70, 0) != 0;
		data.scale = DxfReal(self, 41, 1);
		data.angle = DxfReal(self, 52, 0);
		data.pattern = DxfString(self, 2);
		CreationAddHatch(creation, &data);
		DL_HatchEdgeData* next = self->edges;
		for (uint i = 0; i < self->loopsCount; i++)
		{
			DL_HatchLoopData loop;
			CreationAddHatchLoop(creation, ConstructHatchLoopData(&loop, self->loops[i]));
			for (int j = 0; j < self->loops[i]; j++)
			{
				CreationAddHatchEdge(creation, next++);
			}
		}
	}

	/// <summary>
	/// Appends an edge of this type to the hatch's last loop.
	/// </summary>
	internal unsafe static DL_HatchEdgeData* DxfAddHatchEdge(DL_Dxf* self, int type)
	{
		DxfReserve((void**)&self->edges, &self->edgesCapacity, (self->edgesCount + 1) * (uint)sizeof(DL_HatchEdgeData));
		DL_HatchEdgeData* edge = self->edges + self->edgesCount++;
		*edge = default(DL_HatchEdgeData);
		edge->type = type;
		edge->defined = true;
		self->loops[self->loopsCount - 1]++;
		return edge;
	}

	internal unsafe static void DxfAddHatchLine(DL_Dxf* self, double x1, double y1, double x2, double y2)
	{
		DL_HatchEdgeData* edge = DxfAddHatchEdge(self, 1);
		edge->x1 = x1;
		edge->y1 = y1;
		edge->x2 = x2;
		edge->y2 = y2;
	}
}
