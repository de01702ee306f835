// Stand-in for the Xbox 360 controller, which these machines don't have: player one is the
// keyboard (Enter = Start, Escape = Back, A, B, X, Y = those buttons, L = LB, R = RB) and is
// connected; players two to four are disconnected. A test may hold a player's pad in Held.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        static readonly Dictionary<Keys, Buttons> Keyboard_Buttons = new Dictionary<Keys, Buttons>
        {
            { Keys.Enter, Buttons.Start },
            { Keys.Escape, Buttons.Back },
            { Keys.A, Buttons.A },
            { Keys.B, Buttons.B },
            { Keys.X, Buttons.X },
            { Keys.Y, Buttons.Y },
            { Keys.L, Buttons.LeftShoulder },
            { Keys.R, Buttons.RightShoulder }
        };

        // What a test holds on each player's pad (GamePadState.Default: disconnected); null: as above.
        public static GamePadState?[] Held = new GamePadState?[4];

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (Held[(int)playerIndex] is GamePadState held) return held;
            if (playerIndex != PlayerIndex.One) return GamePadState.Default;
            KeyboardState keyboard = Keyboard.GetState();
            Buttons buttons = 0;
            foreach (KeyValuePair<Keys, Buttons> key in Keyboard_Buttons)
                if (keyboard.IsKeyDown(key.Key)) buttons |= key.Value;
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
        }
    }
}
