/*
 * Plain data holder for a message box shown to one player: its title, text, buttons, icon, two
 * flags and a pending asynchronous result.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace JaldaZa
{
    class error
    {
        public PlayerIndex Player;
        public bool Requested;
        public bool Show;
        public IAsyncResult Result;
        public string Title;
        public string Text;
        public List<string> Buttons;
        public MessageBoxIcon Alert;
    }
}
