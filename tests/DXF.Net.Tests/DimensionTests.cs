using System.Collections.Generic;
using System.Linq;
using DXF.Net;
using Xunit;

public class DimensionTests
{
    static List<DXFEntity> Import(params string[] lines)
    {
        var storage = new DXFStorage();
        Assert.True(new DXFImporter().Import(ImportTests.WriteDxf("\n", lines.Concat(new[] { "0", "EOF" }).ToArray()), storage));
        return storage.Items;
    }

    /// <summary>
    /// A DIMENSION of the given 70 value with the points 13, 14, 15 and 16 at (n, n + 0.5, n + 0.25).
    /// </summary>
    static string[] Dimension(int type)
    {
        var lines = new List<string> { "0", "DIMENSION", "10", "1", "20", "2", "30", "3", "11", "4", "21", "5", "31", "6",
            "70", type.ToString(), "71", "5", "72", "2", "41", "1.5", "1", "<> mm", "3", "Standard", "53", "12", "40", "7", "50", "30", "52", "45" };
        foreach (int n in new[] { 3, 4, 5, 6 })
            lines.AddRange(new[] { "1" + n, n.ToString(), "2" + n, n + ".5", "3" + n, n + ".25" });
        return lines.ToArray();
    }

    [Fact]
    public void Import_KeepsDimensionsAndLeadersInFileOrder()
    {
        var items = Import(Enumerable.Range(0, 7).SelectMany(Dimension).Concat(new[] {
            "0", "LEADER", "71", "1", "72", "1", "73", "3", "74", "1", "75", "1", "40", "0.5", "41", "2.5", "76", "2",
            "10", "1", "20", "2", "30", "3", "10", "4", "20", "5", "30", "6" }).ToArray());

        Assert.Equal(new[] { typeof(DXFDimLinearData), typeof(DXFDimAlignedData), typeof(DXFDimAngularData), typeof(DXFDimDiametricData),
            typeof(DXFDimRadialData), typeof(DXFDimAngular3PData), typeof(DXFDimOrdinateData), typeof(DXFLeaderData),
            typeof(DXFLeaderVertexData), typeof(DXFLeaderVertexData) }, items.Select(i => i.GetType()));
        for (int type = 0; type < 7; type++)
        {
            var dimension = (DXFDimensionData)items[type];
            Assert.Equal((1.0, 2.0, 3.0, 4.0, 5.0, 6.0), (dimension.dpx, dimension.dpy, dimension.dpz, dimension.mpx, dimension.mpy, dimension.mpz));
            Assert.Equal((type, 5, 2, 1.5, "<> mm", "Standard", 12.0), (dimension.type, dimension.attachmentPoint, dimension.lineSpacingStyle,
                dimension.lineSpacingFactor, dimension.text, dimension.style, dimension.angle));
        }
        var linear = (DXFDimLinearData)items[0];
        Assert.Equal((3.0, 3.5, 3.25, 4.0, 4.5, 4.25, 30.0, 45.0), (linear.dpx1, linear.dpy1, linear.dpz1, linear.dpx2, linear.dpy2, linear.dpz2, linear.angle, linear.oblique));
        var aligned = (DXFDimAlignedData)items[1];
        Assert.Equal((3.0, 3.5, 3.25, 4.0, 4.5, 4.25), (aligned.epx1, aligned.epy1, aligned.epz1, aligned.epx2, aligned.epy2, aligned.epz2));
        var angular = (DXFDimAngularData)items[2];
        Assert.Equal(new[] { 3.0, 3.5, 3.25, 4.0, 4.5, 4.25, 5.0, 5.5, 5.25, 6.0, 6.5, 6.25 }, new[] { angular.dpx1, angular.dpy1, angular.dpz1,
            angular.dpx2, angular.dpy2, angular.dpz2, angular.dpx3, angular.dpy3, angular.dpz3, angular.dpx4, angular.dpy4, angular.dpz4 });
        var diametric = (DXFDimDiametricData)items[3];
        Assert.Equal((5.0, 5.5, 5.25, 7.0), (diametric.dpx, diametric.dpy, diametric.dpz, diametric.leader));
        var radial = (DXFDimRadialData)items[4];
        Assert.Equal((5.0, 5.5, 5.25, 7.0), (radial.dpx, radial.dpy, radial.dpz, radial.leader));
        var angular3P = (DXFDimAngular3PData)items[5];
        Assert.Equal(new[] { 3.0, 3.5, 3.25, 4.0, 4.5, 4.25, 5.0, 5.5, 5.25 }, new[] { angular3P.dpx1, angular3P.dpy1, angular3P.dpz1,
            angular3P.dpx2, angular3P.dpy2, angular3P.dpz2, angular3P.dpx3, angular3P.dpy3, angular3P.dpz3 });
        var ordinate = (DXFDimOrdinateData)items[6];
        Assert.Equal((3.0, 3.5, 3.25, 4.0, 4.5, 4.25, false), (ordinate.dpx1, ordinate.dpy1, ordinate.dpz1, ordinate.dpx2, ordinate.dpy2, ordinate.dpz2, ordinate.xtype));
        var leader = (DXFLeaderData)items[7];
        Assert.Equal((1, 1, 3, 1, 1, 0.5, 2.5, 2), (leader.arrowHeadFlag, leader.leaderPathType, leader.leaderCreationFlag,
            leader.hooklineDirectionFlag, leader.hooklineFlag, leader.textAnnotationHeight, leader.textAnnotationWidth, leader.number));
        var first = (DXFLeaderVertexData)items[8];
        var second = (DXFLeaderVertexData)items[9];
        Assert.Equal((1.0, 2.0, 3.0, 4.0, 5.0, 6.0), (first.x, first.y, first.z, second.x, second.y, second.z));
    }

    [Fact]
    public void DimensionType_FollowsTheLowThreeBits_AndBit64MarksAnXOrdinate()
    {
        // 33 = 32 + 1 (aligned), 70 = 64 + 6 (X ordinate), 38 = 32 + 6 (Y ordinate); 7 has no record.
        var items = Import(new[] { 33, 70, 38, 7 }.SelectMany(Dimension).ToArray());

        Assert.Equal(new[] { typeof(DXFDimAlignedData), typeof(DXFDimOrdinateData), typeof(DXFDimOrdinateData) }, items.Select(i => i.GetType()));
        Assert.Equal(33, ((DXFDimensionData)items[0]).type);
        Assert.True(((DXFDimOrdinateData)items[1]).xtype);
        Assert.False(((DXFDimOrdinateData)items[2]).xtype);
    }

    [Fact]
    public void DimensionWithoutLineSpacingFactor_GetsOne()
    {
        var dimension = (DXFDimensionData)Assert.Single(Import("0", "DIMENSION", "70", "1"));
        Assert.Equal(1.0, dimension.lineSpacingFactor);
    }
}
