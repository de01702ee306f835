// Stand-in for XNA's Video and VideoPlayer: MonoGame DesktopGL has neither (both throw
// NotImplementedException) and no package here decodes video for it. A Video is its duration and
// frame size, read by VideoReader from the .xnb that the content generator writes. The player
// plays a video for its duration by the clock and shows a blank frame of the video's size.
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        internal GraphicsDevice GraphicsDevice;

        public TimeSpan Duration { get; internal set; }

        public int Width { get; internal set; }

        public int Height { get; internal set; }
    }

    public sealed class VideoPlayer
    {
        readonly Stopwatch clock = new Stopwatch();
        Texture2D frame;

        public Video Video { get; private set; }

        public MediaState State => clock.IsRunning && clock.Elapsed < Video.Duration ? MediaState.Playing : MediaState.Stopped;

        public TimeSpan PlayPosition => clock.IsRunning && clock.Elapsed > Video.Duration ? Video.Duration : clock.Elapsed;

        public void Play(Video video)
        {
            Video = video;
            clock.Restart();
        }

        public void Stop()
        {
            clock.Reset();
        }

        public Texture2D GetTexture()
        {
            if (frame == null || frame.Width != Video.Width || frame.Height != Video.Height)
            {
                frame = new Texture2D(Video.GraphicsDevice, Video.Width, Video.Height);
                Color[] black = new Color[Video.Width * Video.Height];
                Array.Fill(black, Color.Black);
                frame.SetData(black);
            }
            return frame;
        }
    }
}

namespace Microsoft.Xna.Framework.Content
{
    // Named by the placeholder videos' .xnb as "Microsoft.Xna.Framework.Content.VideoReader, Game2":
    // the duration in milliseconds, then the width and the height.
    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            return new Video
            {
                GraphicsDevice = ((IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService))).GraphicsDevice,
                Duration = TimeSpan.FromMilliseconds(input.ReadInt32()),
                Width = input.ReadInt32(),
                Height = input.ReadInt32()
            };
        }
    }
}
