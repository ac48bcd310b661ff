// Stand-in for the install-tracking server: answers each install report with 200 and prints it.
// Start: dotnet run --project stubs/InstallServer --urls http://127.0.0.1:5080
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

WebApplication app = WebApplication.Create(args);
app.MapGet("/p.ashx", (HttpRequest request) =>
{
    Console.WriteLine("Install reported: o=" + request.Query["o"] + " f=" + request.Query["f"]);
    return Results.Ok();
});
app.Run();
