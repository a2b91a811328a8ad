using System;
using System.Linq;
using Graphics;
using Kernel;
using Kernel.Tag;
using Kernel.Auditing;
using Kernel.Messaging;
using Kernel.Server;
using Kernel.Alarms;
using Kernel.Notification;
using Kernel.Logic;
using Graphics.Script;
using Graphics.Objects;
using Graphics.Objects.Navigation;
using Graphics.Objects.ScriptObjects;
using Graphics.Objects.Controls;
using Kernel.IO;
using Kernel.AppClient;
using PHIFunctionLibrary.Libs; 

namespace SmartView.CustomLogic 
{
	public class RunExe : IDocumentLogic, IDisposable
	{
		/// <summary>
		/// Static, so every instance shares one window: setting Document on any instance replaces
		/// it for all, and Dispose on any instance clears it for all.
		/// </summary>
		private static Graphics.Objects.ScriptObjects.IGWindow m_oWindow;
		private static bool IsRunningWeb = false;

		#region "Initialize Screen Components"
        
        private IButton m_Button20;
        
        public IGDocumentWrapper Document
        {
		    set
		    {
                // The window members below read m_oWindow directly and throw
                // NullReferenceException until this setter has run, or after Dispose.
                m_oWindow = value.getWindow();
                // The "as" cast leaves m_Button20 null if no object named "Button20" exists or if
                // it is not an IButton.
                m_Button20 = value.getScriptGraphicObjectByName("Button20") as IButton;
                
            }
        }
		#endregion
		
		
				#region "Window Object Members"
		                private static Graphics.Objects.ScriptObjects.IGWindow Window { get { return m_oWindow; } }
                private static double Width  { 
                    get { return m_oWindow.Width; } 
                    set { m_oWindow.Width = value; }
                }
                private static double Height {
                    get { return m_oWindow.Height; }
                    set { m_oWindow.Height = value; }
                }
                private static double Left {
                    get { return m_oWindow.Left; } 
                    set { m_oWindow.Left = value; }
                }
                private static double Top { 
                    get { return m_oWindow.Top; }
                    set { m_oWindow.Top = value; }
                }
                private static string Title { 
                    get { return m_oWindow.Title; } 
                    set { m_oWindow.Title = value; }
                }
                private static void Maximize() { m_oWindow.Maximize(); }
                private static void Minimize() { m_oWindow.Minimize(); }
                private static void Restore() { m_oWindow.Restore(); }
                private static void Close() { m_oWindow.Close(); } 
                private static void Print(string title) { m_oWindow.Print(title); }
        #endregion

        #region "Screen Graphic Object Members"
                private IButton Button20
                {   
                    get { return m_Button20; }
                }
                 
        #endregion
		#region "Screen Tag Exposure Members"
		
        private ScriptTagWrapper m_cmd = ScriptTagWrapper.Default;
        private ScriptTagWrapper cmd
        {
            get { return m_cmd; }
            set
            {
                // Only a different tag name counts as a change, so assigning another wrapper with
                // the same _Name is ignored and raises no events.
                if (m_cmd._Name != value._Name)
                {
                    // Changing is raised before the field is replaced and Changed after it, so
                    // handlers see the old and then the new tag.
                    OnScreenTagChanging("cmd");
                    m_cmd = value;
                    OnScreenTagChanged("cmd");
                }
            }
        }
        private ScriptTagWrapper m_arg = ScriptTagWrapper.Default;
        private ScriptTagWrapper arg
        {
            get { return m_arg; }
            set
            {
                if (m_arg._Name != value._Name)
                {
                    OnScreenTagChanging("arg");
                    m_arg = value;
                    OnScreenTagChanged("arg");
                }
            }
        } 
		#endregion
		#region "Screen Tag Helpers"
		public void setScreenTag(string varName, ScriptTagWrapper tag)
		{
		    // Matching ignores case, and an unknown name is silently ignored.
		    switch (varName.ToUpper())
			{
			    case "CMD":
                    cmd = tag;
                    break;
                case "ARG":
                    arg = tag;
                    break;
			}
		}

		public ScriptTagWrapper getScreenTag(string varName)
		{
		    switch (varName.ToUpper())
			{
                case "CMD":
                    return cmd;
                case "ARG":
                    return arg;
			    default:
			        return null;
			}
		}
		
        public object getScreenTagValue(string screenTagExpr)
        {
            try
            {
                string[] screenTagExprSplit = new string[] { screenTagExpr };
                if (screenTagExpr.Contains('.'))
                {
                    screenTagExprSplit = screenTagExpr.Split('.');
                }

                // Example: "#cmd.Value" splits into "#cmd" and "Value"; the "#" is dropped, and a
                // tag named "Area/Pump" keeps only "Pump", giving "Pump.Value". An unknown screen
                // tag name makes getScreenTag return null, which throws here and is caught.
                string tagVer = getScreenTag(screenTagExprSplit[0].Replace("#", "" )).
                    _Name.Split('/').Last();

                if (screenTagExprSplit.Length > 1)
                {
                    for (int i = 1; i < screenTagExprSplit.Length; i++)
                    {
                        tagVer += "." + screenTagExprSplit[i];
                    }
                }

                return ScreenTagItem.NormalizeRuntimeCall(tagVer);
            }
            catch{}
            return null;
        }
        #endregion
        
		        #region "Screen Tag Event Members"
        public event Graphics.ScreenTagChangingHandler ScreenTagChanging;
        public void RegisterOnScreenTagChanging(Graphics.ScreenTagChangingHandler handler)
        {
            if (this.ScreenTagChanging == null)
            {
                this.ScreenTagChanging += handler;
            }
            else
            {
                // Removing a matching handler before adding it keeps each method and target pair
                // subscribed at most once.
                this.UnregisterOnScreenTagChanging(handler);
                this.ScreenTagChanging += handler;
            }
        }
        public void UnregisterOnScreenTagChanging(Graphics.ScreenTagChangingHandler handler)
        {
            if (this.ScreenTagChanging != null)
            {
                // GetInvocationList returns a separate array, so removing entries inside this loop
                // does not disturb the iteration.
                foreach (Graphics.ScreenTagChangingHandler existing in this.ScreenTagChanging.GetInvocationList())
                {
                    // Handlers match on method and target rather than delegate identity, so a
                    // newly created delegate for the same method still removes the earlier one.
                    if ((existing.Method == handler.Method) && (existing.Target == handler.Target))
                    {
                        this.ScreenTagChanging -= existing;
                    }
                }
            }
        }

        private void OnScreenTagChanging(string screenTag)
        {
            if (this.ScreenTagChanging != null)
            {
                this.ScreenTagChanging(screenTag);
            }
        }
       
        public event Graphics.ScreenTagChangedHandler ScreenTagChanged;
        public void RegisterOnScreenTagChanged(Graphics.ScreenTagChangedHandler handler)
        {
            if (this.ScreenTagChanged == null)
            {
                this.ScreenTagChanged += handler;
            }
            else
            {
                this.UnregisterOnScreenTagChanged(handler);
                this.ScreenTagChanged += handler;
            }
        }
        public void UnregisterOnScreenTagChanged(Graphics.ScreenTagChangedHandler handler)
        {
            if (this.ScreenTagChanged != null)
            {
                foreach (Graphics.ScreenTagChangedHandler existing in this.ScreenTagChanged.GetInvocationList())
                {
                    if ((existing.Method == handler.Method) && (existing.Target == handler.Target))
                    {
                        this.ScreenTagChanged -= existing;
                    }
                }
            }
        }

        private void OnScreenTagChanged(string screenTag)
        {
            if (this.ScreenTagChanged != null)
            {
                this.ScreenTagChanged(screenTag);
            }
        } 
		#endregion

        public void Dispose()
        {
            if (Button20 != null) { Button20.Dispose(); }
            
            m_oWindow = null;
        }


		#region "Event Handlers"
public void Button20_MouseUp(ILogicalUnit sender)
{
    // Both values are cast to string, so a non-string tag value throws InvalidCastException, while
    // a null value is passed on as null.
    PHIFunctionLibrary.Libs.SVApplications.Run((string)cmd.Value, (string)arg.Value);
}
		#endregion
		#region "Dynamic and Trigger Tag Methods"
		public ITagProperty[] GetTags87ae206e_d385_4bcc_821c_383905d5171f()
		{
			return new ITagProperty[]{};
		}
		
		public ITagProperty[] GetScreenTags87ae206e_d385_4bcc_821c_383905d5171f()
		{
			var _props = new ITagProperty[2];
			// If reading cmd throws, both slots stay null. If reading arg throws, only slot 1
			// stays null. The exception is swallowed.
			try
			{
				_props[0] = cmd.GetSubscribedProperty();
				_props[1] = arg.GetSubscribedProperty();
			} 
			catch(Exception) { }
			return _props;
		}
		#endregion
		#region "Reference Helper Expression"
		public object Func____4ae368b8_01a2_4481_9a6e_77533b094613(ITagProperty[] Dynamic_Tag_Var_For_Script)
        {
			// The parameter is not used; the result always comes from cmd.
			return cmd.Value;
        }
		#endregion
		
		#region "Screen Tag Methods"
		public ITagProperty[] GetTags4ae368b8_01a2_4481_9a6e_77533b094613()
		{
			return new ITagProperty[] { };
		}
		
		public ITagProperty[] GetScreenTags4ae368b8_01a2_4481_9a6e_77533b094613()
		{
			// This method has no try block, so an exception from GetSubscribedProperty propagates
			// to the caller.
			return new ITagProperty[] 
			{
				cmd.GetSubscribedProperty(),
				};
		}
		#endregion

		#region "Startup Script Body"
public void Startup(ILogicalUnit sender)
{
     RunServiceClientHelper.RunServiceClient("Startup");
}

		#endregion
	}
}
