/*
 * Static helpers for 2D angles and randomness, with every random value drawn from one shared
 * Random instance. GetAngle and GetVector are inverses for unit vectors: angle 0 points up
 * (negative Y) and grows clockwise on screen, e.g. (1,0) gives pi/2.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JaldaZa
{
    static class MyMath
    {
        static Random randomize = new Random();

        public static float GetAngle(Vector2 Vector)
        {
            return (float)Math.Atan2(Vector.X, -Vector.Y);
        }

        public static Vector2 GetVector(float Angle)
        {
            return new Vector2((float)Math.Sin(Angle), -(float)Math.Cos(Angle));
        }

        public static Vector2 PointTo(Vector2 Source, Vector2 Target)
        {
            Target -= Source;
            Target.Normalize();

            return Target;
        }

        public static int GetRandomInteger(int Min, int Max)
        {
            // Max is inclusive, so (1, 6) yields 1 to 6.
            return MyMath.randomize.Next(Min, Max + 1);
        }

        public static double GetRandomDouble()
        {
            return MyMath.randomize.NextDouble();
        }

        public static float Lerp(float a, float b)
        {
            return MathHelper.Lerp(a, b, (float)randomize.NextDouble());
        }

        public static float WrapAngle360(float angle)
        {
            // A single adjustment covers inputs from -360 up to 720 degrees, e.g. -30 becomes 330
            // and 370 becomes 10.
            if (angle < 0)
                angle += 360;

            if (angle >= 360)
                angle -= 360;

            return angle;
        }

        public static float Turn(float currentAngle, float desiredAngle, float turnSpeed)
        {
            // Wrapping picks the shorter way round in radians: from 3 to -3 the raw -6 becomes
            // about 0.28.
            float difference = MathHelper.WrapAngle(desiredAngle - currentAngle);
            float step = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            return MathHelper.WrapAngle(currentAngle + step);
        }

        public static Color Color_Pastel()
        {
            // Next excludes its upper bound, so each channel falls in 128 to 255.
            return new Color(MyMath.randomize.Next(128, 256), MyMath.randomize.Next(128, 256), MyMath.randomize.Next(128, 256));
        }

        public static Color Color_All()
        {
            return new Color(MyMath.randomize.Next(0, 256), MyMath.randomize.Next(0, 256), MyMath.randomize.Next(0, 256));
        }
    }
}
