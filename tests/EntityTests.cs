using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;
using G60.Entity;
using HIDClass.Entity;
using Xunit;

public class EntityTests
{
    static T JsonRoundTrip<T>(T value)
    {
        var serializer = new DataContractJsonSerializer(typeof(T));
        var stream = new MemoryStream();
        serializer.WriteObject(stream, value);
        stream.Position = 0;
        return (T)serializer.ReadObject(stream);
    }

    [Fact]
    public void G60EntitiesKeepEveryValueThroughJson()
    {
        var cmd = JsonRoundTrip(new CmdEntity { cmdType = 3, cmdName = "ControlKey+A" });
        Assert.Equal(3, cmd.cmdType);
        Assert.Equal("ControlKey+A", cmd.cmdName);

        var op = JsonRoundTrip(new OperateTypeEntity { OperateMode = 1, OperateType = 2, OperateContent = "click", MouseButtonIndex = 4 });
        Assert.Equal(1, op.OperateMode);
        Assert.Equal(2, op.OperateType);
        Assert.Equal("click", op.OperateContent);
        Assert.Equal(4, op.MouseButtonIndex);
    }

    [Fact]
    public void CmdContentEntityKeepsEveryValueThroughBinaryFormatter()
    {
        var original = new CmdContentEntity
        {
            ID = 1, CmdID = 2, CmdName = "macro", PortType = 3, NormalKeyOne = 4, NormalKeyTwo = 5,
            NormalKeyThree = 6, NormalKeyFour = 7, SpecialKey = 8, CmdDetail = 9, OperteType = 10,
            Content = "text", MouseLightIndex = 11, MouseLightControl = 12, MouseButtonIndex = 13
        };
        var formatter = new BinaryFormatter();
        var stream = new MemoryStream();
        formatter.Serialize(stream, original);
        stream.Position = 0;
        var copy = (CmdContentEntity)formatter.Deserialize(stream);

        Assert.Equal(new object[] { 1, 2, "macro", 3, 4, 5, 6, 7, 8, 9, 10, "text", 11, 12, 13 },
            new object[] { copy.ID, copy.CmdID, copy.CmdName, copy.PortType, copy.NormalKeyOne, copy.NormalKeyTwo,
                copy.NormalKeyThree, copy.NormalKeyFour, copy.SpecialKey, copy.CmdDetail, copy.OperteType,
                copy.Content, copy.MouseLightIndex, copy.MouseLightControl, copy.MouseButtonIndex });
    }
}
