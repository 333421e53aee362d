using System;

/// <summary>
/// The DXF reader's state. The pairs of the object being read are kept in one block from apq,
/// each as its group code, its own size and its value with a terminator; ajq frees the block.
/// </summary>
internal unsafe struct DL_Dxf
{
	public fixed sbyte line[4096];
	public fixed sbyte name[4096];
	public byte* pairs;
	public uint pairsSize;
	public uint pairsCapacity;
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
		self->empty = 0;
		return self;
	}

	/// <summary>
	/// DL_Dxf's destructor: frees what the reader allocated.
	/// </summary>
	internal unsafe static void ajq(DL_Dxf* self)
	{
		app(self->pairs);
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
		if (self->pairsSize + size > self->pairsCapacity)
		{
			uint capacity = Math.Max(self->pairsCapacity * 2, self->pairsSize + size + 4096);
			byte* pairs = (byte*)apq(capacity);
			Buffer.MemoryCopy(self->pairs, pairs, capacity, self->pairsSize);
			app(self->pairs);
			self->pairs = pairs;
			self->pairsCapacity = capacity;
		}
		byte* pair = self->pairs + self->pairsSize;
		*(int*)pair = code;
		*(int*)(pair + 4) = (int)size;
		strncpy((sbyte*)(pair + 8), value, length + 1);
		self->pairsSize += size;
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
		switch (new string(self->name))
		{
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
		DL_VertexData vertex;
		bool started = false;
		for (byte* pair = self->pairs; pair < DxfPairsEnd(self); pair = DxfNextPair(pair))
		{
			int code = *(int*)pair;
			double value = ToReal((sbyte*)(pair + 8), 0);
			if (code == 10)
			{
				if (started)
				{
					CreationAddVertex(creation, &vertex);
				}
				ConstructVertexData(&vertex, value, 0, elevation, 0);
				started = true;
			}
			else if (started && code == 20)
			{
				vertex.y = value;
			}
			else if (started && code == 42)
			{
				vertex.bulge = value;
			}
		}
		if (started)
		{
			CreationAddVertex(creation, &vertex);
		}
	}
}
