using System;
using AgentObjects;
using Rallerel.Herkules.SharedInterfaces.GUI;
namespace Rallerel.Herkules.Kernel.GUI
{
	/// <summary>
	/// Assistent-Objekt, der Hilfestellungen gibt.
	/// </summary>
	public class HelpAssistent : IHelpAssistent
	{
		private AgentObjects.IAgentCtlCharacterEx aAgentCharacter;
		private AgentObjects.Agent agent;
		public AgentObjects.IAgentCtlCharacterEx AgentCharacter
		{
			get
			{
				// The agent is created and "merlin" is loaded from merlin.acs on first access.
				// This happens again after Close, because Close clears the character.
				if(this.aAgentCharacter == null)
				{
					this.agent = new AgentObjects.Agent();
					this.agent.Connected = true;
					this.agent.Characters.Load("merlin",@"merlin.acs");
					this.aAgentCharacter = this.agent.Characters["merlin"];
					// This keeps the agent from showing its own context menu.
					this.aAgentCharacter.AutoPopupMenu = false;
				}
				return this.aAgentCharacter;

			}
		}

		/// <summary>
		/// Spiele Animation eines Animationsnamens ab.
		/// </summary>
		/// <param name="AnimationName">Name der Animation</param>
		public void PlayAnimation(string AnimationName)
		{
			this.AgentCharacter.Play(AnimationName);
		}
		/// <summary>
		/// Dialog schließen.
		/// </summary>
		public void Close()
		{
			// These accesses go through the property, so calling Close before any other use still
			// creates and loads the agent first.
			this.AgentCharacter.StopAll(null);
			this.AgentCharacter.Hide(null);
			this.aAgentCharacter = null;
			this.agent.Connected = false;
		}
		/// <summary>
		/// Textdialog öffnen.
		/// </summary>
		public void Open()
		{
			this.AgentCharacter.MoveTo(100,100,null);
			this.AgentCharacter.Show(null);
		}
		/// <summary>
		/// Text für die Textblase bestimmen.
		/// </summary>
		public void SetText(string text)
		{
			this.AgentCharacter.StopAll(null);
			this.AgentCharacter.Speak(text,"");
		}
		/// <summary>
		/// Assistent bewegen.
		/// </summary>
		/// <param name="x">Koordinaten</param>
		/// <param name="y">Koordinaten</param>
		public void MoveTo(Int16 x,Int16 y)
		{
			// The third argument is the move speed, unlike Open, which passes null.
			this.AgentCharacter.MoveTo(x,y,1000);
		}

	}
}
