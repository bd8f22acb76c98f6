// Stand-in for Microsoft Agent (a COM control these machines lack), used by the kernel's help
// assistant. Plain: it shows nothing and only keeps the character's state (loaded, shown,
// position, animation, speech).
using System;
using System.Collections.Generic;

namespace AgentObjects
{
    public class Agent
    {
        public Agent()
        {
            Characters = new AgentCharacters();
        }

        public bool Connected { get; set; }

        public AgentCharacters Characters { get; private set; }
    }

    public class AgentCharacters
    {
        private readonly Dictionary<string, IAgentCtlCharacterEx> characters = new Dictionary<string, IAgentCtlCharacterEx>();

        /// <summary>
        /// Load ignores loadKey and reads no character file, so any id succeeds. Microsoft Agent
        /// loads the character from the file that loadKey names.
        /// </summary>
        public void Load(string characterId, object loadKey)
        {
            characters[characterId] = new AgentCharacter();
        }

        public IAgentCtlCharacterEx this[string characterId]
        {
            get { return characters[characterId]; }
        }
    }

    public interface IAgentCtlCharacterEx
    {
        bool AutoPopupMenu { get; set; }
        bool Visible { get; }
        string Animation { get; }
        string Text { get; }
        void Play(string animation);
        void StopAll(object types);
        void Hide(object fast);
        void Show(object fast);
        void MoveTo(short x, short y, object speed);
        void Speak(object text, object url);
    }

    internal class AgentCharacter : IAgentCtlCharacterEx
    {
        public bool AutoPopupMenu { get; set; }
        public bool Visible { get; private set; }
        public string Animation { get; private set; }
        public string Text { get; private set; }
        public short Left { get; private set; }
        public short Top { get; private set; }

        public void Play(string animation) { Animation = animation; }
        public void StopAll(object types) { Animation = null; }
        public void Hide(object fast) { Visible = false; }
        public void Show(object fast) { Visible = true; }
        public void MoveTo(short x, short y, object speed) { Left = x; Top = y; }
        public void Speak(object text, object url) { Text = Convert.ToString(text); }
    }
}
