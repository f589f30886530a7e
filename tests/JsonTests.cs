/*
 * Checks the LitJson reader and writer the program relies on, and how Service.s_OnJsonDone turns
 * error replies into ServiceDataError.
 */
using System.Linq;
using LitJson;
using U3D.Assets.Other;
using U3D.Assets.Other.UserException;
using Xunit;

public class JsonTests
{
    [Fact]
    public void MissingKeyReadsNullAndPresentKeysReadBack()
    {
        // A missing key, a JSON null, a key on a number and an out-of-range index all read as null
        // instead of throwing, while the escaped quote and non-ASCII text survive a ToJson round
        // trip.
        JsonData d = JsonMapper.ToObject("{\"a\":1,\"s\":\"中文\\\"q\",\"b\":true,\"n\":null,\"l\":[{\"x\":2}]}");
        Assert.Null(d["missing"]);
        Assert.Null(d["n"]);
        Assert.Null(d["a"]["inner"]);
        Assert.Null(d["l"][5]);
        Assert.Equal(1, (int)d["a"]);
        Assert.Equal("中文\"q", (string)d["s"]);
        Assert.True((bool)d["b"]);
        Assert.Equal(2, (int)d["l"][0]["x"]);
        Assert.Equal("中文\"q", (string)JsonMapper.ToObject(d.ToJson())["s"]);
    }

    [Fact]
    public void WriterOutputParsesBack()
    {
        var w = new JsonWriter();
        w.WriteObjectStart();
        w.WritePropertyName("cmd"); w.Write(1);
        w.WritePropertyName("body"); w.Write("a\"b\n");
        w.WritePropertyName("list"); w.WriteArrayStart(); w.Write(true); w.Write(2); w.WriteArrayEnd();
        w.WriteObjectEnd();
        // The quote and newline passed to Write must come back unchanged after parsing.
        JsonData d = JsonMapper.ToObject(w.ToString());
        Assert.Equal(1, (int)d["cmd"]);
        Assert.Equal("a\"b\n", (string)d["body"]);
        Assert.Equal(2, d["list"].Count);
    }

    [Fact]
    public void ErrReplyBecomesServiceDataError()
    {
        var started = App.Player;
        // An action a test before this one left running could put its box over Login: let it end;
        // a box that still comes is drawn over the top window, so the top window is the first other.
        App.Idle();
        // The err text becomes the exception message and the request URL is kept on it.
        var e = Assert.Throws<ServiceDataError>(() => Service.s_OnJsonDone("http://127.0.0.1/x.stu", JsonMapper.ToObject("{\"err\":\"坏了\"}")));
        Assert.Equal("坏了", e.Message);
        Assert.Equal("http://127.0.0.1/x.stu", e.URL);
        // A plain success reply returns without throwing; one whose success text is the
        // login-required message throws and brings up Login, checked below.
        Service.s_OnJsonDone("http://127.0.0.1/x.stu", JsonMapper.ToObject("{\"success\":\"好\"}"));
        Assert.Throws<ServiceDataError>(() => Service.s_OnJsonDone("http://127.0.0.1/x.stu", JsonMapper.ToObject("{\"success\":\"请登录\"}")));
        Assert.IsType<U3D.Assets.EnterpriseEdu.Pages.Login>(U3D.Assets.Framework.GDI.WindowList.First(w => !(w is U3D.Assets.Framework.UserControl.IMsgBox)));
    }
}
