/*
 * Holds the JSON shapes used by the trophy screen and a small 2D vector type. MyTrophyModel wraps
 * a RespData whose trophyList holds MyTrophyItem entries, mapped by Newtonsoft JsonProperty names,
 * and KnowMoreData carries plain text lines. Vector2D keeps x and y private behind getters. It
 * changes itself in set and add and returns new vectors from its static helpers.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MTTrophy
{
    public class MyTrophyModel
    {
        [JsonProperty("respData")]
        public RespData RespData { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("respCode")]
        public long RespCode { get; set; }
    }

    public class RespData
    {
        [JsonProperty("trophyList")]
        public List<MyTrophyItem> TrophyList { get; set; }
    }
    public class MyTrophyItem
    {
        [JsonProperty("tourneyName")]
        public string TourneyName { get; set; }

        /// <summary>
        /// Json.NET reads this as a date with an offset. A value that is not a date makes
        /// deserialization throw.
        /// </summary>
        [JsonProperty("tourneyDate")]
        public DateTimeOffset TourneyDate { get; set; }
    }

    public class KnowMoreData
    {
        /// <summary>
        /// This property has no JsonProperty attribute, so it binds by its own name.
        /// </summary>
        public List<string> VirutalTrophyKnowMoreData { get; set; }
    }
    public class Vector2D
    {
        private float x;
        private float y;

        /// <summary>
        /// Upper bounds used only by add. They start at 0, and the copy constructor does not copy
        /// them.
        /// </summary>
        internal float xlimit { get; set; }
        internal float ylimit { get; set; }

        public Vector2D()
        {
        }

        public Vector2D(Vector2D v)
        {
            this.x = v.x;
            this.y = v.y;
        }

        public Vector2D(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float getX()
        {
            return this.x;
        }

        public float getY()
        {
            return this.y;
        }

        public float getLength()
        {
            return (float)Math.Sqrt((x * x) + (y * y));
        }

        public Vector2D set(Vector2D other)
        {
            this.x = other.getX();
            this.y = other.getY();

            return this;
        }

        public Vector2D set(float x, float y)
        {
            this.x = x;
            this.y = y;

            return this;
        }

        /// <summary>
        /// Adds in place, then clamps each coordinate to the range 0 to its limit, checking the
        /// upper bound first. For example, with limits (100, 50), adding (20, -15) to (90, 10)
        /// gives (110, -5), which is clamped to (100, 0). With both limits left at 0, every result
        /// is (0, 0).
        /// </summary>
        public Vector2D add(Vector2D value)
        {
            this.x = (this.x + value.getX());
            this.y = (this.y + value.getY());
            if (this.x > (this.xlimit))
                this.x = this.xlimit;
            if (this.y > (this.ylimit))
                this.y = this.ylimit;
            if (this.x <= 0)
                this.x = 0;
            if (this.y <= 0)
                this.y = 0;
            return this;
        }

        public static Vector2D subtract(Vector2D lhs, Vector2D rhs)
        {
            return new Vector2D(lhs.x - rhs.x, lhs.y - rhs.y);
        }

        public static float getDistance(Vector2D lhs, Vector2D rhs)
        {
            return Vector2D.subtract(lhs, rhs).getLength();
        }

        /// <summary>
        /// Returns the difference of the two polar angles without wrapping, so the result lies
        /// between -2π and 2π. For example, a = (1, 0) and b = (0, 1) give π/2 ≈ 1.5708. A zero
        /// vector counts as angle 0.
        /// </summary>
        public static float getSignedAngleBetween(Vector2D a, Vector2D b)
        {
            Vector2D aNorm = Vector2D.getNormalized(a);
            Vector2D bNorm = Vector2D.getNormalized(b);
            return (float)(Math.Atan2(bNorm.y, bNorm.x) - Math.Atan2(aNorm.y, aNorm.x));
        }

        public static Vector2D getNormalized(Vector2D v)
        {
            float mag = v.getLength();
            // A zero vector has no direction, so (0, 0) is returned rather than dividing by zero.
            if (mag == 0) return new Vector2D();

            return new Vector2D(v.x / mag, v.y / mag);
        }

        public override string ToString()
        {
            return $"({x:F4}, {y:F4})";
        }

    }
}
