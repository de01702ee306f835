/*
 * These tests check the game on its title screen, which Run's constructor waits for with the fade
 * finished. They cover the loaded questions and back buffer, the intro video, the shuffled music,
 * LB toggling the music, B in trial mode, Back to exit and Start to begin play. Each test reads
 * the game's private fields through Run, and Run.Dispose restores OpenAL and trial mode for the
 * next test.
 */
extern alias Game;
using System.Collections.Generic;
using System.Linq;
using Game::Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;
using Video = Game::Microsoft.Xna.Framework.Media.Video;

namespace JaldaZa.Tests
{
    public class TitleTests
    {
        [Fact]
        public void Starting_loads_39_questions_and_fades_to_the_title_with_the_intro_playing()
        {
            using Run run = new Run();
            Assert.Equal(1280, run.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(720, run.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            // The 39 question videos come from the cc1 to cc39 files that the content generator
            // writes.
            Assert.All(run.Get<Video[]>("Questions"), Assert.NotNull);
            Assert.Same(run.Get<Video>("Intro"), run.Player.Video);
            Assert.Equal(MediaState.Playing, run.Player.State);
            object[] answers = run.Get<object[]>("Answers");
            Assert.Equal(39, answers.Length);
            Assert.All(answers, answer =>
            {
                Assert.NotEmpty((string)Run.Member(answer, "Question"));
                Assert.All((string[])Run.Member(answer, "Answer"), Assert.NotEmpty);
                // Right indexes the four answers that A, X, Y and B pick in play.
                Assert.InRange((int)Run.Member(answer, "Right"), 0, 3);
            });
        }

        [Fact]
        public void The_title_plays_a_shuffle_of_the_six_tracks_one_after_another()
        {
            using Run run = new Run();
            List<string> playlist = run.Get<List<string>>("Playlist");
            // Comparing the playlist sorted shows that it holds each of the six tracks exactly
            // once, in any order.
            Assert.Equal(new[] { "track0", "track1", "track2", "track3", "track4", "track5" }, playlist.OrderBy(track => track));
            Cue first = run.Get<Cue>("Music");
            // The Music category exists because the generated global settings name it.
            Assert.Equal("Music", run.Get<AudioEngine>("MyAudioEngine").GetCategory("Music").Name);
            Assert.Equal(playlist[0], first.Name);
            Assert.True(first.IsPlaying);
            // The generated tracks last 3 seconds, so the next track starts well within Until's
            // default of 10 seconds.
            run.Until(() => run.Get<Cue>("Music") != first);
            // The first cue has stopped by the time the second one plays.
            Assert.False(first.IsPlaying);
            Assert.Equal(playlist[1], run.Get<Cue>("Music").Name);
            Assert.True(run.Get<Cue>("Music").IsPlaying);
        }

        [Fact]
        public void LB_turns_the_music_off_and_on_on_the_title_and_in_play()
        {
            using Run run = new Run();
            // Two presses on the title stop the music and then start it again. The last press, in
            // play, shows the toggle works there too.
            run.Press(Buttons.LeftShoulder);
            Assert.False(run.Get<bool>("Music_Is_On"));
            Assert.False(run.Get<Cue>("Music").IsPlaying);
            run.Press(Buttons.LeftShoulder);
            Assert.True(run.Get<bool>("Music_Is_On"));
            Assert.True(run.Get<Cue>("Music").IsPlaying);
            run.Start();
            run.Press(Buttons.LeftShoulder);
            Assert.False(run.Get<bool>("Music_Is_On"));
            Assert.False(run.Get<Cue>("Music").IsPlaying);
        }

        [Fact]
        public void B_on_the_title_in_trial_mode_asks_for_a_signed_in_profile_and_unlocks_nothing()
        {
            using Run run = new Run();
            // In trial mode with nobody signed in, B only brings up the message. Trial mode stays
            // on.
            run.Press(Buttons.B);
            Assert.Contains("MESSAGE FOR PLAYER 1: A signed in gamer profile is required", run.Console_Output.ToString());
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void Back_on_the_title_exits()
        {
            using Run run = new Run();
            bool exited = false;
            // The handler is added before the press, so an exit during Press is caught.
            run.Game.Exiting += (sender, e) => exited = true;
            run.Press(Buttons.Back);
            Assert.True(exited);
        }

        [Fact]
        public void Start_on_the_title_fades_to_question_1_and_its_video()
        {
            using Run run = new Run();
            run.Start();
            Assert.Equal(0, run.Get<int>("Question"));
            // Question 0 is the first element of Questions, and its video is the one playing.
            Assert.Same(run.Get<Video[]>("Questions")[0], run.Player.Video);
            Assert.Equal(MediaState.Playing, run.Player.State);
        }
    }
}
