extern alias Game;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Game::JaldaZa;
using Game::Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Pad = Game::Microsoft.Xna.Framework.Input.GamePad;
using VideoPlayer = Game::Microsoft.Xna.Framework.Media.VideoPlayer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JaldaZa.Tests
{
    // Game1 as Program starts it, run frame by frame, with player one's pad held by the test.
    sealed class Run : IDisposable
    {
        public readonly Game1 Game = new Game1();
        public readonly StringWriter Console_Output = new StringWriter();

        public Run()
        {
            // The pad has to read as connected, with nothing held, before the first frame runs.
            Hold();
            Console.SetOut(Console_Output);
            // The first wait gets 15 seconds instead of the usual 10.
            Until(() => In("Title"), 15);
        }

        public T Get<T>(string field) => (T)Field(field).GetValue(Game);

        /// <summary>
        /// Only non-public instance fields are found. A misspelt name gives null and fails in Get.
        /// </summary>
        static FieldInfo Field(string name) => typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);

        // a public field of one of the game's own internal classes
        public static object Member(object owner, string name) => owner.GetType().GetField(name).GetValue(owner);

        public VideoPlayer Player => Get<VideoPlayer>("player");

        public void Hold(params Buttons[] buttons)
        {
            Buttons held = 0;
            foreach (Buttons button in buttons) held |= button;
            // Pad.Held is static and shared by every test, like the redirected console, so tests
            // must not run in parallel.
            Pad.Held[0] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, held);
        }

        /// <summary>
        /// GamePadState.Default reads as disconnected.
        /// </summary>
        public void Disconnect() => Pad.Held[0] = GamePadState.Default;

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++) Game.RunOneFrame();
        }

        // press and release, a frame each
        public void Press(Buttons button)
        {
            Hold(button);
            Frames(1);
            // Releasing for a frame means a second Press of the same button starts from nothing
            // held.
            Hold();
            Frames(1);
        }

        public void Until(Func<bool> done, double seconds = 10)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                // The limit is wall-clock time, not game time.
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// A state counts only once its fade has finished.
        /// </summary>
        public bool In(string state) => Get<object>("State").ToString() == state && Get<int>("Fade") == 0;

        public void Start()
        {
            Press(Buttons.Start);
            Until(() => In("Play"));
        }

        public void Dispose()
        {
            Game.Dispose();
            // MonoGame shuts OpenAL down with its game but leaves it marked as started: the next game starts it again
            typeof(SoundEffect).GetField("_systemState", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
            // Trial mode is static, so the next test starts in trial mode again.
            Guide.IsTrialMode = true;
        }
    }
}
