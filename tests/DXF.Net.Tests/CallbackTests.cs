using System.Collections.Generic;
using System.Linq;
using DXF.Net;
using Xunit;

public class CallbackTests
{
    internal static List<string> Import(params string[] lines)
    {
        var storage = new RecordingStorage();
        Assert.True(new DXFImporter().Import(ImportTests.WriteDxf("\n", lines.Concat(new[] { "0", "EOF" }).ToArray()), storage));
        return storage.Calls;
    }

    [Fact]
    public void Import_DeliversEachObjectToASubclassInFileOrder()
    {
        var calls = Import(
            "0", "SECTION", "2", "HEADER",
            "9", "$ACADVER", "1", "AC1015",
            "9", "$INSBASE", "10", "1", "20", "2", "30", "3",
            "9", "$LTSCALE", "40", "2.5",
            "9", "$AUNITS", "70", "1",
            "0", "ENDSEC", "0", "SECTION", "2", "BLOCKS",
            "0", "BLOCK", "2", "Door", "70", "2", "10", "1", "20", "2", "30", "3",
            "0", "POINT", "10", "4", "20", "5", "30", "6",
            "0", "ENDBLK",
            "0", "ENDSEC", "0", "SECTION", "2", "ENTITIES",
            "0", "INSERT", "2", "Door", "10", "1", "20", "2", "30", "3", "41", "2", "42", "3", "43", "4", "50", "45",
            "70", "2", "71", "3", "44", "5", "45", "6",
            "0", "ELLIPSE", "10", "1", "20", "2", "30", "3", "11", "4", "21", "5", "31", "6", "40", "0.5", "41", "0.25", "42", "3.5",
            "0", "SPLINE", "70", "8", "71", "3", "72", "2", "73", "2", "40", "0", "40", "1", "10", "1", "20", "2", "30", "3", "10", "4", "20", "5", "30", "6",
            "0", "TEXT", "10", "1", "20", "2", "30", "3", "11", "4", "21", "5", "31", "6", "40", "2.5", "41", "0.75",
            "71", "2", "72", "1", "73", "3", "1", "Hello", "7", "Standard", "50", "30",
            "0", "MTEXT", "10", "1", "20", "2", "30", "3", "40", "2.5", "41", "10", "71", "5", "72", "1", "73", "2", "44", "1.5",
            "3", "first ", "3", "second ", "1", "last", "7", "Notes", "50", "15",
            "0", "TRACE", "10", "1", "20", "2", "30", "3", "11", "4", "21", "5", "31", "6", "12", "7", "22", "8", "32", "9",
            "13", "10", "23", "11", "33", "12", "39", "0.5",
            "0", "SOLID", "10", "1", "20", "2", "11", "3", "21", "4", "12", "5", "22", "6", "13", "7", "23", "8",
            "0", "3DFACE", "10", "8", "20", "7", "30", "6", "11", "5", "21", "4", "31", "3", "12", "2", "22", "1", "32", "0", "13", "9", "23", "9", "33", "9",
            "0", "POLYLINE", "70", "1", "0", "VERTEX", "10", "1", "20", "2", "30", "3", "0", "SEQEND",
            "0", "ENDSEC");

        Assert.Equal(new[] {
            "string $ACADVER AC1015 1", "vector $INSBASE 1 2 3 10", "double $LTSCALE 2.5 40", "int $AUNITS 1 70",
            "block Door 2 1 2 3", "endEntity", "point 4 5 6", "endEntity", "endBlock", "endEntity",
            "insert Door 1 2 3 2 3 4 45 2 3 5 6", "endEntity",
            "ellipse 1 2 3 4 5 6 0.5 0.25 3.5", "endEntity",
            "spline 3 2 2 8", "knot 0", "knot 1", "controlPoint 1 2 3", "controlPoint 4 5 6", "endEntity",
            "text 1 2 3 4 5 6 2.5 0.75 2 1 3 Hello Standard 30", "endEntity",
            "mtextChunk first ", "mtextChunk second ", "mtext 1 2 3 2.5 10 5 1 2 1.5 last Notes 15", "endEntity",
            "trace 0.5 1 2 3 4 5 6 7 8 9 10 11 12", "endEntity",
            "solid 0 1 2 0 3 4 0 5 6 0 7 8 0", "endEntity",
            "3dFace 0 8 7 6 5 4 3 2 1 0 9 9 9", "endEntity",
            "polyline 0 1", "endEntity", "vertex 1 2 3", "endEntity", "endSequence", "endEntity" }, calls);
    }

    [Fact]
    public void HeaderVariable_KindFollowsTheGroupCodeOfItsValue()
    {
        var calls = Import("0", "SECTION", "2", "HEADER",
            "9", "$A", "59", "1.5", "9", "$B", "60", "7", "9", "$C", "140", "2.5", "9", "$D", "179", "3",
            "9", "$E", "210", "0.5", "9", "$F", "280", "4", "9", "$G", "370", "-1", "9", "$H", "390", "F",
            "9", "$I", "8", "Walls", "9", "$J", "10", "1", "20", "2",
            "0", "ENDSEC");

        Assert.Equal(new[] { "double $A 1.5 59", "int $B 7 60", "double $C 2.5 140", "int $D 3 179", "double $E 0.5 210",
            "int $F 4 280", "int $G -1 370", "string $H F 390", "string $I Walls 8", "vector $J 1 2 0 10" }, calls);
    }

    [Fact]
    public void MTextChunksAndSplineParts_ComeInTheirOrderWhateverTheFileOrder()
    {
        var calls = Import(
            "0", "MTEXT", "1", "end", "3", "one", "7", "S", "3", "two",
            "0", "SPLINE", "71", "2", "10", "1", "20", "1", "40", "0.5", "10", "2", "20", "2", "40", "0.75", "10", "3");

        Assert.Equal(new[] { "mtextChunk one", "mtextChunk two", "mtext 0 0 0 0 0 0 0 0 1 end S 0", "endEntity",
            "spline 2 0 0 0", "knot 0.5", "knot 0.75", "controlPoint 1 1 0", "controlPoint 2 2 0", "controlPoint 3 0 0", "endEntity" }, calls);
    }

    [Fact]
    public void MissingCodes_GiveTheirDefaults()
    {
        var calls = Import("0", "INSERT", "0", "TEXT");

        Assert.Equal(new[] { "insert  0 0 0 1 1 1 0 1 1 0 0", "endEntity", "text 0 0 0 0 0 0 0 1 0 0 0   0", "endEntity" }, calls);
    }

    [Fact]
    public void Comment_IsDeliveredAtOnceWhereverItStands()
    {
        var calls = Import("999", "first", "0", "POINT", "10", "1", "999", "inside", "20", "2");

        Assert.Equal(new[] { "comment first", "comment inside", "point 1 2 0", "endEntity" }, calls);
    }
}
