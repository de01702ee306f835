/*
 * Runs a gamepad-driven trivia game made of a loading pause, a title screen and a play screen with
 * 39 video questions, four answer buttons, a scored review and a closing video. Update sends input
 * to the handler for the current state, but only when no message box is pending and no fade is
 * running. Draw renders that state and then calls FadeScreen, which swaps State and calls
 * Init_Title or Init_Level at the moment the screen is fully black. A single VideoPlayer and a
 * shuffled XACT music playlist are shared by all screens. Error_Call and Error_Show queue and show
 * Guide message boxes, and input stays blocked until the box closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JaldaZa
{
    /// <summary>
    /// XNA Game subclass that holds all game state in fields. Update reads input and Draw renders,
    /// and screen changes go through FadeTo and FadeScreen rather than writing State directly.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// The last polled pad state. The title loop overwrites it once per pad, and play mode
        /// reads only Primary_Pad into it.
        /// </summary>
        GamePadState Control;
        /// <summary>
        /// Starts in Load, so the first Updates run Load() and Draw shows the LOADING text.
        /// </summary>
        state State = state.Load;
        /// <summary>
        /// Screen to switch to once the fade-out reaches full black. FadeTo sets it and FadeScreen
        /// applies it.
        /// </summary>
        state TargetState;
        SpriteFont Font;
        AudioEngine MyAudioEngine;
        WaveBank MyWaveBank;
        SoundBank MySoundBank;
        /// <summary>
        /// The current music cue. Play_Music replaces it with a fresh cue from the playlist
        /// whenever it is not playing.
        /// </summary>
        Cue Music;
        /// <summary>
        /// Index into Playlist of the next track to start. It wraps to 0 after the last entry.
        /// </summary>
        int Track;
        /// <summary>
        /// A shuffled copy of Tracks, rebuilt by Create_Playlist each time the title screen is
        /// entered.
        /// </summary>
        List<string> Playlist;
        /// <summary>
        /// XACT cue names that make up the music rotation. Its length sets the playlist length.
        /// </summary>
        string[] Tracks = new string[] { "track0", "track1", "track2", "track3", "track4", "track5" };
        bool Music_Is_On=true;
        /// <summary>
        /// Holds the pending message box request and its async result, shared by Error_Call and
        /// Error_Show.
        /// </summary>
        error Error = new error();
        Texture2D image_title,
                  image_box,
                  image_control_lb,
                  image_thankyou,
                  image_control_a,
                  image_control_b,
                  image_control_x,
                  image_control_y,
                  image_control_back;
        /// <summary>
        /// Edge-detection latches. A button acts only when it is pressed while its flag is false,
        /// and the flag clears once the button is seen released, so holding a button triggers its
        /// action once.
        /// </summary>
        bool Back_Pressed,
             A_Pressed,
             B_Pressed,
             X_Pressed,
             Y_Pressed,
             RB_Pressed;
        /// <summary>
        /// Left-shoulder latches kept per pad index 0..3, because the title screen polls all four
        /// pads.
        /// </summary>
        bool[] LB_Pressed = new bool[4];
        /// <summary>
        /// Index (0..3) of the pad that pressed Start. Play mode reads only this pad.
        /// </summary>
        int Primary_Pad;
        /// <summary>
        /// Alpha (0..255) of the black overlay drawn over the whole screen, changed by 25 per
        /// FadeScreen call.
        /// </summary>
        int Fade;
        /// <summary>
        /// 255 while fading out toward black. It drops back to 0 when the state swaps, and the
        /// overlay then fades in again.
        /// </summary>
        int FadeTarget;
        /// <summary>
        /// Phase in radians for the pulsing PRESS START text, advanced by 0.1 per title Update.
        /// </summary>
        float Pulse;
        /// <summary>
        /// Number of Update calls to wait before loading content, so a few frames of LOADING are
        /// drawn first.
        /// </summary>
        int Load_Wait = 3;
        Color Text_Color = Color.White;
        /// <summary>
        /// Becomes true when the question video is within its last 500 ms. Answer buttons are read
        /// only after that.
        /// </summary>
        bool Asked_Question;
        /// <summary>
        /// Set by an answer press. The same Update then advances to the next question or to the
        /// review.
        /// </summary>
        bool Answered_Question;
        bool Review_Questions;
        bool Ending;
        bool Confirm_Answers;
        /// <summary>
        /// Index of the current question, 0..38. The value 39 means the end page after the last
        /// question, and during review the index is walked from 0 again.
        /// </summary>
        int Question;
        /// <summary>
        /// Choice per question, as a button index: 0=A, 1=X, 2=Y, 3=B. It is compared against
        /// answer.Right.
        /// </summary>
        int[] My_Answers = new int[39];
        /// <summary>
        /// Count of right answers, built up one question at a time during review.
        /// </summary>
        int Tally;
        /// <summary>
        /// Counts down from Question_Timer_Max to 0 while a question video plays and back up after
        /// it is asked. Play_Draw maps it to the alpha of the black overlay on the video.
        /// </summary>
        float Question_Timer;
        /// <summary>
        /// Length of the video fade, counted in Update calls.
        /// </summary>
        float Question_Timer_Max = 30;
        string Final_Score;
        Video[] Questions = new Video[39];
        Video Intro;
        Video Extro;
        /// <summary>
        /// One player shared by the intro, the 39 questions and the closing video. Starting any of
        /// them replaces the one before.
        /// </summary>
        VideoPlayer player = new VideoPlayer();
        /// <summary>
        /// Text and right-answer index for each question, filled by Init_Game. The array is
        /// parallel to Questions and My_Answers.
        /// </summary>
        answer[] Answers = new answer[39];
        Texture2D image_background,
                  image_replay,
                  videoTexture;

        /// <summary>
        /// All screen coordinates in this class assume the 1280x720 back buffer set here. The
        /// GamerServicesComponent is what makes Guide and SignedInGamers usable in the handlers
        /// below.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
        }

        protected override void Initialize()
        {
            // Loads the XACT engine, wave bank and sound bank. The audio engine must be pumped
            // every frame, which Update does.
            MyAudioEngine = new AudioEngine("Content\\audio.xgs");
            MyWaveBank = new WaveBank(MyAudioEngine, "Content\\Wave Bank.xwb");
            MySoundBank = new SoundBank(MyAudioEngine, "Content\\Sound Bank.xsb");
            // Gives Music a cue that has not been played yet, so the first IsPlaying check in
            // Play_Music reads false and starts the first playlist track.
            Music = MySoundBank.GetCue("track0");
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Only the sprite batch and font are created here. Everything else loads in Load()
            // once the LOADING text has been shown.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Font = Content.Load<SpriteFont>("Font");
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // While a message box is pending, Error_Show opens it or collects its result, and the
            // input handlers below are skipped.
            if (Error.Show == true) Error_Show();
            if (Error.Show == false && Microsoft.Xna.Framework.GamerServices.Guide.IsVisible == false)
            {
                // Input is ignored while a fade runs. FadeTarget is 255 while darkening, and Fade
                // stays above 0 while brightening, so both must be 0 before any handler runs.
                if (Fade == 0 && FadeTarget == 0)
                {
                    // Load(), Title_Nav() and Play_Nav() are the three screen handlers. Any state
                    // other than Load or Title is treated as play.
                    if (State == state.Load) Load();
                    else if (State == state.Title) Title_Nav();
                    else Play_Nav();
                }
            }
            // Music is not started during Load because Playlist is first built in Init_Title.
            if (State != state.Load) Play_Music();
            // XACT needs this called every frame for cues to advance and report IsPlaying
            // correctly.
            MyAudioEngine.Update();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            // Centers LOADING on the screen. The vertical origin uses half the height of "0", the
            // same text-centering rule used by every DrawString in this class.
            if (State == state.Load) spriteBatch.DrawString(Font, "LOADING", new Vector2(640, 360), Text_Color, 0f, new Vector2(Font.MeasureString("LOADING").X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
            else if (State == state.Title) Title_Draw();
            else Play_Draw();
            // The music toggle label is shown on the title screen and the play screen, but not
            // while loading.
            if (State == state.Title || State == state.Play)
            {
                // On the title and ending screens the label sits in the top-left corner. During
                // questions and review it moves to the bottom-left slot of the play layout.
                if (State == state.Title || Ending == true)
                {
                    spriteBatch.Draw(image_control_lb, new Vector2(64, 36 + image_control_lb.Height / 2), null, Color.White, 0, new Vector2(0, image_control_lb.Height / 2), 1, SpriteEffects.None, 0);
                    if (Music_Is_On == true)
                        spriteBatch.DrawString(Font, "Music (on)", new Vector2(64 + image_control_lb.Width, 36 + image_control_lb.Height / 2), Color.Black, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    else
                        spriteBatch.DrawString(Font, "Music (off)", new Vector2(64 + image_control_lb.Width, 36 + image_control_lb.Height / 2), Color.Black, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.Draw(image_control_lb, new Vector2(99, 632), null, Color.White, 0, new Vector2(0, image_control_lb.Height / 2), 1, SpriteEffects.None, 0);
                    if (Music_Is_On == true)
                        spriteBatch.DrawString(Font, "Music (on)", new Vector2(99 + image_control_lb.Width, 632), Color.Black, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    else
                        spriteBatch.DrawString(Font, "Music (off)", new Vector2(99 + image_control_lb.Width, 632), Color.Black, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                }
            }
            // The fade advances once per drawn frame. Its overlay is drawn after everything else,
            // so it darkens the whole scene.
            FadeScreen();
            if (Fade > 0) spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, Fade));
            spriteBatch.End();
            base.Draw(gameTime);
        }
        #region Load
        /// <summary>
        /// Counts down Load_Wait and does the loading on the Update where it hits 0, which is the
        /// third call for the starting value of 3. FadeTo then sets FadeTarget, so Update stops
        /// calling Load() again.
        /// </summary>
        void Load()
        {
            if (Load_Wait > 0) Load_Wait--;
            if (Load_Wait == 0)
            {
                Intro = Content.Load<Video>("ccINTRO");
                Extro = Content.Load<Video>("ccEXTRO");
                // Question videos are the assets "cc1" through "cc39", stored at indices 0..38.
                for (int i = 0; i < Questions.Length; i++)
                    Questions[i] = Content.Load<Video>("cc" + (i + 1));
                image_title = Content.Load<Texture2D>("title");
                image_thankyou = Content.Load<Texture2D>("thankyou");
                image_box = Content.Load<Texture2D>("box");
                image_control_a = Content.Load<Texture2D>("control_a");
                image_control_b = Content.Load<Texture2D>("control_b");
                image_control_x = Content.Load<Texture2D>("control_x");
                image_control_y = Content.Load<Texture2D>("control_y");
                image_control_lb = Content.Load<Texture2D>("control_lb");
                image_control_back = Content.Load<Texture2D>("back");
                image_background = Content.Load<Texture2D>("background");
                image_replay = Content.Load<Texture2D>("replay");
                // Fills the question bank before the first game can start.
                Init_Game();
                FadeTo(state.Title);
            }
        }
        /// <summary>
        /// Builds all 39 answer entries. Right holds the index (0..3) of the correct choice, and
        /// the choice index matches the button order A, X, Y, B used in Play_Nav and Play_Draw.
        /// </summary>
        void Init_Game()
        {
            for (int i = 0; i < Answers.Length; i++)
            {
                Answers[i] = new answer();
                if (i == 0)
                {
                    Answers[i].Question = "Which of these insects can travel 60 mph?";
                    Answers[i].Answer[0] = "Fly";
                    Answers[i].Answer[1] = "Bee";
                    Answers[i].Answer[2] = "Grasshopper";
                    Answers[i].Answer[3] = "Dragonfly";
                    Answers[i].Right = 3;
                }
                if (i == 1)
                {
                    Answers[i].Question = "During his or her lifetime, the average human will grow how many miles of hair?";
                    Answers[i].Answer[0] = "95";
                    Answers[i].Answer[1] = "270";
                    Answers[i].Answer[2] = "590";
                    Answers[i].Answer[3] = "650";
                    Answers[i].Right = 2;
                }
                if (i == 2)
                {
                    Answers[i].Question = "It is physically impossible for which animal to look up in the sky?";
                    Answers[i].Answer[0] = "Turtle";
                    Answers[i].Answer[1] = "Crocodile";
                    Answers[i].Answer[2] = "Mole";
                    Answers[i].Answer[3] = "Pig";
                    Answers[i].Right = 3;
                }
                if (i == 3)
                {
                    Answers[i].Question = "Blueberry Jelly Bellies were created especially for whom?";
                    Answers[i].Answer[0] = "Ronald Reagan";
                    Answers[i].Answer[1] = "Prince Charles";
                    Answers[i].Answer[2] = "Madonna";
                    Answers[i].Answer[3] = "David Hasselhoff";
                    Answers[i].Right = 0;
                }
                if (i == 4)
                {
                    Answers[i].Question = "A group of Kangaroos is called a?";
                    Answers[i].Answer[0] = "Gathering";
                    Answers[i].Answer[1] = "Mob";
                    Answers[i].Answer[2] = "Crowd";
                    Answers[i].Answer[3] = "Mass";
                    Answers[i].Right = 1;
                }
                if (i == 5)
                {
                    Answers[i].Question = "Every year Alaska has about this many earthquakes?";
                    Answers[i].Answer[0] = "5000";
                    Answers[i].Answer[1] = "3700";
                    Answers[i].Answer[2] = "6000";
                    Answers[i].Answer[3] = "4500";
                    Answers[i].Right = 0;
                }
                if (i == 6)
                {
                    Answers[i].Question = "A mole can dig a hole how many feet deep in one night?";
                    Answers[i].Answer[0] = "75";
                    Answers[i].Answer[1] = "220";
                    Answers[i].Answer[2] = "300";
                    Answers[i].Answer[3] = "415";
                    Answers[i].Right = 2;
                }
                if (i == 7)
                {
                    Answers[i].Question = "How many names were in the first telephone book?";
                    Answers[i].Answer[0] = "15";
                    Answers[i].Answer[1] = "42";
                    Answers[i].Answer[2] = "50";
                    Answers[i].Answer[3] = "78";
                    Answers[i].Right = 2;
                }
                if (i == 8)
                {
                    Answers[i].Question = "The can opener was invented how many years after the can?";
                    Answers[i].Answer[0] = "24";
                    Answers[i].Answer[1] = "48";
                    Answers[i].Answer[2] = "54";
                    Answers[i].Answer[3] = "67";
                    Answers[i].Right = 1;
                }
                if (i == 9)
                {
                    Answers[i].Question = "Butterflies taste with what part?";
                    Answers[i].Answer[0] = "Feet";
                    Answers[i].Answer[1] = "Head";
                    Answers[i].Answer[2] = "Antenna";
                    Answers[i].Answer[3] = "Mouth";
                    Answers[i].Right = 0;
                }
                if (i == 10)
                {
                    Answers[i].Question = "There is more fatal car accidents in this month than any other month.";
                    Answers[i].Answer[0] = "July";
                    Answers[i].Answer[1] = "February";
                    Answers[i].Answer[2] = "December";
                    Answers[i].Answer[3] = "September";
                    Answers[i].Right = 0;
                }
                if (i == 11)
                {
                    Answers[i].Question = "A jiffy is an actual unit of time.  How long is a jiffy?";
                    Answers[i].Answer[0] = "1/2 Second";
                    Answers[i].Answer[1] = "1/100 Second";
                    Answers[i].Answer[2] = "5 Seconds";
                    Answers[i].Answer[3] = "30 Seconds";
                    Answers[i].Right = 1;
                }
                if (i == 12)
                {
                    Answers[i].Question = "The New York Stock Exchange started as what?";
                    Answers[i].Answer[0] = "Bank";
                    Answers[i].Answer[1] = "School";
                    Answers[i].Answer[2] = "Golf Course";
                    Answers[i].Answer[3] = "Coffee Shop";
                    Answers[i].Right = 3;
                }
                if (i == 13)
                {
                    Answers[i].Question = "How many percent of millionaires drive used cars?";
                    Answers[i].Answer[0] = "80%";
                    Answers[i].Answer[1] = "65%";
                    Answers[i].Answer[2] = "50%";
                    Answers[i].Answer[3] = "35%";
                    Answers[i].Right = 0;
                }
                if (i == 14)
                {
                    Answers[i].Question = "When is the most collect calls made?";
                    Answers[i].Answer[0] = "Christmas";
                    Answers[i].Answer[1] = "Thanksgiving";
                    Answers[i].Answer[2] = "Father\'s Day";
                    Answers[i].Answer[3] = "New Year\'s Eve";
                    Answers[i].Right = 2;
                }
                if (i == 15)
                {
                    Answers[i].Question = "Real diamonds can be made from?";
                    Answers[i].Answer[0] = "Glass";
                    Answers[i].Answer[1] = "Peanut Butter";
                    Answers[i].Answer[2] = "Tree Leaves";
                    Answers[i].Answer[3] = "Sugar";
                    Answers[i].Right = 1;
                }
                if (i == 16)
                {
                    Answers[i].Question = "The sun is how many times bigger than earth?";
                    Answers[i].Answer[0] = "275,500";
                    Answers[i].Answer[1] = "330,330";
                    Answers[i].Answer[2] = "354,000";
                    Answers[i].Answer[3] = "420,900";
                    Answers[i].Right = 1;
                }
                if (i == 17)
                {
                    Answers[i].Question = "This person has been seen perform live more than anyone else on earth.";
                    Answers[i].Answer[0] = "Elvis Presley";
                    Answers[i].Answer[1] = "David Copperfield";
                    Answers[i].Answer[2] = "Sergei Prokofiev";
                    Answers[i].Answer[3] = "Ozzy Ozzbourne";
                    Answers[i].Right = 1;
                }
                if (i == 18)
                {
                    Answers[i].Question = "There are how many cases of nuclear bombs being lost at sea?";
                    Answers[i].Answer[0] = "92";
                    Answers[i].Answer[1] = "88";
                    Answers[i].Answer[2] = "64";
                    Answers[i].Answer[3] = "50";
                    Answers[i].Right = 0;
                }
                if (i == 19)
                {
                    Answers[i].Question = "Which species is born both blind and deaf?";
                    Answers[i].Answer[0] = "Gold Fish";
                    Answers[i].Answer[1] = "Blue Jays";
                    Answers[i].Answer[2] = "Kittens";
                    Answers[i].Answer[3] = "Puppies";
                    Answers[i].Right = 2;
                }
                if (i == 20)
                {
                    Answers[i].Question = "Which of the following is poisonous to birds?";
                    Answers[i].Answer[0] = "Rice";
                    Answers[i].Answer[1] = "Pepper";
                    Answers[i].Answer[2] = "Chocolate";
                    Answers[i].Answer[3] = "Avocado";
                    Answers[i].Right = 3;
                }
                if (i == 21)
                {
                    Answers[i].Question = "Which place in the United States has a Royal Palace?";
                    Answers[i].Answer[0] = "Pittsburgh";
                    Answers[i].Answer[1] = "Juneau";
                    Answers[i].Answer[2] = "Austin";
                    Answers[i].Answer[3] = "Honolulu";
                    Answers[i].Right = 0;
                }
                if (i == 22)
                {
                    Answers[i].Question = "When was the telephone invented?";
                    Answers[i].Answer[0] = "1876";
                    Answers[i].Answer[1] = "1881";
                    Answers[i].Answer[2] = "1882";
                    Answers[i].Answer[3] = "1895";
                    Answers[i].Right = 0;
                }
                if (i == 23)
                {
                    Answers[i].Question = "What was the first trademarked product?";
                    Answers[i].Answer[0] = "Ink";
                    Answers[i].Answer[1] = "Lantern";
                    Answers[i].Answer[2] = "Paper";
                    Answers[i].Answer[3] = "Beer";
                    Answers[i].Right = 3;
                }
                if (i == 24)
                {
                    Answers[i].Question = "When was the first written account of the Loch Ness Monster?";
                    Answers[i].Answer[0] = "565 AD";
                    Answers[i].Answer[1] = "416 AD";
                    Answers[i].Answer[2] = "1205 AD";
                    Answers[i].Answer[3] = "1335 AD";
                    Answers[i].Right = 0;
                }
                if (i == 25)
                {
                    Answers[i].Question = "Which of the following is an ingredient in dynamite?";
                    Answers[i].Answer[0] = "Baby Powder";
                    Answers[i].Answer[1] = "Whale Blubber";
                    Answers[i].Answer[2] = "Salt";
                    Answers[i].Answer[3] = "Peanuts";
                    Answers[i].Right = 3;
                }
                if (i == 26)
                {
                    Answers[i].Question = "How much would a 100 pound person on Earth weight on Mars?";
                    Answers[i].Answer[0] = "28";
                    Answers[i].Answer[1] = "38";
                    Answers[i].Answer[2] = "42";
                    Answers[i].Answer[3] = "59";
                    Answers[i].Right = 1;
                }
                if (i == 27)
                {
                    Answers[i].Question = "Which country has the highest drinking age?";
                    Answers[i].Answer[0] = "Italy";
                    Answers[i].Answer[1] = "Mexico";
                    Answers[i].Answer[2] = "Japan";
                    Answers[i].Answer[3] = "United States";
                    Answers[i].Right = 3;
                }
                if (i == 28)
                {
                    Answers[i].Question = "Almonds are a member of what family?";
                    Answers[i].Answer[0] = "Peach";
                    Answers[i].Answer[1] = "Raspberry";
                    Answers[i].Answer[2] = "Carrot";
                    Answers[i].Answer[3] = "Potato";
                    Answers[i].Right = 0;
                }
                if (i == 29)
                {
                    Answers[i].Question = "At their closet point the Russian and Untied States borders are how far apart?";
                    Answers[i].Answer[0] = "6 miles";
                    Answers[i].Answer[1] = "15 miles";
                    Answers[i].Answer[2] = "2 miles";
                    Answers[i].Answer[3] = "8 miles";
                    Answers[i].Right = 2;
                }
                if (i == 30)
                {
                    Answers[i].Question = "What is the slipperiest substance in the world?";
                    Answers[i].Answer[0] = "Ice";
                    Answers[i].Answer[1] = "Oil";
                    Answers[i].Answer[2] = "Teflon";
                    Answers[i].Answer[3] = "Vinegar";
                    Answers[i].Right = 2;
                }
                if (i == 31)
                {
                    Answers[i].Question = "Which word in the English language has the most definitions?";
                    Answers[i].Answer[0] = "Set";
                    Answers[i].Answer[1] = "Charge";
                    Answers[i].Answer[2] = "Make";
                    Answers[i].Answer[3] = "Run";
                    Answers[i].Right = 0;
                }
                if (i == 32)
                {
                    Answers[i].Question = "The \'Big Dipper\' is known as what in France?";
                    Answers[i].Answer[0] = "The Casserole";
                    Answers[i].Answer[1] = "The Horseman";
                    Answers[i].Answer[2] = "The Ladle";
                    Answers[i].Answer[3] = "The Iron Hook";
                    Answers[i].Right = 0;
                }
                if (i == 33)
                {
                    Answers[i].Question = "It is illegal to enter Mexico with?";
                    Answers[i].Answer[0] = "A Red Hat";
                    Answers[i].Answer[1] = "A Bottle Of Water";
                    Answers[i].Answer[2] = "2 CDs";
                    Answers[i].Answer[3] = "The Holy Bible";
                    Answers[i].Right = 2;
                }
                if (i == 34)
                {
                    Answers[i].Question = "Where did Karate originate?";
                    Answers[i].Answer[0] = "Greece";
                    Answers[i].Answer[1] = "India";
                    Answers[i].Answer[2] = "China";
                    Answers[i].Answer[3] = "Russia";
                    Answers[i].Right = 1;
                }
                if (i == 35)
                {
                    Answers[i].Question = "Which airplane crashed into the Empire State Building on July 28, 1945?";
                    Answers[i].Answer[0] = "B-34 Bomber";
                    Answers[i].Answer[1] = "C-40 Transport";
                    Answers[i].Answer[2] = "PT-19 Cornell";
                    Answers[i].Answer[3] = "B-25 Bomber";
                    Answers[i].Right = 3;
                }
                if (i == 36)
                {
                    Answers[i].Question = "This place has the most bars per capita than anywhere else in the world.";
                    Answers[i].Answer[0] = "Kondopoga, Russia";
                    Answers[i].Answer[1] = "Perth, Scotland";
                    Answers[i].Answer[2] = "Halifax, Canada";
                    Answers[i].Answer[3] = "Thorne Bay, USA";
                    Answers[i].Right = 2;
                }
                if (i == 37)
                {
                    Answers[i].Question = "Oenophobia is the fear of what?";
                    Answers[i].Answer[0] = "Wine";
                    Answers[i].Answer[1] = "Solitude";
                    Answers[i].Answer[2] = "Mirrors";
                    Answers[i].Answer[3] = "Aging";
                    Answers[i].Right = 0;
                }
                if (i == 38)
                {
                    Answers[i].Question = "Cleopatra married how many of her brothers?";
                    Answers[i].Answer[0] = "1";
                    Answers[i].Answer[1] = "2";
                    Answers[i].Answer[2] = "3";
                    Answers[i].Answer[3] = "4";
                    Answers[i].Right = 1;
                }
                }
        }
        #endregion
        #region Init
        /// <summary>
        /// Runs from FadeScreen at full black. It reshuffles the music and starts the intro video
        /// behind the title art.
        /// </summary>
        void Init_Title()
        {
            // Track is also reset to 0 here, so the new order plays from its first entry.
            Create_Playlist();
            player.Play(Intro);
            State = state.Title;
        }
        /// <summary>
        /// Runs from FadeScreen at full black. It clears every round flag, sets the score to 0 and
        /// starts the first question video.
        /// </summary>
        void Init_Level()
        {
            Confirm_Answers = false;
            Tally = 0;
            Ending = false;
            Review_Questions = false;
            Question = 0;
            // The timer starts at its maximum, so the first question video begins fully covered
            // and fades in.
            Question_Timer = Question_Timer_Max;
            Asked_Question = false;
            Answered_Question = false;
            player.Play(Questions[Question]);
            State = state.Play;
        }
        #endregion
        #region Title
        /// <summary>
        /// Polls all four pads on the title screen. Start on any pad claims it as Primary_Pad and
        /// fades to play. B in trial mode opens the marketplace, LB toggles music, and Back exits.
        /// </summary>
        void Title_Nav()
        {
            // Back_Pressed can still be set from leaving play with Back. It is cleared once any
            // pad reports Back released, so the press that left play does not also exit the game
            // here.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Released || GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Released || GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Released || GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Released) Back_Pressed = false;
            if (Back_Pressed == false)
            {
                for (int p = 0; p < 4; p++)
                {
                    Control = GamePad.GetState((PlayerIndex)p);
                    if (Control.Buttons.Start == ButtonState.Pressed)
                    {
                        // The first pad in index order that holds Start becomes the controlling
                        // pad. The break stops later pads from overriding it in the same Update.
                        Primary_Pad = p;
                        if (player.State == MediaState.Playing) player.Stop();
                        FadeTo(state.Play);
                        MySoundBank.PlayCue("click");
                        break;
                    }
                    if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
                    if (Control.Buttons.B == ButtonState.Pressed && B_Pressed == false)
                    {
                        if (Microsoft.Xna.Framework.GamerServices.Guide.IsVisible == false && Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                        {
                            // The marketplace is opened only for a signed-in LIVE profile allowed
                            // to buy content. Otherwise a message box is queued for that player,
                            // and input is frozen until it is closed.
                            if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[(PlayerIndex)p] != null && Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[(PlayerIndex)p].IsSignedInToLive && Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[(PlayerIndex)p].Privileges.AllowPurchaseContent)
                            {
                                MySoundBank.PlayCue("click");
                                Microsoft.Xna.Framework.GamerServices.Guide.ShowMarketplace((PlayerIndex)p);
                            }
                            else Error_Call((PlayerIndex)p, "MESSAGE FOR PLAYER " + (p + 1), "A signed in gamer profile is required to unlock the full game.  A LIVE profile is also required.  There are no profiles currently signed in, or the profile is not signed in to LIVE.", new List<string> { "Ok" }, MessageBoxIcon.Alert);
                        }
                        // The latch is set even outside trial mode, so B still needs a release
                        // before it can act again.
                        B_Pressed = true;

                    }
                    if (Control.Buttons.LeftShoulder == ButtonState.Released) LB_Pressed[p] = false;
                    if (Control.Buttons.LeftShoulder == ButtonState.Pressed && LB_Pressed[p] == false)
                    {
                        // Turning music off stops the current cue at once. Turning it on leaves
                        // Play_Music to start the next playlist track on the following Update.
                        if (Music_Is_On == true)
                        {
                            Music_Is_On = false;
                            if (Music.IsPlaying == true) Music.Stop(AudioStopOptions.Immediate);
                        }
                        else Music_Is_On = true;
                        MySoundBank.PlayCue("click");
                        LB_Pressed[p] = true;
                    }
                    // Exits as soon as Back reads pressed on any pad, once the Back_Pressed gate
                    // above has cleared.
                    if (Control.Buttons.Back == ButtonState.Pressed) Exit();
                }
            }
            // At 0.1 per Update one sine cycle takes about 63 Updates. The value is wrapped only
            // to keep it bounded.
            Pulse += .1f;
            if (Pulse >= 360) Pulse -= 360;
        }
        void Title_Draw()
        {
            // The texture is fetched only while the video is active. Once it stops, the last frame
            // stays in videoTexture.
            if (player.State != MediaState.Stopped) videoTexture = player.GetTexture();
            if (videoTexture != null) spriteBatch.Draw(videoTexture, new Vector2(640, 415), null, Color.White, 0, new Vector2(videoTexture.Width / 2, videoTexture.Height / 2), 1, SpriteEffects.None, 0);
            // After the intro ends, the stretched box texture covers the held last frame with
            // black before the title art is drawn.
            if (player.State == MediaState.Stopped) spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), Color.Black);
            spriteBatch.Draw(image_title, Vector2.Zero, Color.White);
            // The scale is 0.75 plus sin(Pulse)/20, so the text pulses between 0.70 and 0.80 of
            // its size.
            spriteBatch.DrawString(Font, "PRESS START", new Vector2(640, 632), Color.Black, 0f, new Vector2(Font.MeasureString("PRESS START").X / 2, Font.MeasureString("0").Y / 2), .75f + ((float)Math.Sin(Pulse) / 20), SpriteEffects.None, 0f);
            spriteBatch.Draw(image_control_back, new Vector2(64, 684 - image_control_back.Height / 2), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(Font, "Exit", new Vector2(64 + image_control_back.Width, 684 - image_control_back.Height / 2), Color.Black, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
            // The unlock prompt is drawn only in trial mode, right-aligned to x=1216 with the B
            // icon at its right edge.
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
            {
                spriteBatch.Draw(image_control_b, new Vector2(1216 - image_control_b.Width, 36 + image_control_b.Height / 2), null, Color.White, 0, new Vector2(0, image_control_b.Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Font, "Unlock Full Game", new Vector2(1216 - image_control_b.Width - Font.MeasureString("Unlock Full Game").X, 36 + image_control_b.Height / 2), Color.Black, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
            }
        }
        #endregion
        #region Play
        /// <summary>
        /// Handles play input from Primary_Pad only. The phases are: the question video plays and
        /// fades in, the answer is read once the video nearly ends, the next question follows, then
        /// the end page, the review and the ending. LB and Back work in every phase.
        /// </summary>
        void Play_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);
            // A disconnected pad queues a message box, and Update skips this method until the box
            // closes.
            if (Control.IsConnected)
            {
                #region Playing Game
                if (Ending == false)
                {
                    #region Review Questions = false
                    if (Review_Questions == false)
                    {
                        #region Asked_Question = false
                        if (Asked_Question == false)
                        {
                            // Counts the fade-in timer down one step per Update once the video is
                            // past its first 500 ms. At 0 the video is fully visible.
                            if (player.PlayPosition.TotalMilliseconds > 500 && Question_Timer > 0) Question_Timer--;
                        }
                        else
                        {
                            // After the question is asked, the timer climbs back to its maximum,
                            // fading the video out again.
                            if (Question_Timer < Question_Timer_Max) Question_Timer++;
                        }
                        // The question counts as asked once playback is within 500 ms of the
                        // video's end. On a 10 s clip that happens after 9.5 s.
                        if (Asked_Question == false && player.PlayPosition.TotalMilliseconds > player.Video.Duration.TotalMilliseconds - 500) Asked_Question = true;
                        if (Asked_Question == true)
                        {
                            // Question 39 is the end page after the last answer, with no video of
                            // its own and no question text.
                            if (Question == 39)
                            {
                                // In the full game, the first B press sets Confirm_Answers. On the
                                // next Update the else branch marks the page answered, and the
                                // block below starts the review. In trial mode, B opens the
                                // marketplace instead.
                                if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode || Confirm_Answers == false)
                                {
                                    if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
                                    if (Control.Buttons.B == ButtonState.Pressed && B_Pressed == false)
                                    {
                                        if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == false) Confirm_Answers = true;                                        
                                        else
                                        {
                                            if (Microsoft.Xna.Framework.GamerServices.Guide.IsVisible == false && Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                                            {
                                                // Setting Answered_Question here only plays the
                                                // click. Because trial mode is still on, the block
                                                // below clears it again, so the page stays put.
                                                if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null && Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsSignedInToLive && Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Privileges.AllowPurchaseContent)
                                                    {
                                                        MySoundBank.PlayCue("click");
                                                        Microsoft.Xna.Framework.GamerServices.Guide.ShowMarketplace((PlayerIndex)Primary_Pad);
                                                        Answered_Question = true;
                                                    }
                                                    else Error_Call((PlayerIndex)Primary_Pad, "MESSAGE FOR PLAYER " + (Primary_Pad + 1), "A signed in gamer profile is required to unlock the full game.  A LIVE profile is also required.  There are no profiles currently signed in, or the profile is not signed in to LIVE.", new List<string> { "Ok" }, MessageBoxIcon.Alert);
                                            }
                                        }
                                        B_Pressed = true;
                                    }
                                }
                                else Answered_Question = true;
                            }
                            else
                            {
                                // A, X, Y and B store choices 0, 1, 2 and 3. If several are
                                // pressed in the same Update, the one checked last wins.
                                if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                                if (Control.Buttons.A == ButtonState.Pressed && A_Pressed == false)
                                {
                                    My_Answers[Question] = 0;
                                    Answered_Question = true;
                                    A_Pressed = true;
                                }
                                if (Control.Buttons.X == ButtonState.Released) X_Pressed = false;
                                if (Control.Buttons.X == ButtonState.Pressed && X_Pressed == false)
                                {
                                    My_Answers[Question] = 1;
                                    Answered_Question = true;
                                    X_Pressed = true;
                                }
                                if (Control.Buttons.Y == ButtonState.Released) Y_Pressed = false;
                                if (Control.Buttons.Y == ButtonState.Pressed && Y_Pressed == false)
                                {
                                    My_Answers[Question] = 2;
                                    Answered_Question = true;
                                    Y_Pressed = true;
                                }
                                if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
                                if (Control.Buttons.B == ButtonState.Pressed && B_Pressed == false)
                                {
                                    My_Answers[Question] = 3;
                                    Answered_Question = true;
                                    B_Pressed = true;
                                }
                                // Replay with RB is allowed only after the video has stopped. It
                                // restarts the same question from a covered screen, and answering
                                // waits until the clip nearly ends again.
                                if (player.State == MediaState.Stopped)
                                {
                                    if (Control.Buttons.RightShoulder == ButtonState.Released) RB_Pressed = false;
                                    if (Control.Buttons.RightShoulder == ButtonState.Pressed && RB_Pressed == false)
                                    {
                                        Question_Timer = Question_Timer_Max;
                                        Asked_Question = false;
                                        Answered_Question = false;
                                        player.Play(Questions[Question]);
                                        MySoundBank.PlayCue("click");
                                        RB_Pressed = true;
                                    }
                                }
                            }
                            // Handles the move away from the current question, whether it came
                            // from a button or from the end-page logic.
                            if (Answered_Question == true)
                            {
                                // Answering question 38 moves to the end page at 39. The check
                                // keeps the index from going past 39.
                                if (Question < 39) Question += 1;
                                if (Question == 39)
                                {
                                    // When the full game is confirmed, review starts at question
                                    // 0, and that first answer is scored here. Later answers are
                                    // scored one per A press during review.
                                    if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == false && Confirm_Answers == true)
                                    {
                                        Question = 0;
                                        if (My_Answers[Question] == Answers[Question].Right)
                                        {
                                            MySoundBank.PlayCue("right");
                                            Tally += 1;
                                        }
                                        else MySoundBank.PlayCue("wrong");
                                        Final_Score = ("Score " + Tally.ToString());
                                        Review_Questions = true;
                                    }
                                    else Answered_Question = false;
                                }
                                else
                                {
                                    // Resets the round for the next question. Clearing
                                    // videoTexture stops the previous clip's last frame from being
                                    // drawn before the new video gives a frame.
                                    Question_Timer = Question_Timer_Max;
                                    Asked_Question = false;
                                    Answered_Question = false;
                                    videoTexture = null;
                                    player.Play(Questions[Question]);
                                }
                                // The click also plays on the end page whenever the branch runs,
                                // including the trial-mode pass where nothing changes.
                                MySoundBank.PlayCue("click");
                            }
                        }
                        #endregion
                    }
                    #endregion
                    else
                    {
                        // During review, each A press moves to the next question and scores it.
                        // Going past question 38 starts the closing video and the ending screen
                        // instead.
                        if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                        if (Control.Buttons.A == ButtonState.Pressed && A_Pressed == false)
                        {
                            // The index reaches 39 here only after question 38 was shown in
                            // review, so Answers and My_Answers are never read at 39.
                            Question += 1;
                            if (Question == 39)
                            {
                                player.Play(Extro);
                                Ending = true;
                            }
                            else
                            {
                                if (My_Answers[Question] == Answers[Question].Right)
                                {
                                    MySoundBank.PlayCue("right");
                                    Tally += 1;
                                }
                                else MySoundBank.PlayCue("wrong");
                                Final_Score = ("Score " + Tally.ToString());
                            }
                            A_Pressed = true;
                        }
                    }
                }
                #endregion
                // Music toggle for the controlling pad. It uses the same on/off rule as the title
                // screen, with that pad's own latch.
                if (Control.Buttons.LeftShoulder == ButtonState.Released) LB_Pressed[Primary_Pad] = false;
                if (Control.Buttons.LeftShoulder == ButtonState.Pressed && LB_Pressed[Primary_Pad] == false)
                {
                    if (Music_Is_On == true)
                    {
                        Music_Is_On = false;
                        if (Music.IsPlaying == true) Music.Stop(AudioStopOptions.Immediate);
                    }
                    else Music_Is_On = true;
                    MySoundBank.PlayCue("click");
                    LB_Pressed[Primary_Pad] = true;
                }
                // Back_Pressed is left set on the way out, and Title_Nav's gate uses it to ignore
                // the still-held button.
                if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false;
                if (Control.Buttons.Back == ButtonState.Pressed && Back_Pressed == false)
                {
                    // The video is stopped before the fade, so it does not keep playing under the
                    // fade to the title.
                    if (player.State == MediaState.Playing) player.Stop();
                    FadeTo(state.Title);
                    MySoundBank.PlayCue("click");
                    Back_Pressed = true;
                }
            }
            else Error_Call((PlayerIndex)Primary_Pad, "CONTROLLER " + (Primary_Pad + 1) + " DISCONNECTED", "Your Xbox 360 Controller has become disconnected!", new List<string> { "Ok" }, MessageBoxIcon.Alert);

        }
        /// <summary>
        /// Draws the play screen for whichever phase the Play_Nav flags describe: the ending, an
        /// active question, the end page, or a review step. The Back/Exit prompt is drawn on every
        /// phase.
        /// </summary>
        void Play_Draw()
        {
            if (Ending == true)
            {
                // The ending reuses the title's video handling. The closing video shows while
                // active, and its last frame is blacked out once it stops.
                if (player.State != MediaState.Stopped) videoTexture = player.GetTexture();
                if (videoTexture != null) spriteBatch.Draw(videoTexture, new Vector2(640, 415), null, Color.White, 0, new Vector2(videoTexture.Width / 2, videoTexture.Height / 2), 1, SpriteEffects.None, 0);
                if (player.State == MediaState.Stopped) spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), Color.Black);
                spriteBatch.Draw(image_thankyou, Vector2.Zero, Color.White);
                // The score is shown out of the fixed total of 39 questions.
                spriteBatch.DrawString(Font, "FINAL SCORE " + Tally.ToString() + "/39", new Vector2(640, 632), Color.Black, 0f, new Vector2(Font.MeasureString("FINAL SCORE " + Tally.ToString() + "/39").X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
            }
            else
            {
                if (Review_Questions == false)
                {
                    if (player.State != MediaState.Stopped) videoTexture = player.GetTexture();
                    // The question video is centered at (457, 413), inside the left panel of the
                    // background art drawn later.
                    if (videoTexture != null) spriteBatch.Draw(videoTexture, new Vector2(457, 413), null, Color.White, 0, new Vector2(videoTexture.Width / 2, videoTexture.Height / 2), 1, SpriteEffects.None, 0);
                    // The timer sets the overlay alpha through Lerp. At 30 it is 255, fully
                    // covered. At 15 it is (int)127.5, which is 127. At 0 it is clear, so the
                    // video fades in and out with the timer.
                    spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, (int)MathHelper.Lerp(0, 255, Question_Timer / Question_Timer_Max)));
                    // Once the clip stops, the replay icon appears over the held frame, matching
                    // the RB rule in Play_Nav.
                    if (player.State == MediaState.Stopped) spriteBatch.Draw(image_replay, new Vector2(457, 413), null, Color.White, 0, new Vector2(image_replay.Width / 2, image_replay.Height / 2), 1, SpriteEffects.None, 0);
                }
                else
                {
                    // Review paints the whole frame green or red behind the background art, with
                    // RIGHT or WRONG in the video panel.
                    if (My_Answers[Question] == Answers[Question].Right)
                    {
                        spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), Color.LightGreen);
                        spriteBatch.DrawString(Font, "RIGHT", new Vector2(457, 413), Color.White, 0f, new Vector2(Font.MeasureString("RIGHT").X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), Color.Red);
                        spriteBatch.DrawString(Font, "WRONG", new Vector2(457, 413), Color.Black, 0f, new Vector2(Font.MeasureString("WRONG").X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    }
                }
                // The background art is drawn over the video or color fill and under all text and
                // icons.
                spriteBatch.Draw(image_background, Vector2.Zero, Color.White);
                // Question text and choices are drawn only for indices 0..38, so the end page
                // shows just its prompt.
                if (Question < 39)
                {
                    spriteBatch.DrawString(Font, "QUESTION #" + (Question + 1).ToString(), new Vector2(457, 197), Color.Black, 0f, new Vector2(Font.MeasureString("QUESTION #" + (Question + 1).ToString()).X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(Font, Answers[Question].Question, new Vector2(639, 95), Text_Color, 0f, new Vector2(Font.MeasureString(Answers[Question].Question).X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    for (int a = 0; a < 4; a++)
                    {
                        // The four choices are stacked at y = 216 + a*91, which gives 216, 307,
                        // 398 and 489.
                        if (Review_Questions == false) spriteBatch.DrawString(Font, Answers[Question].Answer[a], new Vector2(1048, 216 + (a * 91)), Text_Color, 0f, new Vector2(Font.MeasureString(Answers[Question].Answer[a]).X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                        else
                        {
                            // In review, the right choice is green, the player's wrong pick is
                            // red, and the rest stay black.
                            if (a == Answers[Question].Right) spriteBatch.DrawString(Font, Answers[Question].Answer[a], new Vector2(1048, 216 + (a * 91)), Color.LightGreen, 0f, new Vector2(Font.MeasureString(Answers[Question].Answer[a]).X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                            else if (a != Answers[Question].Right && a == My_Answers[Question]) spriteBatch.DrawString(Font, Answers[Question].Answer[a], new Vector2(1048, 216 + (a * 91)), Color.Red, 0f, new Vector2(Font.MeasureString(Answers[Question].Answer[a]).X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                            else spriteBatch.DrawString(Font, Answers[Question].Answer[a], new Vector2(1048, 216 + (a * 91)), Color.Black, 0f, new Vector2(Font.MeasureString(Answers[Question].Answer[a]).X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                        }
                        if (Review_Questions == false)
                        {
                            // Each row's button icon is right-aligned to x=914. All four icons are
                            // positioned using image_control_a's width and height.
                            if (a == 0) spriteBatch.Draw(image_control_a, new Vector2(914 - image_control_a.Width, 216 + (a * 91)), null, Color.White, 0, new Vector2(0, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                            else if (a == 1) spriteBatch.Draw(image_control_x, new Vector2(914 - image_control_a.Width, 216 + (a * 91)), null, Color.White, 0, new Vector2(0, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                            else if (a == 2) spriteBatch.Draw(image_control_y, new Vector2(914 - image_control_a.Width, 216 + (a * 91)), null, Color.White, 0, new Vector2(0, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                            else spriteBatch.Draw(image_control_b, new Vector2(914 - image_control_a.Width, 216 + (a * 91)), null, Color.White, 0, new Vector2(0, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                            // While the video is still playing, each icon gets a half-transparent
                            // black copy over it, dimming it.
                            if (player.State == MediaState.Playing)
                            {
                                if (a == 0) spriteBatch.Draw(image_control_a, new Vector2(914 - image_control_a.Width, 216 + (a * 91)), null, new Color(0, 0, 0, 128), 0, new Vector2(0, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                                else if (a == 1) spriteBatch.Draw(image_control_x, new Vector2(914 - image_control_a.Width, 216 + (a * 91)), null, new Color(0, 0, 0, 128), 0, new Vector2(0, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                                else if (a == 2) spriteBatch.Draw(image_control_y, new Vector2(914 - image_control_a.Width, 216 + (a * 91)), null, new Color(0, 0, 0, 128), 0, new Vector2(0, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                                else spriteBatch.Draw(image_control_b, new Vector2(914 - image_control_a.Width, 216 + (a * 91)), null, new Color(0, 0, 0, 128), 0, new Vector2(0, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                            }
                        }
                    }
                }
                if (Review_Questions == true)
                {                    
                    // Shows the running score and the A/NEXT prompt during review. NEXT is
                    // right-aligned 5 px left of the icon.
                    spriteBatch.DrawString(Font, Final_Score, new Vector2(1048, 580), Color.Black, 0f, new Vector2(Font.MeasureString(Final_Score).X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(Font, "RESULTS", new Vector2(457, 632), Color.Black, 0f, new Vector2(Font.MeasureString("RESULTS").X / 2, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(image_control_a, new Vector2(814 - image_control_back.Width, 632), null, Color.White, 0, new Vector2(0, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font, "NEXT", new Vector2((814 - image_control_back.Width) - Font.MeasureString("NEXT").X - 5, 632), Color.Black, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                }
                // The end-page prompt shows once the last question video has stopped. Its wording
                // depends on trial mode, matching the B handling in Play_Nav.
                if (Question == 39 && player.State == MediaState.Stopped)
                {
                    if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                    {
                        spriteBatch.Draw(image_control_b, new Vector2(1190 - image_control_b.Width, 95), null, Color.White, 0, new Vector2(0, image_control_b.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, "UNLOCK GAME TO VIEW YOUR RESULTS AND SEE THE CORRECT ANSWERS", new Vector2((1190 - image_control_b.Width - 5) - Font.MeasureString("UNLOCK GAME TO VIEW YOUR RESULTS AND SEE THE CORRECT ANSWERS").X, 95), Color.White, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        spriteBatch.Draw(image_control_b, new Vector2(1190 - image_control_b.Width, 95), null, Color.White, 0, new Vector2(0, image_control_b.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, "NOW IT\'S TIME TO SEE YOUR RESULTS!", new Vector2((1190 - image_control_b.Width - 5) - Font.MeasureString("NOW IT\'S TIME TO SEE YOUR RESULTS!").X, 95), Color.White, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
                    }
                }
            }
            // Exit prompt in the bottom-right corner, used by every play phase.
            spriteBatch.Draw(image_control_back, new Vector2(1216 - image_control_back.Width, 684 - image_control_back.Height / 2), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(Font, "Exit", new Vector2(1216 - image_control_back.Width - Font.MeasureString("Quit").X, 684 - image_control_back.Height / 2), Color.Black, 0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0f);
        }
        #endregion
        #region Fade Screen
        /// <summary>
        /// Starts a fade-out toward black and records where to go. FadeScreen does the actual
        /// switch.
        /// </summary>
        void FadeTo(state next_state)
        {
            TargetState = next_state;
            FadeTarget = 255;
        }
        /// <summary>
        /// Moves Fade 25 steps toward FadeTarget per call. Going up, 0, 25 … 250, then 275 is
        /// clamped to 255 on the 11th call. At that point State switches and the matching Init
        /// runs, all under full black.
        /// </summary>
        void FadeScreen()
        {
            if (Fade < FadeTarget)
            {
                Fade += 25;
                if (Fade >= FadeTarget)
                {
                    Fade = FadeTarget;
                    State = TargetState;
                    if (State == state.Title) Init_Title();
                    if (State == state.Play) Init_Level();
                    // Setting the target back to 0 lets the second branch in this same call start
                    // the fade-in, so 255 becomes 230, then 205 and so on. The last step would
                    // give −20 and is clamped to 0, ten calls later.
                    FadeTarget = 0;
                }
            }
            if (Fade > FadeTarget)
            {
                Fade -= 25;
                if (Fade <= FadeTarget) Fade = FadeTarget;
            }
        }
        #endregion
        #region Music
        /// <summary>
        /// Shuffles Tracks by repeatedly taking a random entry from Remaining and removing it, so
        /// each name appears once in Playlist.
        /// </summary>
        void Create_Playlist()
        {
            List<string> Remaining = new List<string>();
            for (int t = 0; t < Tracks.Length; t++) Remaining.Add(Tracks[t]);
            Playlist = new List<string>();
            int r;
            for (int i = 0; i < Tracks.Length; i++)
            {
                r = MyMath.GetRandomInteger(0, Remaining.Count - 1);
                Playlist.Add(Remaining[r]);
                Remaining.RemoveAt(r);
            }
            Track = 0;
        }
        void Play_Music()
        {
            // Starts the next track only when nothing is playing and music is on. Turning music
            // off therefore stops the rotation, and turning it back on picks up at Track.
            if (Music.IsPlaying == false && Music_Is_On == true)
            {
                // A fresh cue is fetched from the sound bank each time rather than reusing the old
                // one.
                Music = MySoundBank.GetCue(Playlist[Track]);
                Music.Play();
                Track += 1;
                // Wraps the index. With six tracks, after Track becomes 6 it is reset to 0.
                if (Track > Playlist.Count - 1) Track = 0;
            }
        }
        #endregion
        #region Guide Error Box
        /// <summary>
        /// Stores a message box request and sets Show. Update then stops running the input handlers
        /// until Error_Show has shown the box and collected its result.
        /// </summary>
        void Error_Call(PlayerIndex player, string title, string text, List<string> buttons, MessageBoxIcon alert)
        {
            Error.Player = player;
            Error.Show = true;
            Error.Requested = true;
            Error.Title = title;
            Error.Text = text;
            Error.Buttons = buttons;
            Error.Alert = alert;
        }
        void Error_Show()
        {
            if (Error.Show == true)
            {
                if (Microsoft.Xna.Framework.GamerServices.Guide.IsVisible == false && Error.Requested == true)
                {
                    // The box opens only while the Guide is closed. Clearing Requested means each
                    // Error_Call opens one box, even though this method runs every Update.
                    Error.Result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowMessageBox(Error.Player, Error.Title, Error.Text, Error.Buttons, 0, Error.Alert, null, null);
                    Error.Requested = false;
                }
                // Once the player closes the box, the async result is finished with
                // EndShowMessageBox and Show is cleared, which lets input handling resume.
                if (Error.Result.IsCompleted == true)
                {
                    Microsoft.Xna.Framework.GamerServices.Guide.EndShowMessageBox(Error.Result);
                    Error.Show = false;
                }
            }
        }
        #endregion
    }
}
