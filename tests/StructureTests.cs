// Issue 8: the structure step (stroke-order narration, stroke controls), the write pad and the single writing window.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class StructureTests
{
    static StudentInfoManager Info
    {
        get { return Boot.Manager<StudentInfoManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO); }
    }

    static List<WriteData> Saved()
    {
        return Boot.Manager<SimpleSQL.SimpleSQLManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER)
            .Query<WriteData>("select * from WriteData");
    }

    static Vector2Serializable[,] Strokes(WriteData row)
    {
        return (Vector2Serializable[,])new BinaryFormatter().Deserialize(new MemoryStream(row.Data));
    }

    static int Lines()
    {
        int n = 0;
        foreach (GameObject root in StandIn.Roots())
        {
            if (root.name == "Vector DrawnLine") n++;
        }
        return n;
    }

    [Fact]
    public void WritePadSavesReplaysAndClears()
    {
        Boot.App();
        LoginWindowContral login = Info.ShowLoginWindow().GetComponent<LoginWindowContral>();
        login.transform.Find("Window/Form/RegisterButton").gameObject.SendMessage("OnClick");
        Boot.Until(() => Info.IsLoginWithOutLogin, "the registration");
        GameObject pad = StandIn.NewChild(Boot.Camera, "WritePad");
        pad.AddComponent<BoxCollider>().size = new Vector3(400, 400, 0);
        Write write = pad.AddComponent<Write>();
        StandIn.Frames(2);
        write.InitRect(new Character { Id = "1", Source = "一" });
        Program.Draw(new Vector2(-100, 0), new Vector2(-50, 0), new Vector2(0, 0), new Vector2(100, 0));
        Program.Draw(new Vector2(0, 100), new Vector2(0, 50), new Vector2(0, -100));
        Program.Draw(new Vector2(300, 300), new Vector2(350, 300));
        Assert.Equal(2, Lines());
        write.SaveWrite();
        WriteData row = Saved()[0];
        Assert.Equal(Info.Student.Sid, row.Sid);
        Assert.Equal("1", row.Cid);
        Vector2Serializable[,] strokes = Strokes(row);
        Assert.Equal(100f, strokes[1, 3].X);
        Assert.Equal(-100f, strokes[2, 2].Y);
        Assert.Null(strokes[3, 0]);
        write.ClearWrite();
        StandIn.Frames(1);
        Assert.Equal(0, Lines());
        write.ReadLastWrite();
        StandIn.Frames(2);
        Assert.Equal(1, Lines());
        StandIn.Frames(60);
        Assert.Equal(2, Lines());
        Program.Draw(new Vector2(-10, -10), new Vector2(-10, 50));
        write.ReadLastWrite();
        Assert.Equal(-10f, Strokes(Saved()[0])[3, 0].X);
        Assert.Single(Saved());
        Boot.NoErrors();
    }
}
