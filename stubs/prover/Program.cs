// Stand-in for the geometry prover server that WpfApp1's Run (运行) posts to. It proves nothing:
// it reads the posted problem and answers with one line for each keyword and its values, and the
// goal last, in the reply form that MainWindow.Fs reads. Start it with
// `dotnet run --project stubs/prover`; it listens on http://127.0.0.1:8080/ until stopped.
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:8080/");
listener.Start();
Console.WriteLine("prover stand-in listening on http://127.0.0.1:8080/");
var replyOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

while (true)
{
    var context = listener.GetContext();
    var response = context.Response;
    int status = 200;
    string reply;
    try
    {
        if (context.Request.HttpMethod != "POST")
            throw new InvalidDataException("only POST is answered");
        using var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8);
        using var body = JsonDocument.Parse(reader.ReadToEnd());
        string code = body.RootElement.GetProperty("code").GetString() ?? "";
        // The reply's first 24 characters, {"status":"ok","proof":", and its last two, "}, are
        // what MainWindow.Fs cuts off; the JSON escaping turns each line break into \n.
        reply = JsonSerializer.Serialize(new { status = "ok", proof = Describe(code) }, replyOptions);
    }
    catch (Exception e)
    {
        status = 400;
        reply = JsonSerializer.Serialize(new { status = "error", proof = e.Message }, replyOptions);
    }
    byte[] bytes = Encoding.UTF8.GetBytes(reply);
    response.StatusCode = status;
    response.ContentType = "application/json";
    response.ContentLength64 = bytes.Length;
    response.OutputStream.Write(bytes);
    response.Close();
}

// The code is "keyword values keyword values ... prove goal": one line for each keyword with its
// values, then the goal, which is everything after "prove" and may be empty.
static string Describe(string code)
{
    string[] words = code.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var lines = new List<string>();
    int i = 0;
    for (; i < words.Length && words[i] != "prove"; i += 2)
    {
        if (i + 1 == words.Length)
            throw new InvalidDataException("keyword " + words[i] + " has no values");
        lines.Add(words[i] + " " + words[i + 1]);
    }
    if (i == words.Length)
        throw new InvalidDataException("no goal: the code does not hold prove");
    lines.Add(string.Join(" ", words.Skip(i)));
    return string.Join("\n", lines);
}
