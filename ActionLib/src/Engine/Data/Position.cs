/*
 * Mutable 2D point in double precision, with conversions to and from Vector2 that narrow to float.
 * The static VECTOR, X and Y objects pair a getter with a setter so motion code can read and write
 * a position's coordinates generically.
 */
using System;
using ActionLib.Common.Utils;
using ActionLib.Motion.Properties;
using Microsoft.Xna.Framework;

namespace ActionLib.Engine.Data
{
    public class Position
    {
        public double x;
        public double y;

        public readonly static VectorProperty<Position> VECTOR = new VectorProperty<Position>(position => position.toVector(), (position, vector) => position.vector = vector);
        public readonly static FloatProperty<Position> X = new FloatProperty<Position>(position => (float)position.x, (position, value) => position.x = value);
        public readonly static FloatProperty<Position> Y = new FloatProperty<Position>(position => (float)position.y, (position, value) => position.y = value);

        public Position(double x = 0, double y = 0)
        {
            this.x = x;
            this.y = y;
        }

        public Vector2 vector
        {
            set
            {
                x = value.X;
                y = value.Y;
            }

            // Vector2 is a struct, so a new copy is returned each time and changing it does not
            // move the position.
            get { return new Vector2((float) x, (float) y); }
        }

        public static double distanceSquared(Position p1, Position p2)
        {
            var dx = p2.x - p1.x;
            var dy = p2.y - p1.y;

            // Skips the square root, which suits distance comparisons; e.g. (0,0) to (3,4) gives
            // 25.
            return dx*dx + dy*dy;
        }
        
        public static double distanceSquared(Position p1, Vector2 p2)
        {
            var dx = p2.X - p1.x;
            var dy = p2.Y - p1.y;

            return dx*dx + dy*dy;
        }

        public static Position fromVector(Vector2 vector)
        {
            return new Position(vector.X, vector.Y);
        }

        public void add(Vector2 vector)
        {
            x += vector.X;
            y += vector.Y;
        }

        public double angleTo(Position target)
        {
            var delta = vectorTo(target);
            // Radians from the positive x axis via Atan2(dy, dx); e.g. from (0,0) to (0,1) gives
            // π/2.
            return Math.Atan2(delta.Y, delta.X);
        }

        public double distanceTo(Position target)
        {
            return MathUtil.distance(x, y, target.x, target.y);
        }

        public double distanceTo(Vector2 target)
        {
            return MathUtil.distance(x, y, target.X, target.Y);
        }

        public Vector2 vectorTo(Position target)
        {
            // Points from this position to the target: target minus this.
            return new Vector2((float)(target.x - x), (float)(target.y - y));
        }

        public Vector2 vectorTo(Vector2 target)
        {
            return new Vector2((float)(target.X - x), (float)(target.Y - y));
        }

        public void copyFrom(Position source)
        {
            x = source.x;
            y = source.y;
        }

        public void set(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public void set(Vector2 v)
        {
            x = v.X;
            y = v.Y;
        }
        
        public Vector2 toVector()
        {
            return new Vector2((float)x, (float)y);
        }

        /// <summary>
        /// Makes an independent copy; because Position is a class, plain assignment shares one
        /// object.
        /// </summary>
        public Position clone()
        {
            return new Position(x, y);
        }

        public override string ToString()
        {
            return string.Format("Position[{0}, {1}]", x, y);
        }

        public void reset()
        {
            // Returns to the origin, the same state the default constructor gives.
            x = 0;
            y = 0;
        }
    }
}
