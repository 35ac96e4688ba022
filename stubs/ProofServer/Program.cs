// Stand-in for the remote proofreading and sign-in service that ElvaTo's Core/Service.cs calls.
// It is not the real service: it answers POST /{api name} from what each request sends and from
// the small tables in data/, and keeps what it is sent in memory while it runs.
// Start: dotnet run --project stubs/ProofServer -- --urls http://127.0.0.1:5080
using ProofServer;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();

var store = new Store(Path.Combine(AppContext.BaseDirectory, "data"));
var handlers = new Dictionary<string, Func<ApiCall, IResult>>();
AccountApis.Register(handlers, store);
ProofreadingApis.Register(handlers, store);
ServiceApis.Register(handlers, store);

app.MapPost("/{api}", async (string api, HttpRequest request) =>
{
    if (!handlers.TryGetValue(api, out var handler))
    {
        return Results.NotFound();
    }
    var call = await ApiCall.ReadAsync(request, store);
    return handler(call);
});

app.Run();
