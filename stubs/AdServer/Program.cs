/*
 * Stand-in for the game maker's server (ads.example and featured.example): serves on 127.0.0.1
 * what the data files beside it hold: the ad priority list, the featured game and its image. The
 * game reaches it through the http_proxy setting, so requests come with the game's own URLs.
 * Start: dotnet AdServer.dll --urls http://127.0.0.1:5080
 */
string data = AppContext.BaseDirectory;
var app = WebApplication.Create(args);
app.MapGet("/API/AdsInfo", () => Results.File(Path.Combine(data, "AdsInfo.json"), "application/json"));
app.MapGet("/DataServer/FeaturedGame", () => Results.File(Path.Combine(data, "FeaturedGame.json"), "application/json"));
app.MapGet("/Images/featured.png", () => Results.File(Path.Combine(data, "featured.png"), "image/png"));
app.Run();
