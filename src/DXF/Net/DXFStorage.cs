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
            // Items starts empty, so a file with no kept entities yields an empty list rather than
            // null.
            Items = new List<DXFEntity>();
        }

        /// <summary>
        /// Entries stay in callback order. Each vertex is its own item, so linking vertices to
        /// their polyline relies on that order alone.
        /// </summary>
        public List<DXFEntity> Items;

        unsafe public virtual void addLayer(DL_LayerData* data)
        {
            Items.Add(new DXFLayerData(data));
        }

        /// <summary>
        /// Callbacks with empty bodies drop their data. A subclass overrides them to keep blocks,
        /// ellipses, splines, text, hatches or images.
        /// </summary>
        unsafe public virtual void addBlock(DL_BlockData* h)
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

        unsafe public virtual void addEllipse(DL_EllipseData* h)
        {
        }

        unsafe public virtual void addPolyline(DL_PolylineData* data)
        {
            Items.Add(new DXFPolylineData(data));
        }

        unsafe public virtual void addVertex(DL_VertexData* data)
        {
            Items.Add(new DXFVertexData(data));
        }

        unsafe public virtual void addSpline(DL_SplineData* h)
        {
        }

        unsafe public virtual void addControlPoint(DL_ControlPointData* h)
        {
        }

        unsafe public virtual void addKnot(DL_KnotData* h)
        {
        }

        unsafe public virtual void addInsert(DL_InsertData* h)
        {
        }

        unsafe public virtual void addMText(DL_MTextData* h)
        {
        }

        unsafe public virtual void addMTextChunk(SByte* h)
        {
        }

        unsafe public virtual void addText(DL_TextData* h)
        {
        }

        unsafe public virtual void addDimAlign(DL_DimensionData* h, DL_DimAlignedData* m)
        {
            Items.Add(new DXFDimAlignedData(h, m));
        }

        unsafe public virtual void addDimLinear(DL_DimensionData* h, DL_DimLinearData* m)
        {
            Items.Add(new DXFDimLinearData(h, m));
        }

        unsafe public virtual void addDimRadial(DL_DimensionData* h, DL_DimRadialData* m)
        {
            Items.Add(new DXFDimRadialData(h, m));
        }

        unsafe public virtual void addDimDiametric(DL_DimensionData* h, DL_DimDiametricData* m)
        {
            Items.Add(new DXFDimDiametricData(h, m));
        }

        unsafe public virtual void addDimAngular(DL_DimensionData* h, DL_DimAngularData* m)
        {
            Items.Add(new DXFDimAngularData(h, m));
        }

        unsafe public virtual void addDimAngular3P(DL_DimensionData* h, DL_DimAngular3PData* m)
        {
            Items.Add(new DXFDimAngular3PData(h, m));
        }

        unsafe public virtual void addDimOrdinate(DL_DimensionData* h, DL_DimOrdinateData* m)
        {
            Items.Add(new DXFDimOrdinateData(h, m));
        }

        /// <summary>
        /// Each leader vertex is its own item, right after its leader.
        /// </summary>
        unsafe public virtual void addLeader(DL_LeaderData* h)
        {
            Items.Add(new DXFLeaderData(h));
        }

        unsafe public virtual void addLeaderVertex(DL_LeaderVertexData* h)
        {
            Items.Add(new DXFLeaderVertexData(h));
        }

        unsafe public virtual void addHatch(DL_HatchData* h)
        {
        }

        unsafe public virtual void addTrace(DL_TraceData* h)
        {
        }

        unsafe public virtual void add3dFace(DL_TraceData* h)
        {
        }

        unsafe public virtual void addSolid(DL_TraceData* h)
        {
        }

        unsafe public virtual void addImage(DL_ImageData* h)
        {
        }

        unsafe public virtual void linkImage(DL_ImageDefData* h)
        {
        }

        unsafe public virtual void addHatchLoop(DL_HatchLoopData* h)
        {
        }

        unsafe public virtual void addHatchEdge(DL_HatchEdgeData* h)
        {
        }

        public virtual void endEntity()
        {
        }

        unsafe public virtual void addComment(SByte* comment)
        {
        }

        /// <summary>
        /// Header variable callbacks add nothing to Items.
        /// </summary>
        unsafe public virtual void setVariableVector(SByte* h, double m, double n, double s, int t)
        {
        }

        unsafe public virtual void setVariableString(SByte* h, SByte* m, int n)
        {
        }

        unsafe public virtual void setVariableInt(SByte* h, int m, int n)
        {
        }

        unsafe public virtual void setVariableDouble(SByte* h, double m, int n)
        {
        }

        public virtual void endSequence()
        {
        }
    }
}
