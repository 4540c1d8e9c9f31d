// Stand-in for the maker's toolbox (Allevex_CsToolBox), which can't be had: commands in a window's
// system menu.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Allevex_CsToolBox
{
    public class Allevex_Ctb_SystemMenu
    {
        /// <summary>
        /// Command ids count up from here; WM_SYSCOMMAND carries the id of the chosen command.
        /// </summary>
        private const int _FirstCommandId = 0x1000;
        private const int WM_SYSCOMMAND = 0x0112;
        private const uint MF_STRING = 0x0000;
        private const uint MF_SEPARATOR = 0x0800;

        private class Command
        {
            public int id;
            public string text;
            public Action callback;
            public bool separatorBefore;
        }

        private readonly Form _Form;
        private readonly List<Command> _Commands = new List<Command>();

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool AppendMenu(IntPtr hMenu, uint uFlags, UIntPtr uIDNewItem, string lpNewItem);

        /// <summary>
        /// Does not touch the window handle: the window calls HandleMessage from WndProc, which
        /// runs while the handle is being made. The commands are appended once the handle exists.
        /// </summary>
        public Allevex_Ctb_SystemMenu(Form form)
        {
            _Form = form;
            _Form.HandleCreated += delegate (object sender, EventArgs e)
            {
                foreach (Command command in _Commands) Append(command);
            };
        }

        public void AddCommand(string text, Action callback, bool separatorBefore)
        {
            Command command = new Command { id = _FirstCommandId + _Commands.Count, text = text, callback = callback, separatorBefore = separatorBefore };
            _Commands.Add(command);
            if (_Form.IsHandleCreated) Append(command);
        }

        /// <summary>
        /// Runs the callback of the command that a WM_SYSCOMMAND message names.
        /// </summary>
        public void HandleMessage(ref Message msg)
        {
            if (msg.Msg != WM_SYSCOMMAND) return;
            foreach (Command command in _Commands)
            {
                if (msg.WParam.ToInt64() == command.id) command.callback();
            }
        }

        /// <summary>
        /// Only where user32 exists; elsewhere (Mono) the window simply has no such menu entry.
        /// </summary>
        private void Append(Command command)
        {
            try
            {
                IntPtr menu = GetSystemMenu(_Form.Handle, false);
                if (command.separatorBefore) AppendMenu(menu, MF_SEPARATOR, UIntPtr.Zero, null);
                AppendMenu(menu, MF_STRING, (UIntPtr)(uint)command.id, command.text);
            }
            catch
            {
            }
        }
    }
}
