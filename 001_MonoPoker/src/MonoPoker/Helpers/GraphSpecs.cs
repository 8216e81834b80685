/*
 * Settings holder with no behavior. Segments are keyed by color, so two segments cannot share a
 * color.
 */
using Android.Graphics;
using System.Collections.Generic;

namespace MonoPoker.Helpers
{
    public class GraphSpecs
    {
        public Dictionary<Color, float> percentageValuesWithColor = new Dictionary<Color, float>();
        public int strokeWidth { set; get; }
        public float startAngle { set; get; }
        public float space { set; get; }
        public int animSteps { set; get; }
    }
}
