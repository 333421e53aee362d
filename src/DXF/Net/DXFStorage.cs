/*
 * Collects the entities reported through its callbacks into one ordered list of managed copies.
 * DXFImporter.Import attaches an instance with AssignStorageRoot before reading and sets the root
 * back to null afterwards. Handlers that build an item wrap the native struct in the matching
 * DXFEntity subclass and append it to Items. The empty handlers drop their data unless a subclass
 * overrides them, since every handler is virtual.
 */
using System;
using System.Collections.Generic;

namespace DXF.Net
{
    /// <summary>
    /// Receives the parser callbacks and keeps layers, points, lines, arcs, circles, polylines,
    /// vertices, dimensions and leaders as managed objects.
    /// </summary>
    public class DXFStorage
    {
        public DXFStorage()
        {
            // Items starts empty, and no code here clears it. Importing twice into the same
            // storage therefore appends the second file's items after the first.
            Items = new List<DXFEntity>();
        }

        /// <summary>
        /// Items keeps entries in callback order and mixes all kinds, so readers test each entry's
        /// runtime type, for example with is DXFLineData.
        /// </summary>
        public List<DXFEntity> Items;

        unsafe public virtual void addLayer(DL_LayerData* data)
        {
            Items.Add(new DXFLayerData(data));
        }

        /// <summary>
        /// Blocks are not tracked. Entities reported between addBlock and endBlock land in Items
        /// with nothing that marks the block boundary.
        /// </summary>
        unsafe public virtual void addBlock(DL_BlockData* data)
        {
        }

        public virtual void endBlock()
        {
        }

        unsafe public virtual void addPoint(DL_PointData* data)
        {
            Items.Add(new DXFPointData(data));
        }

        unsafe public virtual void addLine(DL_LineData* data)
        {
            Items.Add(new DXFLineData(data));
        }

        unsafe public virtual void addArc(DL_ArcData* data)
        {
            Items.Add(new DXFArcData(data));
        }

        unsafe public virtual void addCircle(DL_CircleData* data)
        {
            Items.Add(new DXFCircleData(data));
        }

        unsafe public virtual void addEllipse(DL_EllipseData* data)
        {
        }

        /// <summary>
        /// Vertices reported after this call are appended as separate DXFVertexData items. Nothing
        /// links them to this item, so grouping depends on their order in Items.
        /// </summary>
        unsafe public virtual void addPolyline(DL_PolylineData* data)
        {
            Items.Add(new DXFPolylineData(data));
        }

        unsafe public virtual void addVertex(DL_VertexData* data)
        {
            Items.Add(new DXFVertexData(data));
        }

        unsafe public virtual void addSpline(DL_SplineData* data)
        {
        }

        unsafe public virtual void addControlPoint(DL_ControlPointData* data)
        {
        }

        unsafe public virtual void addKnot(DL_KnotData* data)
        {
        }

        unsafe public virtual void addInsert(DL_InsertData* data)
        {
        }

        /// <summary>
        /// addMText, addMTextChunk and addText do nothing, so text entities never reach Items
        /// unless a subclass overrides them.
        /// </summary>
        unsafe public virtual void addMText(DL_MTextData* data)
        {
        }

        unsafe public virtual void addMTextChunk(SByte* data)
        {
        }

        unsafe public virtual void addText(DL_TextData* data)
        {
        }

        /// <summary>
        /// Adds one item for each aligned dimension, holding both the shared and the aligned
        /// values. The other dimension handlers follow the same two-pointer pattern.
        /// </summary>
        unsafe public virtual void addDimAlign(DL_DimensionData* data, DL_DimAlignedData* edata)
        {
            Items.Add(new DXFDimAlignedData(data, edata));
        }

        unsafe public virtual void addDimLinear(DL_DimensionData* data, DL_DimLinearData* edata)
        {
            Items.Add(new DXFDimLinearData(data, edata));
        }

        unsafe public virtual void addDimRadial(DL_DimensionData* data, DL_DimRadialData* edata)
        {
            Items.Add(new DXFDimRadialData(data, edata));
        }

        unsafe public virtual void addDimDiametric(DL_DimensionData* data, DL_DimDiametricData* edata)
        {
            Items.Add(new DXFDimDiametricData(data, edata));
        }

        unsafe public virtual void addDimAngular(DL_DimensionData* data, DL_DimAngularData* edata)
        {
            Items.Add(new DXFDimAngularData(data, edata));
        }

        unsafe public virtual void addDimAngular3P(DL_DimensionData* data, DL_DimAngular3PData* edata)
        {
            Items.Add(new DXFDimAngular3PData(data, edata));
        }

        unsafe public virtual void addDimOrdinate(DL_DimensionData* data, DL_DimOrdinateData* edata)
        {
            Items.Add(new DXFDimOrdinateData(data, edata));
        }

        /// <summary>
        /// Each leader vertex is its own item, right after its leader.
        /// </summary>
        unsafe public virtual void addLeader(DL_LeaderData* data)
        {
            Items.Add(new DXFLeaderData(data));
        }

        unsafe public virtual void addLeaderVertex(DL_LeaderVertexData* data)
        {
            Items.Add(new DXFLeaderVertexData(data));
        }

        /// <summary>
        /// Hatches, traces, 3D faces, solids and images are ignored here. Each empty handler is a
        /// hook for subclasses.
        /// </summary>
        unsafe public virtual void addHatch(DL_HatchData* data)
        {
        }

        unsafe public virtual void addTrace(DL_TraceData* data)
        {
        }

        unsafe public virtual void add3dFace(DL_TraceData* data)
        {
        }

        unsafe public virtual void addSolid(DL_TraceData* data)
        {
        }

        unsafe public virtual void addImage(DL_ImageData* data)
        {
        }

        unsafe public virtual void linkImage(DL_ImageDefData* data)
        {
        }

        unsafe public virtual void addHatchLoop(DL_HatchLoopData* data)
        {
        }

        unsafe public virtual void addHatchEdge(DL_HatchEdgeData* data)
        {
        }

        /// <summary>
        /// endEntity and endSequence do nothing, so item boundaries come only from the order of the
        /// add calls.
        /// </summary>
        public virtual void endEntity()
        {
        }

        unsafe public virtual void addComment(SByte* comment)
        {
        }

        /// <summary>
        /// The setVariable handlers never read their key or value pointers, so no variable is kept.
        /// </summary>
        unsafe public virtual void setVariableVector(SByte* key, double v1, double v2, double v3, int code)
        {
        }

        unsafe public virtual void setVariableString(SByte* key, SByte* value, int code)
        {
        }

        unsafe public virtual void setVariableInt(SByte* key, int value, int code)
        {
        }

        unsafe public virtual void setVariableDouble(SByte* key, double value, int code)
        {
        }

        public virtual void endSequence()
        {
        }
    }
}
