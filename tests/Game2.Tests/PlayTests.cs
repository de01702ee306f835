/*
 * These tests drive Game1 from the title into play through Run: each press holds a button for one
 * frame and releases it for the next, Until runs frames until a condition holds, and Get reads the
 * game's private fields by reflection. They cover when a question is asked, replaying it with RB,
 * answering a whole quiz in trial mode and then bought, Back during play, and a controller that
 * disconnects.
 */
extern alias Game;
using System;
using Game::Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;
using Video = Game::Microsoft.Xna.Framework.Media.Video;

namespace JaldaZa.Tests
{
    public class PlayTests
    {
        [Fact]
        public void A_question_is_asked_near_its_videos_end_and_RB_replays_it_only_once_stopped()
        {
            using Run run = new Run();
            run.Start();
            run.Press(Buttons.A);
            Assert.Equal(0, run.Get<int>("Question"));
            run.Until(() => run.Get<bool>("Asked_Question"));
            // The question comes up within the last 500 ms of its video, while the video is still
            // running.
            Assert.True(run.Player.PlayPosition > run.Player.Video.Duration - TimeSpan.FromMilliseconds(500));
            TimeSpan asked = run.Player.PlayPosition;
            run.Press(Buttons.RightShoulder);
            // RB while the video is still playing does not restart it, so the position keeps
            // moving forward.
            Assert.True(run.Player.PlayPosition > asked);
            run.Until(() => run.Player.State == MediaState.Stopped);
            // Once the video has stopped, RB replays the same question. The asked flag clears and
            // the video plays again from an earlier position.
            run.Press(Buttons.RightShoulder);
            Assert.False(run.Get<bool>("Asked_Question"));
            Assert.Equal(MediaState.Playing, run.Player.State);
            Assert.True(run.Player.PlayPosition < asked);
            Assert.Equal(0, run.Get<int>("Question"));
        }

        [Fact]
        public void A_whole_quiz_stays_locked_in_trial_mode_and_is_scored_once_bought()
        {
            using Run run = new Run();
            run.Start();
            object[] answers = run.Get<object[]>("Answers");
            Buttons[] buttons = { Buttons.A, Buttons.X, Buttons.Y, Buttons.B };
            // Each pass waits for the question, then answers it, and that moves Question on by
            // one.
            for (int question = 0; question < 39; question++)
            {
                int right = (int)Run.Member(answers[question], "Right");
                run.Until(() => run.Get<bool>("Asked_Question"));
                // Index i picks buttons[i]: A, X, Y, B for answers 0 to 3. Even questions get the
                // right button and odd ones get the next button round, which is always wrong. So
                // 0, 2, …, 38 are right: 20 of 39.
                run.Press(buttons[question % 2 == 0 ? right : (right + 1) % 4]);
                Assert.Equal(question + 1, run.Get<int>("Question"));
            }
            run.Press(Buttons.B);
            Assert.Contains("MESSAGE FOR PLAYER 1: A signed in gamer profile is required", run.Console_Output.ToString());
            Assert.False(run.Get<bool>("Review_Questions"));
            // Run.Dispose sets trial mode back to true, so this change does not leak into the next
            // test.
            Guide.IsTrialMode = false;
            run.Press(Buttons.B);
            Assert.True(run.Get<bool>("Review_Questions"));
            Assert.Equal(0, run.Get<int>("Question"));
            // Each A steps through one question in review. After all 39 the game is in its ending,
            // with the extro video.
            for (int question = 1; question <= 39; question++) run.Press(Buttons.A);
            Assert.True(run.Get<bool>("Ending"));
            Assert.Same(run.Get<Video>("Extro"), run.Player.Video);
            Assert.Equal(20, run.Get<int>("Tally"));
        }

        [Fact]
        public void Back_in_play_returns_to_the_title()
        {
            using Run run = new Run();
            run.Start();
            run.Press(Buttons.Back);
            run.Until(() => run.In("Title"));
            Assert.Same(run.Get<Video>("Intro"), run.Player.Video);
        }

        [Fact]
        public void A_pad_disconnected_in_play_brings_the_Guide_message()
        {
            using Run run = new Run();
            run.Start();
            // GamePadState.Default is a disconnected pad. Two frames give the game time to notice
            // and write its message.
            run.Disconnect();
            run.Frames(2);
            Assert.Contains("CONTROLLER 1 DISCONNECTED: Your Xbox 360 Controller has become disconnected!", run.Console_Output.ToString());
        }
    }
}
