// Stand-in for the game server: answers the app's debug message, join and location calls, and
// prints each. The join's RefreshLocationPeriod comes from the setting of that name (default 5 s).
using System;
using Common;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();
var refreshLocationPeriod = app.Configuration.GetValue("RefreshLocationPeriod", 5);

app.MapPost("/api/debug", (DebugMessage message) =>
{
    Console.WriteLine($"debug: {message.Message}");
    return new ApiResult<bool>() { Value = true };
});

app.MapPost("/api/join", (PlayerAndGame join) =>
{
    Console.WriteLine($"join: player {join.PlayerId} game {join.GameId}");
    if (join.PlayerId == null || join.GameId == null)
    {
        return new ApiResult<PlayerJoinResponse>() { HasError = true, ErrorMessage = "A join needs a player and a game" };
    }
    return new ApiResult<PlayerJoinResponse>()
    {
        Value = new PlayerJoinResponse() { GameId = join.GameId.Value, RefreshLocationPeriod = refreshLocationPeriod }
    };
});

app.MapPost("/api/location", (PlayerPacketToServer packet) =>
{
    Console.WriteLine($"location: player {packet.PlayerId} game {packet.GameId} latitude {packet.Latitude} longitude {packet.Longitude}");
    return new ApiResult<bool>() { Value = true };
});

app.Run();
