using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DXF.Net;

/// <summary>
/// A DXFStorage subclass, as a caller writes one, that records each callback it receives with its
/// values (strings copied during the call).
/// </summary>
public unsafe class RecordingStorage : DXFStorage
{
    public List<string> Calls = new List<string>();

    void Record(string name, params object[] values)
    {
        Calls.Add(string.Join(" ", new[] { name }.Concat(values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)))));
    }

    static string S(sbyte* text)
    {
        return new string(text);
    }

    public override void setVariableVector(sbyte* h, double m, double n, double s, int t) { Record("vector", S(h), m, n, s, t); }
    public override void setVariableString(sbyte* h, sbyte* m, int n) { Record("string", S(h), S(m), n); }
    public override void setVariableInt(sbyte* h, int m, int n) { Record("int", S(h), m, n); }
    public override void setVariableDouble(sbyte* h, double m, int n) { Record("double", S(h), m, n); }
    public override void addBlock(DL_BlockData* h) { Record("block", S(h->name), h->flags, h->bpx, h->bpy, h->bpz); }
    public override void endBlock() { Record("endBlock"); }
    public override void addPoint(DL_PointData* h) { Record("point", h->x, h->y, h->z); }
    public override void addPolyline(DL_PolylineData* h) { Record("polyline", h->number, h->flags); }
    public override void addVertex(DL_VertexData* h) { Record("vertex", h->x, h->y, h->z); }
    public override void endSequence() { Record("endSequence"); }
    public override void endEntity() { Record("endEntity"); }
    public override void addEllipse(DL_EllipseData* h) { Record("ellipse", h->cx, h->cy, h->cz, h->mx, h->my, h->mz, h->ratio, h->angle1, h->angle2); }
    public override void addSpline(DL_SplineData* h) { Record("spline", h->degree, h->nKnots, h->nControl, h->flags); }
    public override void addKnot(DL_KnotData* h) { Record("knot", h->k); }
    public override void addControlPoint(DL_ControlPointData* h) { Record("controlPoint", h->x, h->y, h->z); }
    public override void addInsert(DL_InsertData* h)
    {
        Record("insert", S(h->name), h->ipx, h->ipy, h->ipz, h->sx, h->sy, h->sz, h->angle, h->cols, h->rows, h->colSp, h->rowSp);
    }
    public override void addMTextChunk(sbyte* h) { Record("mtextChunk", S(h)); }
    public override void addMText(DL_MTextData* h)
    {
        Record("mtext", h->ipx, h->ipy, h->ipz, h->height, h->width, h->attachmentPoint, h->drawingDirection,
            h->lineSpacingStyle, h->lineSpacingFactor, S(h->text), S(h->style), h->angle);
    }
    public override void addText(DL_TextData* h)
    {
        Record("text", h->ipx, h->ipy, h->ipz, h->apx, h->apy, h->apz, h->height, h->xScaleFactor, h->textGenerationFlags,
            h->hJustification, h->vJustification, S(h->text), S(h->style), h->angle);
    }
    public override void addTrace(DL_TraceData* h) { Record("trace", Corners(h)); }
    public override void addSolid(DL_TraceData* h) { Record("solid", Corners(h)); }
    public override void add3dFace(DL_TraceData* h) { Record("3dFace", Corners(h)); }
    public override void addComment(sbyte* comment) { Record("comment", S(comment)); }
    public override void addHatch(DL_HatchData* h) { Record("hatch", h->numLoops, h->solid, h->scale, h->angle, S(h->pattern)); }
    public override void addHatchLoop(DL_HatchLoopData* h) { Record("loop", h->numEdges); }
    public override void addHatchEdge(DL_HatchEdgeData* h)
    {
        if (h->type == 1)
            Record("line", h->defined, h->x1, h->y1, h->x2, h->y2);
        else
            Record("edge", h->type, h->defined, h->cx, h->cy, h->radius, h->angle1, h->angle2, h->ccw);
    }
    public override void addImage(DL_ImageData* h)
    {
        Record("image", S(h->@ref), h->ipx, h->ipy, h->ipz, h->ux, h->uy, h->uz, h->vx, h->vy, h->vz,
            h->width, h->height, h->brightness, h->contrast, h->fade);
    }
    public override void linkImage(DL_ImageDefData* h) { Record("imageDef", S(h->@ref), S(h->file)); }

    static string Corners(DL_TraceData* h)
    {
        var values = new List<double> { h->thickness };
        for (int i = 0; i < 4; i++)
            values.AddRange(new[] { h->x[i], h->y[i], h->z[i] });
        return string.Join(" ", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));
    }
}
