using System;

namespace iRiteEditor.Models.Settings
{
    /// <summary>
    /// A page of the program settings dialog: its name and what shows it.
    /// </summary>
    public class SettingsTopic
    {
        private readonly Action _displayUI;

        public SettingsTopic(string name, Action displayUI)
        {
            Name = name;
            _displayUI = displayUI;
        }

        public string Name { get; private set; }

        public void DisplayUI()
        {
            _displayUI();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
