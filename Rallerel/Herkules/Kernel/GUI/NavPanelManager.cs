using System;
using System.Collections;
using Rallerel.Herkules.SharedInterfaces.GUI;

namespace Rallerel.Herkules.Kernel.GUI 
{

	/// <summary>
	/// NavPanelManager Manages all NavPanels ...
	/// </summary>
	public class NavPanelManager: INavPanelManager 
	{
		private NavPanel _activePanel;
		private System.EventHandler _activePanelChanged;

		/// <summary>
		/// NavPanelManager Constructur
		/// </summary>
		public NavPanelManager() 
		{
			// Keys are the Guids looked up by SetActivePanel; values are NavPanel objects.
			panelList = new Hashtable();
		}

		/// <summary>
		/// Property, die das aktuell aktive Panel identifziert (zurückgibt).
		/// Wird im setter das NavPanel gesetzt, werden automatisch die ToolButtons 
		/// aktualisiert
		/// </summary>
		public NavPanel ActivePanel
		{
			get 
			{
				return _activePanel;
			}
			set 
			{
				_activePanel = value;
				// Toolbar buttons are refreshed before ActivePanelChanged handlers run. This needs
				// Kernel.Instance with a GUIManager, and it also runs when null is assigned.
				Kernel.Instance.GUIManager.ToolBarManager.UpdateButtonStates();
				if (_activePanelChanged != null)
				{
					_activePanelChanged(this, new ActivePanelChangedEventArgs(value));
				}
			}
		}

		/// <summary>
		/// Liefert eine Aufzählung, der für das aktive Panel unterstützten Toolbar Funktionen
		/// </summary>
		/// <returns>Liste der unterstützten Toolbar Methoden am aktiven ModulControl</returns>
		public DefaultAction GetCurrentDefaultActions() 
		{
			// This is the empty flag set. Each supported feature is OR-ed in; for example, a panel
			// supporting save and print yields Save | Print. With no active panel the result stays
			// empty.
			DefaultAction rslt = default(DefaultAction);

			if (ActivePanel != null) 
			{
				IModuleBaseForm uc = ActivePanel.PanelControl;
				if (uc.SupportsSave) 
				{
					rslt |= DefaultAction.Save;
				}

				if (uc.SupportsSaveAs) 
				{
					rslt |= DefaultAction.SaveAs;
				}

				if (uc.SupportsPrinting) 
				{
					rslt |= DefaultAction.Print;
				}

				if (uc.SupportsPrintPreview) 
				{
					rslt |= DefaultAction.PrintPreview;
				}

				if (uc.SupportsUndo) 
				{
					rslt |= DefaultAction.Undo;
				}

				if (uc.SupportsRedo) 
				{
					rslt |= DefaultAction.Redo;
				}
			}
			return rslt;
		}

		/// <summary>
		/// Aktiviert das angegebene NavPanel.
		/// Wird im setter das NavPanel gesetzt, werden automatisch die ToolButtons aktualisiert
		/// </summary>
		public void SetActivePanel(Guid PanelKey) 
		{
			// The Hashtable indexer returns null for an unknown key, so an unknown key leaves the
			// active panel unchanged.
			NavPanel panel = (NavPanel) Panels[PanelKey];

			if (panel != null) 
			{
				ActivePanel = panel;
			}
		}

		/// <summary>
		/// Wenn das Module (ActivePanel) geändert wird, wird dieses Event aufgerufen
		/// </summary>
		public event System.EventHandler ActivePanelChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_activePanelChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_activePanelChanged -= value;
			}
		}


		/// <summary>
		/// Feuert den gegeben ToolClick an die Panels
		/// </summary>
		/// <param name="te">Toolbarevent</param>
		/// <returns>Wenn das Event von einem Panel der Module behandelt wurde und
		/// somit true zurückliefert ist die Rückgabe true, ansonsten false
		/// </returns>
		public bool ToolClicked(ToolEvent te) 
		{
			bool ClickHandled = false;
			bool Working = true;

			// Walks the panels of the kernel's NavPanelManager, not necessarily this instance.
			// Hashtable order is not fixed, so which panel sees the event first is undefined. Only
			// the first panel that returns true handles it.
			foreach(DictionaryEntry de in Kernel.Instance.GUIManager.NavPanelManager.Panels)
			{
				if(Working == true)
				{
					NavPanel panel = (NavPanel) de.Value;
					if (panel.PanelControl != null) 
					{
						if (panel.PanelControl.HandleEvent(te)) 
						{
							ClickHandled = true;
							Working = false;
						}
					}
				}
			}

			return ClickHandled;
		}

		/// <summary>
		/// Die Collection, welche die verschiedenen Panels beinhaltet
		/// </summary>
		private Hashtable panelList;

		/// <summary>
		/// Collection Property for each STORED panel
		/// </summary>
		public Hashtable Panels 
		{
			get 
			{
				return panelList;
			}
		}
	}
}
