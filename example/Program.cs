// Plays the host's part, the HMI runtime's, for the RunExe screen: opens it, binds its screen
// tags, starts it, releases Button20 and closes it.
using System;
using Graphics.Objects.Controls;
using Graphics.Objects.ScriptObjects;
using Graphics.Script;
using Kernel.Tag;
using SmartView.CustomLogic;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- PROGRAM [ARGUMENTS]");
    return 2;
}

var window = new GWindow { Title = "RunExe" };
var button = new GButton();
var document = new GDocumentWrapper(window);
document.Objects["Button20"] = button;

var screen = new RunExe();
screen.Document = document;
screen.RegisterOnScreenTagChanged(name => Console.WriteLine("Screen tag bound: " + name));
screen.setScreenTag("cmd", new ScriptTagWrapper("Tags/Command") { Value = args[0] });
screen.setScreenTag("arg", new ScriptTagWrapper("Tags/Arguments") { Value = args.Length > 1 ? args[1] : "" });
Console.WriteLine("#cmd = " + screen.getScreenTagValue("#cmd"));

screen.Startup(window);
screen.Button20_MouseUp(button);
screen.Dispose();
return 0;
