// Stand-in for XNA's GamerServices: the Xbox LIVE Guide, sign-in and marketplace, which MonoGame
// does not have. Only what the game calls. The game stays a trial: IsTrialMode answers true and
// nothing here changes it; only a test's own call may. Nobody is signed in. A message box is
// written to the console and completes at once with its first button; the marketplace says that
// it opened for a player and sells nothing.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        None,
        Error,
        Warning,
        Alert
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool IsVisible => false;

        public static bool IsTrialMode { get; set; } = true;

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            List<string> choices = new List<string>(buttons);
            Console.WriteLine("Guide message for player " + player + " (" + icon + "): " + title + ": " + text + " [" + string.Join("] [", choices) + "]");
            return Task.FromResult<int?>(choices.Count > 0 ? 0 : null);
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Marketplace offer opened for player " + player + "; nothing is bought here.");
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; }
    }

    public class SignedInGamer
    {
        public bool IsSignedInToLive { get; }

        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index] => null;
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }
}
