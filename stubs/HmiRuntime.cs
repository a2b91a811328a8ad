// A plain stand-in for the HMI runtime that loads screen logic classes such as RunExe: only the
// types and members that the screen, the example and the tests use, enough to let the screen run.
// It is not the runtime: no screen is drawn, and its tags live in one table in memory.
using System;
using System.Collections.Generic;
using Graphics.Objects.ScriptObjects;
using Kernel.Logic;
using Kernel.Tag;

namespace Kernel.Auditing { }
namespace Kernel.Messaging { }
namespace Kernel.Server { }
namespace Kernel.Alarms { }
namespace Kernel.Notification { }
namespace Kernel.IO { }
namespace Graphics.Objects.Navigation { }

namespace Kernel.Logic
{
    public interface ILogicalUnit
    {
    }
}

namespace Kernel.Tag
{
    public interface ITagProperty
    {
    }

    public class ScriptTagWrapper : ITagProperty
    {
        // The runtime's tag table: each tag's value, keyed by the last part of its path.
        internal static readonly Dictionary<string, object> TagValues = new Dictionary<string, object>();

        public static readonly ScriptTagWrapper Default = new ScriptTagWrapper("");

        public readonly string _Name;

        public ScriptTagWrapper(string name)
        {
            _Name = name;
        }

        private string TagName
        {
            get { return _Name.Substring(_Name.LastIndexOf('/') + 1); }
        }

        public object Value
        {
            get
            {
                object value;
                TagValues.TryGetValue(TagName, out value);
                return value;
            }
            set { TagValues[TagName] = value; }
        }

        public ITagProperty GetSubscribedProperty()
        {
            return this;
        }
    }
}

namespace Kernel.AppClient
{
    public static class RunServiceClientHelper
    {
        public static readonly List<string> Requested = new List<string>();

        // The runtime would run its service of that name; the stand-in only records the request.
        public static void RunServiceClient(string service)
        {
            Console.WriteLine("Service requested: " + service);
            Requested.Add(service);
        }
    }
}

namespace Graphics
{
    public delegate void ScreenTagChangingHandler(string screenTag);

    public delegate void ScreenTagChangedHandler(string screenTag);

    public interface IDocumentLogic
    {
    }
}

namespace Graphics.Objects.ScriptObjects
{
    public interface IGWindow : ILogicalUnit
    {
        double Width { get; set; }
        double Height { get; set; }
        double Left { get; set; }
        double Top { get; set; }
        string Title { get; set; }
        void Maximize();
        void Minimize();
        void Restore();
        void Close();
        void Print(string title);
    }

    public class GWindow : IGWindow
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public string Title { get; set; }
        public string State { get; private set; } = "Normal";

        public void Maximize() { State = "Maximized"; }
        public void Minimize() { State = "Minimized"; }
        public void Restore() { State = "Normal"; }
        public void Close() { State = "Closed"; }
        public void Print(string title) { Console.WriteLine("Print: " + title); }
    }
}

namespace Graphics.Objects.Controls
{
    public interface IButton : ILogicalUnit, IDisposable
    {
    }

    public class GButton : IButton
    {
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Disposed = true;
        }
    }
}

namespace Graphics.Script
{
    public interface IGDocumentWrapper
    {
        IGWindow getWindow();
        object getScriptGraphicObjectByName(string name);
    }

    public class GDocumentWrapper : IGDocumentWrapper
    {
        private readonly IGWindow m_oWindow;

        public readonly Dictionary<string, object> Objects = new Dictionary<string, object>();

        public GDocumentWrapper(IGWindow window)
        {
            m_oWindow = window;
        }

        public IGWindow getWindow()
        {
            return m_oWindow;
        }

        public object getScriptGraphicObjectByName(string name)
        {
            object graphicObject;
            return Objects.TryGetValue(name, out graphicObject) ? graphicObject : null;
        }
    }

    public static class ScreenTagItem
    {
        // Evaluates "Tag" or "Tag.Value" against the runtime's tag table.
        public static object NormalizeRuntimeCall(string call)
        {
            string[] parts = call.Split('.');
            object value;
            if (parts.Length > 2 || (parts.Length == 2 && parts[1] != "Value")
                || !ScriptTagWrapper.TagValues.TryGetValue(parts[0], out value))
            {
                throw new ArgumentException("Unknown runtime call: " + call);
            }
            return value;
        }
    }
}
