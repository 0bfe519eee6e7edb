using com.evrivo.lib.BlazorComponents.Components.DragAndDrop;
using Example.Components;
using Microsoft.Extensions.FileProviders;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
// Draggable and DropTarget both inject it and must share one instance per user.
builder.Services.AddScoped<DragAndDropService>();

var app = builder.Build();
// Font Awesome 4.7, installed by `npm install --prefix example`.
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(builder.Environment.ContentRootPath, "node_modules", "font-awesome")),
    RequestPath = "/font-awesome"
});
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
