/*
 * Tracks toolbar tools and refreshes toolbar button states; a second class keeps a static registry
 * of form managers. ToolBarManager stores created tools and registered tool properties in two
 * hashtables keyed by ToolId, and raises OnAfterToolCreated after each creation.
 * UpdateButtonStates first disables every created tool and lets each form and module reset its own
 * buttons. It then ORs the default actions of the form manager and the navigation panel to enable
 * or disable the standard buttons, and shows the navigation bar only for a navigable active form.
 * FormManagerStorage maps display types to form managers, and the current FormStyle chooses which
 * one is returned.
 */
using System;
using System.Collections;

using Rallerel.Herkules.SharedInterfaces.GUI;

namespace Rallerel.Herkules.Kernel.GUI
{
	[Serializable()]
	public class ToolBarManager : IToolBarManager 
	{
        /// <summary>
        /// Stays null until DefaultButtons is first read; from then on the same instance is
        /// returned.
        /// </summary>
        private DefaultButtonManager defaultButtonManager = null;
        public IDefaultButtonManager DefaultButtons
        {
            get
            {
                if (defaultButtonManager == null)
                {
                    defaultButtonManager = new DefaultButtonManager();
                }
                return defaultButtonManager;
            }
        }

        /// <summary>
        /// Created on the first read of NavigationButtons, like the default button manager above.
        /// </summary>
        private NavigationButtonManager navigationButtonManager = null;
        public INavigationButtonManager NavigationButtons
        {
            get
            {
                if (navigationButtonManager == null)
                {
                    navigationButtonManager = new NavigationButtonManager();
                }
                return navigationButtonManager;
            }
        }

        private ContextMenu _fileNewMenu = null;
        public ContextMenu FileNewMenu
        {
            get {
                // Created on first access, so every later read returns the same menu.
                if(_fileNewMenu==null) _fileNewMenu=new ContextMenu();
                      return _fileNewMenu;}
        }

        /// <summary>
        /// Both tables are created here and have no setters, so CreatedTools and RegisteredTools
        /// are never null after construction.
        /// </summary>
        public ToolBarManager()
		{
			toolList = new Hashtable();
            registeredTools = new Hashtable();
		}

        /// <summary>
        /// Maps ToolId to IToolBase. Hashtable.Add throws on a duplicate or null key.
        /// </summary>
        private Hashtable toolList=null;
		public Hashtable CreatedTools
		{
			get {return toolList;}
		}


        /// <summary>
        /// Maps ToolId to ToolDisplayProperties.
        /// </summary>
        private Hashtable registeredTools=null;
        public Hashtable RegisteredTools
        {
            get {return registeredTools;}
        }

		public void CreateTool( IToolBase tool)
		{
			// Adding before raising the event lets handlers look the tool up by its id. A
			// duplicate id throws here, so the event is not raised.
			CreatedTools.Add( tool.ToolId, tool);

            	// Null when nothing has subscribed.
            	if ( OnAfterToolCreated != null )
			{
				OnAfterToolCreated( this, new AfterToolCreateEventArgs( tool.ToolId ));
			}
	
		}


		public event System.EventHandler<AfterToolCreateEventArgs> OnAfterToolCreated;

        public void RegisterTool(ToolDisplayProperties tool)
        {
            // Throws on an id that is already registered.
            RegisteredTools.Add(tool.ToolId, tool);
        }

        public void UpdateButtonStates()
        {

            // Runs first so that all created tools are reset before the default buttons are set
            // below.
            UpdateFormButtonStates();

            DefaultAction formActions = Kernel.Instance.GUIManager.FormManager.GetCurrentDefaultActions();
            DefaultAction navActions = Kernel.Instance.GUIManager.NavPanelManager.GetCurrentDefaultActions();
           

            // A button is enabled if either the form or the navigation panel offers the action.
            // Example: form Save|Print and panel Undo give Save|Print|Undo, so Save, Print and
            // Undo are enabled while SaveAs, PrintPreview and Redo are disabled.
            DefaultAction allActions = formActions | navActions;


            NavigateAction navigationActions;

            // Each block below tests one flag and sets the matching button's Enabled to match; a
            // button that is null is skipped.
            if ((allActions & DefaultAction.Save) == DefaultAction.Save)
            {

                if (DefaultButtons.SaveButton != null)
                {
                    DefaultButtons.SaveButton.Enabled = true;
                }

            }
            else
            {
                if (DefaultButtons.SaveButton != null)
                {
                    DefaultButtons.SaveButton.Enabled = false;
                }
            }

            if ((allActions & DefaultAction.SaveAs) == DefaultAction.SaveAs)
            {

                if (DefaultButtons.SaveAsButton != null)
                {
                    DefaultButtons.SaveAsButton.Enabled = true;
                }

            }
            else
            {
                if (DefaultButtons.SaveAsButton != null)
                {
                    DefaultButtons.SaveAsButton.Enabled = false;
                }
            }

            if ((allActions & DefaultAction.Print) == DefaultAction.Print)
            {

                if (DefaultButtons.PrintButton != null)
                {
                    DefaultButtons.PrintButton.Enabled = true;
                }

            }
            else
            {
                if (DefaultButtons.PrintButton != null)
                {
                    DefaultButtons.PrintButton.Enabled = false;
                }
            }

            if ((allActions & DefaultAction.PrintPreview) == DefaultAction.PrintPreview)
            {

                if (DefaultButtons.PrintPreviewButton != null)
                {
                    DefaultButtons.PrintPreviewButton.Enabled = true;
                }

            }
            else
            {
                if (DefaultButtons.PrintPreviewButton != null)
                {
                    DefaultButtons.PrintPreviewButton.Enabled = false;
                }
            }

            if ((allActions & DefaultAction.Undo) == DefaultAction.Undo)
            {

                if (DefaultButtons.UndoButton != null)
                {
                    DefaultButtons.UndoButton.Enabled = true;
                }

            }
            else
            {
                if (DefaultButtons.UndoButton != null)
                {
                    DefaultButtons.UndoButton.Enabled = false;
                }
            }

            if ((allActions & DefaultAction.Redo) == DefaultAction.Redo)
            {

                if (DefaultButtons.RedoButton != null)
                {
                    DefaultButtons.RedoButton.Enabled = true;
                }

            }
            else
            {
                if (DefaultButtons.RedoButton != null)
                {
                    DefaultButtons.RedoButton.Enabled = false;
                }
            }


            // All three conditions must hold for the navigation bar to be shown; in every other
            // case the else branch hides it.
            if (Kernel.Instance.GUIManager.FormManager.ActiveForm != null && 
                Kernel.Instance.GUIManager.FormManager.ActiveForm.SupportsNavigate &&
                Kernel.Instance.GUIManager.ToolBarManager.NavigationButtons.NavigationToolBar != null)
            {

                Kernel.Instance.GUIManager.ToolBarManager.NavigationButtons.NavigationToolBar.Visible = true;

                // Read only in this branch, because the navigation buttons matter only while the
                // bar is visible.
                navigationActions = Kernel.Instance.GUIManager.FormManager.GetCurrentNavigationActions();

                // Example: First|Next enables First and Next and disables Previus and Last.
                if ((navigationActions & NavigateAction.First) == NavigateAction.First)
                {

                    if (NavigationButtons.FirstButton != null)
                    {
                        NavigationButtons.FirstButton.Enabled = true;
                    }

                }
                else
                {
                    if (NavigationButtons.FirstButton != null)
                    {
                        NavigationButtons.FirstButton.Enabled = false;
                    }
                }

                if ((navigationActions & NavigateAction.Previus) == NavigateAction.Previus)
                {

                    if (NavigationButtons.PreviusButton != null)
                    {
                        NavigationButtons.PreviusButton.Enabled = true;
                    }

                }
                else
                {
                    if (NavigationButtons.PreviusButton != null)
                    {
                        NavigationButtons.PreviusButton.Enabled = false;
                    }
                }

                if ((navigationActions & NavigateAction.Next) == NavigateAction.Next)
                {

                    if (NavigationButtons.NextButton != null)
                    {
                        NavigationButtons.NextButton.Enabled = true;
                    }

                }
                else
                {
                    if (NavigationButtons.NextButton  != null)
                    {
                        NavigationButtons.NextButton.Enabled = false;
                    }
                }

                if ((navigationActions & NavigateAction.Last) == NavigateAction.Last)
                {

                    if (NavigationButtons.LastButton != null)
                    {
                        NavigationButtons.LastButton.Enabled = true;
                    }

                }
                else
                {
                    if (NavigationButtons.LastButton   != null)
                    {
                        NavigationButtons.LastButton.Enabled = false;
                    }
                }
            }
            else
            {
                // Any exception while hiding the bar is caught and ignored, for example when
                // NavigationToolBar is null.
                try{
                Kernel.Instance.GUIManager.ToolBarManager.NavigationButtons.NavigationToolBar.Visible = false;
                }catch{}
            }
        }

		/// <summary>
		/// Goes through the kernel's ToolBarManager and FormManager rather than this instance's
		/// fields. Once every tool is disabled, a tool ends up enabled only if a later form or
		/// module call enables it.
		/// </summary>
		private void UpdateFormButtonStates()
		{
			foreach(System.Collections.DictionaryEntry de in Kernel.Instance.GUIManager.ToolBarManager.CreatedTools)
			{
				// The cast throws InvalidCastException if an entry is not an IToolBase.
				IToolBase tool = (IToolBase) de.Value;
				tool.Enabled = false;
			}

			foreach(System.Collections.DictionaryEntry de in Kernel.Instance.GUIManager.FormManager.Forms)
			{
				IModuleBaseForm form = (IModuleBaseForm) de.Value;
				form.UpdateToolBarButtonStates();
			}

			// апдейтим состояние кнопок привязанных модулей
			foreach(System.Collections.DictionaryEntry de in Kernel.Instance.ModuleManager.Modules)
			{
				// Every entry in Modules must be a ModuleBase or the cast throws.
				Rallerel.Herkules.SharedInterfaces.Modules.ModuleBase module =(Rallerel.Herkules.SharedInterfaces.Modules.ModuleBase)  de.Value;
				module.UpdateToolBarButtonStates();
			}
		}
	}

	/// <summary>
	/// All state is static and shared by the whole process; the constructor does nothing.
	/// </summary>
	public class FormManagerStorage
	{
		/// <summary>
		/// DisplayType.None serves as the "not yet chosen" style: the first manager added while the
		/// style is still None sets the current style.
		/// </summary>
		private static Rallerel.Herkules.SharedInterfaces.Factorys.DisplayType _formStyle = Rallerel.Herkules.SharedInterfaces.Factorys.DisplayType.None ;
		/// <summary>
		/// Keyed by DisplayType, with one IFormManager per type.
		/// </summary>
		private static Hashtable FormManagers = new Hashtable();

		public FormManagerStorage()
		{
		}

		/// <summary>
		/// The setter accepts any type, including one with no registered manager; FormManager then
		/// returns null.
		/// </summary>
		public static  Rallerel.Herkules.SharedInterfaces.Factorys.DisplayType FormStyle
		{
			get
			{
				return _formStyle;
			}
			set
			{
				_formStyle = value;
			}
		}

		/// <summary>
		/// A second manager for the same display type throws on Add. Once the style has left
		/// None, later additions do not change it.
		/// </summary>
		public static void AddFormManager( IFormManager formManager, Rallerel.Herkules.SharedInterfaces.Factorys.DisplayType type )
		{
			// Add runs before the style check, so a duplicate type throws and leaves FormStyle
			// unchanged.
			FormManagers.Add( type, formManager );
			if ( FormStyle == Rallerel.Herkules.SharedInterfaces.Factorys.DisplayType.None)
			{
				FormStyle = type;
			}
		}
		public static IFormManager FormManager
		{
			get 
			{
				// Hashtable returns null for a missing key, so this is null while no manager is
				// registered for the current style, including None before the first addition.
				return (IFormManager) FormManagers[FormStyle];
			}
		}




 
	}


}
