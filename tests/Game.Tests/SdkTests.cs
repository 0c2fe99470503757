using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BestHTTP.JSON;
using SharpCompress.Compressors.LZMA;
using Xunit;

public class SdkTests
{
    [Fact]
    public void JsonDecodeGivesTheShapesCallersCastTo()
    {
        string text = "{\"zhanduiname\":\"火球队\",\"zhanduiid\":\"90001\",\"score\":12.5,\"open\":true,"
                    + "\"none\":null,\"members\":[{\"id\":7},\"x\",3]}";

        Dictionary<string, object> table = (Dictionary<string, object>)Json.Decode(text);

        Assert.Equal("火球队", table["zhanduiname"].ToString());
        Assert.Equal(90001UL, ulong.Parse(table["zhanduiid"].ToString()));
        Assert.Equal(12.5, (double)table["score"]);
        Assert.Equal(true, table["open"]);
        Assert.Null(table["none"]);
        List<object> members = (List<object>)table["members"];
        Assert.Equal(7.0, ((Dictionary<string, object>)members[0])["id"]);
        Assert.Equal("x", members[1]);
        Assert.Equal(3.0, members[2]);
        Assert.Null(Json.Decode("{\"respCode\":"));
    }

    [Fact]
    public void LzmaDecoderReadsPiecesOneAfterAnotherFromOneStream()
    {
        // As the packed resource file lays them out: the 5 property bytes once, then for each
        // file its length (8 bytes) and its LZMA data.
        byte[] first = Encoding.UTF8.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("ball eats ball; ", 300)));
        byte[] second = new byte[2000];
        new Random(5).NextBytes(second);
        MemoryStream packed = new MemoryStream();
        byte[] properties = null;
        foreach (byte[] piece in new[] { first, second })
        {
            MemoryStream encoded = new MemoryStream();
            using (LzmaStream encoder = new LzmaStream(new LzmaEncoderProperties(false), false, encoded))
            {
                properties = encoder.Properties;
                encoder.Write(piece, 0, piece.Length);
            }
            if (packed.Length == 0)
            {
                packed.Write(properties, 0, 5);
            }
            packed.Write(BitConverter.GetBytes((long)piece.Length), 0, 8);
            byte[] data = encoded.ToArray();
            packed.Write(data, 0, data.Length);
        }
        packed.Position = 0;

        SevenZip.Compression.LZMA.Decoder coder = new SevenZip.Compression.LZMA.Decoder();
        byte[] read = new byte[5];
        packed.Read(read, 0, 5);
        coder.SetDecoderProperties(read);
        List<byte[]> got = new List<byte[]>();
        for (int i = 0; i < 2; ++i)
        {
            byte[] lengthBytes = new byte[8];
            packed.Read(lengthBytes, 0, 8);
            MemoryStream output = new MemoryStream();
            coder.Code(packed, output, 0, BitConverter.ToInt64(lengthBytes, 0), null);
            got.Add(output.ToArray());
        }

        Assert.Equal(first, got[0]);
        Assert.Equal(second, got[1]);
        Assert.Equal(packed.Length, packed.Position);
    }
}
