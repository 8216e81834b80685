// Stand-in for Android.Animation and Android.Views.Animations of the Android platform (Mono.Android).
// Nothing is drawn frame by frame: an animation runs to its end state after its delay and duration on the UI thread
// and raises its start/update/end callbacks; an endlessly repeating one reaches its first cycle's end and keeps running.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Animation
{
    public interface ITimeInterpolator { float GetInterpolation(float input); }
    public interface ITypeEvaluator { Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue); }
    public enum ValueAnimatorRepeatMode { Restart = 1, Reverse = 2 }

    public abstract class Animator : Java.Lang.Object
    {
        public interface IAnimatorListener
        {
            void OnAnimationStart(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationCancel(Animator animation);
            void OnAnimationRepeat(Animator animation);
        }
        public interface IAnimatorPauseListener { void OnAnimationPause(Animator a); void OnAnimationResume(Animator a); }

        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public event EventHandler AnimationCancel;
        public event EventHandler AnimationRepeat;
        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();
        public IList<IAnimatorListener> Listeners { get { return listeners; } }
        public void AddListener(IAnimatorListener l) { listeners.Add(l); }
        public void RemoveListener(IAnimatorListener l) { listeners.Remove(l); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public virtual long StartDelay { get; set; }
        public abstract long Duration { get; }
        public abstract Animator SetDuration(long duration);
        public virtual void SetInterpolator(ITimeInterpolator value) { Interpolator = value; }
        public ITimeInterpolator Interpolator { get; set; }
        public virtual void SetTarget(Java.Lang.Object target) { }
        public bool IsRunning { get; protected set; }
        public bool IsStarted { get; protected set; }
        public bool IsPaused { get; private set; }
        protected int Generation;

        public virtual void Start()
        {
            int gen = ++Generation;
            IsStarted = true;
            UiRun.Post(() =>
            {
                if (gen != Generation) return;
                IsRunning = true;
                RaiseStart();
                OnBegin();
                UiRun.Post(() => { if (gen == Generation) Finish(gen); }, TotalTime());
            }, StartDelay);
        }
        internal virtual long TotalTime() { return Duration; }
        internal virtual void OnBegin() { }
        internal virtual void ApplyEnd() { }
        internal virtual bool Endless { get { return false; } }

        void Finish(int gen)
        {
            ApplyEnd();
            if (Endless) return;   // keeps running (e.g. a pulsing highlight) until cancelled
            IsRunning = IsStarted = false;
            RaiseEnd();
        }

        /// <summary>Jumps to the end state now.</summary>
        public virtual void End()
        {
            if (!IsStarted) return;
            Generation++;
            if (!IsRunning) RaiseStart();
            ApplyEnd();
            IsRunning = IsStarted = false;
            RaiseEnd();
        }
        public virtual void Cancel()
        {
            if (!IsStarted) return;
            Generation++;
            IsRunning = IsStarted = false;
            foreach (var l in listeners.ToArray()) l.OnAnimationCancel(this);
            AnimationCancel?.Invoke(this, EventArgs.Empty);
            RaiseEnd();
        }
        /// <summary>
        /// Only the flag changes: the scheduled end still fires and pause listeners are never
        /// called, unlike Android.
        /// </summary>
        public void Pause() { IsPaused = true; }
        public void Resume() { IsPaused = false; }

        internal void RaiseStart() { foreach (var l in listeners.ToArray()) l.OnAnimationStart(this); AnimationStart?.Invoke(this, EventArgs.Empty); }
        internal void RaiseEnd() { foreach (var l in listeners.ToArray()) l.OnAnimationEnd(this); AnimationEnd?.Invoke(this, EventArgs.Empty); }
        internal void RaiseRepeat() { foreach (var l in listeners.ToArray()) l.OnAnimationRepeat(this); AnimationRepeat?.Invoke(this, EventArgs.Empty); }
    }

    public class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationStart(Animator animation) { }
        public virtual void OnAnimationEnd(Animator animation) { }
        public virtual void OnAnimationCancel(Animator animation) { }
        public virtual void OnAnimationRepeat(Animator animation) { }
    }

    public class AnimatorEventArgs : EventArgs { public AnimatorEventArgs(Animator a) { Animation = a; } public Animator Animation { get; } }

    public class ValueAnimator : Animator
    {
        public const int Infinite = -1;
        public interface IAnimatorUpdateListener { void OnAnimationUpdate(ValueAnimator animation); }
        public class AnimatorUpdateEventArgs : EventArgs { public AnimatorUpdateEventArgs(ValueAnimator a) { Animation = a; } public ValueAnimator Animation { get; } }

        long duration = 300;
        internal float[] FloatValues;
        internal int[] IntValues;
        internal Java.Lang.Object[] ObjectValues;
        ITypeEvaluator evaluator;
        readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();
        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public ValueAnimator() { }
        public int RepeatCount { get; set; }
        public ValueAnimatorRepeatMode RepeatMode { get; set; } = ValueAnimatorRepeatMode.Restart;
        public override long Duration { get { return duration; } }
        public override Animator SetDuration(long d) { duration = d; return this; }
        public Java.Lang.Object AnimatedValue { get; private set; }
        public float AnimatedFraction { get; private set; }
        public long CurrentPlayTime { get; set; }
        public void SetEvaluator(ITypeEvaluator e) { evaluator = e; }
        public void SetFloatValues(params float[] values) { FloatValues = values; IntValues = null; ObjectValues = null; }
        public void SetIntValues(params int[] values) { IntValues = values; FloatValues = null; ObjectValues = null; }
        public void SetObjectValues(params Java.Lang.Object[] values) { ObjectValues = values; }
        public void AddUpdateListener(IAnimatorUpdateListener l) { updateListeners.Add(l); }
        public void RemoveUpdateListener(IAnimatorUpdateListener l) { updateListeners.Remove(l); }
        public void RemoveAllUpdateListeners() { updateListeners.Clear(); }

        public static ValueAnimator OfFloat(params float[] values) { var a = new ValueAnimator(); a.SetFloatValues(values); return a; }
        public static ValueAnimator OfInt(params int[] values) { var a = new ValueAnimator(); a.SetIntValues(values); return a; }
        public static ValueAnimator OfObject(ITypeEvaluator evaluator, params Java.Lang.Object[] values) { var a = new ValueAnimator(); a.evaluator = evaluator; a.SetObjectValues(values); return a; }

        internal override bool Endless { get { return RepeatCount == Infinite; } }
        internal override long TotalTime() { return RepeatCount > 0 ? Duration * (RepeatCount + 1) : Duration; }

        /// <summary>The value at the end of the run (reversing odd repeat counts end at the start value).</summary>
        internal Java.Lang.Object EndValue()
        {
            bool atStart = RepeatMode == ValueAnimatorRepeatMode.Reverse && RepeatCount > 0 && RepeatCount % 2 == 1;
            if (FloatValues != null && FloatValues.Length > 0) return atStart ? FloatValues[0] : FloatValues[FloatValues.Length - 1];
            if (IntValues != null && IntValues.Length > 0) return atStart ? IntValues[0] : IntValues[IntValues.Length - 1];
            if (ObjectValues != null && ObjectValues.Length > 0)
            {
                var v = atStart ? ObjectValues[0] : ObjectValues[ObjectValues.Length - 1];
                return evaluator != null && ObjectValues.Length > 1 ? evaluator.Evaluate(atStart ? 0f : 1f, ObjectValues[0], ObjectValues[ObjectValues.Length - 1]) : v;
            }
            return null;
        }
        internal Java.Lang.Object StartValue()
        {
            if (FloatValues != null && FloatValues.Length > 0) return FloatValues[0];
            if (IntValues != null && IntValues.Length > 0) return IntValues[0];
            return ObjectValues != null && ObjectValues.Length > 0 ? ObjectValues[0] : null;
        }

        internal override void OnBegin() { AnimatedValue = StartValue(); AnimatedFraction = 0; }
        internal override void ApplyEnd()
        {
            AnimatedValue = EndValue();
            AnimatedFraction = 1f;
            CurrentPlayTime = Duration;
            ApplyValue(AnimatedValue);
            foreach (var l in updateListeners.ToArray()) l.OnAnimationUpdate(this);
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }
        internal virtual void ApplyValue(Java.Lang.Object value) { }
        /// <summary>
        /// Reverses the value arrays in place, so later starts also run backwards; Android plays
        /// back from the current point and leaves the values as set.
        /// </summary>
        public void Reverse()
        {
            if (FloatValues != null) Array.Reverse(FloatValues);
            if (IntValues != null) Array.Reverse(IntValues);
            if (ObjectValues != null) Array.Reverse(ObjectValues);
            Start();
        }
    }

    public sealed class ObjectAnimator : ValueAnimator
    {
        public new const int Infinite = -1;
        Java.Lang.Object target;
        public string PropertyName { get; set; }
        public Java.Lang.Object Target { get { return target; } }
        public override void SetTarget(Java.Lang.Object t) { target = t; }
        public new ObjectAnimator SetDuration(long d) { base.SetDuration(d); return this; }

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        { var a = new ObjectAnimator { target = target, PropertyName = propertyName }; a.SetFloatValues(values); return a; }
        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        { var a = new ObjectAnimator { target = target, PropertyName = propertyName }; a.SetIntValues(values); return a; }
        public static ObjectAnimator OfObject(Java.Lang.Object target, string propertyName, ITypeEvaluator evaluator, params Java.Lang.Object[] values)
        { var a = new ObjectAnimator { target = target, PropertyName = propertyName }; a.SetEvaluator(evaluator); a.SetObjectValues(values); return a; }
        public static ObjectAnimator OfArgb(Java.Lang.Object target, string propertyName, params int[] values)
        { var a = new ObjectAnimator { target = target, PropertyName = propertyName }; a.SetIntValues(values); return a; }

        internal override void ApplyValue(Java.Lang.Object value)
        {
            if (target == null || PropertyName == null || value == null) return;
            PropertySetter.Set(target, PropertyName, value);
        }
    }

    /// <summary>Sets an animated property by its Java name ("alpha", "translationX", "backgroundColor" ...).</summary>
    internal static class PropertySetter
    {
        public static void Set(object target, string property, Java.Lang.Object value)
        {
            if (value is Java.Lang.Float f) { Set(target, property, f.FloatValue()); return; }
            if (value is Java.Lang.Integer i)
            {
                if (target is View v && property == "backgroundColor") { v.SetBackgroundColor(new Android.Graphics.Color(i.IntValue())); return; }
                if (target is Android.Widget.TextView tv && property == "textColor") { tv.SetTextColor(new Android.Graphics.Color(i.IntValue())); return; }
                Set(target, property, (float)i.IntValue());
                return;
            }
            SetByReflection(target, property, value);
        }

        public static void Set(object target, string property, float value)
        {
            if (target is View v)
            {
                switch (property)
                {
                    case "alpha": v.Alpha = value; return;
                    case "translationX": v.TranslationX = value; return;
                    case "translationY": v.TranslationY = value; return;
                    case "translationZ": v.TranslationZ = value; return;
                    case "x": v.X = value; return;
                    case "y": v.Y = value; return;
                    case "scaleX": v.ScaleX = value; return;
                    case "scaleY": v.ScaleY = value; return;
                    case "rotation": v.Rotation = value; return;
                    case "rotationX": v.RotationX = value; return;
                    case "rotationY": v.RotationY = value; return;
                    case "scrollX": v.ScrollTo((int)value, v.ScrollY); return;
                    case "scrollY": v.ScrollTo(v.ScrollX, (int)value); return;
                }
            }
            SetByReflection(target, property, value);
        }

        static void SetByReflection(object target, string property, object value)
        {
            if (target == null || string.IsNullOrEmpty(property)) return;
            string name = char.ToUpperInvariant(property[0]) + property.Substring(1);
            var t = target.GetType();
            var m = t.GetMethod("Set" + name, BindingFlags.Public | BindingFlags.Instance, null, new[] { value.GetType() }, null);
            if (m != null) { m.Invoke(target, new[] { value }); return; }
            var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (p != null && p.CanWrite)
            {
                object v = value;
                try { v = Convert.ChangeType(value is Java.Lang.Object jo ? (object)jo.ToString() : value, p.PropertyType, System.Globalization.CultureInfo.InvariantCulture); } catch (Exception) { }
                p.SetValue(target, v);
            }
        }
    }

    public sealed class AnimatorSet : Animator
    {
        readonly List<Animator> together = new List<Animator>();
        readonly List<Animator> sequence = new List<Animator>();
        long duration = -1;
        public IList<Animator> ChildAnimations { get { return together.Concat(sequence).ToList(); } }
        public override long Duration { get { return duration < 0 ? (together.Count > 0 ? together.Max(a => a.StartDelay + a.Duration) : 0) + sequence.Sum(a => a.StartDelay + a.Duration) : duration; } }
        public override Animator SetDuration(long d) { duration = d; foreach (var a in ChildAnimations) a.SetDuration(d); return this; }
        public void PlayTogether(params Animator[] items) { together.AddRange(items); }
        public void PlayTogether(ICollection<Animator> items) { together.AddRange(items); }
        public void PlaySequentially(params Animator[] items) { sequence.AddRange(items); }
        public Builder Play(Animator anim) { together.Add(anim); return new Builder(this); }
        public sealed class Builder : Java.Lang.Object
        {
            readonly AnimatorSet set;
            internal Builder(AnimatorSet s) { set = s; }
            public Builder With(Animator a) { set.together.Add(a); return this; }
            public Builder Before(Animator a) { set.sequence.Add(a); return this; }
            public Builder After(Animator a) { set.together.Insert(0, a); return this; }
            /// <summary>
            /// The delay is ignored, unlike Android, which plays the animation that many
            /// milliseconds later.
            /// </summary>
            public Builder After(long delay) { return this; }
        }
        internal override void OnBegin() { foreach (var a in ChildAnimations) { a.RaiseStart(); a.OnBegin(); } }
        internal override void ApplyEnd() { foreach (var a in ChildAnimations) { a.ApplyEnd(); a.RaiseEnd(); } }
    }

    public class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator
    {
        /// <summary>
        /// Jumps from the start colour to the end colour only at fraction 1, unlike Android's
        /// ArgbEvaluator, which blends each ARGB channel along the way.
        /// </summary>
        public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue) { return fraction >= 1f ? endValue : startValue; }
    }
    public class IntEvaluator : Java.Lang.Object, ITypeEvaluator
    {
        public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object s, Java.Lang.Object e) { int a = (int)s, b = (int)e; return (int)(a + (b - a) * fraction); }
    }
    public class FloatEvaluator : Java.Lang.Object, ITypeEvaluator
    {
        public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object s, Java.Lang.Object e) { float a = (float)s, b = (float)e; return a + (b - a) * fraction; }
    }

    public class LayoutTransition : Java.Lang.Object
    {
        public const int Appearing = 2, ChangeAppearing = 0, ChangeDisappearing = 1, Changing = 4, Disappearing = 3;
        /// <summary>
        /// These do nothing, unlike Android's, which enable, disable or time the transition types.
        /// </summary>
        public void EnableTransitionType(int t) { }
        public void DisableTransitionType(int t) { }
        public void SetDuration(long d) { }
    }

    /// <summary>Posts to the UI thread (the main looper).</summary>
    internal static class UiRun
    {
        static Android.OS.Handler handler;
        public static void Post(Action a, long delayMs)
        {
            var h = handler ?? (handler = new Android.OS.Handler(Android.OS.Looper.MainLooper));
            if (delayMs <= 0) h.Post(a); else h.PostDelayed(a, delayMs);
        }
    }
}

namespace Android.Views.Animations
{
    using Android.Animation;

    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }
    public enum RepeatMode { Restart = 1, Reverse = 2 }
    public enum ZAdjustment { Normal = 0, Top = 1, Bottom = -1 }

    public interface IInterpolator : ITimeInterpolator { }
    public abstract class BaseInterpolator : Java.Lang.Object, IInterpolator { public virtual float GetInterpolation(float input) { return input; } }
    public class LinearInterpolator : BaseInterpolator { public LinearInterpolator() { } public LinearInterpolator(Context c, IAttributeSet a) { } }
    /// <summary>
    /// The factor is ignored, so the curve is always x squared; Android raises x to twice the
    /// factor.
    /// </summary>
    public class AccelerateInterpolator : BaseInterpolator { public AccelerateInterpolator() { } public AccelerateInterpolator(float f) { } public override float GetInterpolation(float x) { return x * x; } }
    public class DecelerateInterpolator : BaseInterpolator { public DecelerateInterpolator() { } public DecelerateInterpolator(float f) { } public override float GetInterpolation(float x) { return 1 - (1 - x) * (1 - x); } }
    /// <summary>
    /// This and the interpolators below return the input unchanged, unlike Android, where each
    /// follows its own curve.
    /// </summary>
    public class AccelerateDecelerateInterpolator : BaseInterpolator { }
    public class BounceInterpolator : BaseInterpolator { }
    public class OvershootInterpolator : BaseInterpolator { public OvershootInterpolator() { } public OvershootInterpolator(float t) { } }
    public class AnticipateInterpolator : BaseInterpolator { }
    public class CycleInterpolator : BaseInterpolator { public CycleInterpolator(float cycles) { } }

    public class Transformation : Java.Lang.Object
    {
        public float Alpha { get; private set; } = 1f;
        public void SetAlpha(float a) { Alpha = a; }
        public Android.Graphics.Matrix Matrix { get; } = new Android.Graphics.Matrix();
        public void Clear() { Alpha = 1f; Matrix.Reset(); }
    }

    public abstract partial class Animation : Java.Lang.Object
    {
        public const int Infinite = -1;
        public const int Restart = 1, Reverse = 2, Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2;

        public interface IAnimationListener
        {
            void OnAnimationStart(Animation animation);
            void OnAnimationEnd(Animation animation);
            void OnAnimationRepeat(Animation animation);
        }
        public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
        public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
        public class AnimationRepeatEventArgs : EventArgs { public AnimationRepeatEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;
        IAnimationListener listener;
        public void SetAnimationListener(IAnimationListener l) { listener = l; }

        protected Animation() { }
        protected Animation(Context context, IAttributeSet attrs) { }

        public virtual long Duration { get; set; }
        public virtual long StartOffset { get; set; }
        public virtual long StartTime { get; set; } = -1;
        public virtual int RepeatCount { get; set; }
        public virtual RepeatMode RepeatMode { get; set; } = RepeatMode.Restart;
        public virtual bool FillAfter { get; set; }
        public virtual bool FillBefore { get; set; } = true;
        public virtual bool FillEnabled { get; set; }
        public virtual IInterpolator Interpolator { get; set; }
        public ZAdjustment ZAdjustment { get; set; }
        public void SetInterpolator(Context context, int resId) { }
        public bool HasStarted { get; private set; }
        public bool HasEnded { get; private set; }
        public virtual bool WillChangeBounds() { return true; }
        public virtual bool WillChangeTransformationMatrix() { return true; }
        public virtual void Initialize(int width, int height, int parentWidth, int parentHeight) { IsInitialized = true; }
        public bool IsInitialized { get; private set; }
        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
        protected float ResolveSize(Dimension type, float value, int size, int parentSize)
        {
            switch (type) { case Dimension.RelativeToSelf: return size * value; case Dimension.RelativeToParent: return parentSize * value; default: return value; }
        }
        public virtual void Reset() { HasStarted = HasEnded = false; generation++; }
        public virtual void Cancel()
        {
            if (!HasStarted || HasEnded) { generation++; return; }
            generation++;
            End();
        }
        public void Start() { StartTime = 0; }
        public void StartNow() { StartTime = 0; }

        int generation;
        View target;

        /// <summary>View.StartAnimation: after the offset raise start, after the duration apply the end and raise end.</summary>
        internal void StartOn(View v)
        {
            int gen = ++generation;
            target = v;
            HasStarted = HasEnded = false;
            var p = v.Parent as View;
            Initialize(v.Width, v.Height, p?.Width ?? v.Width, p?.Height ?? v.Height);
            UiRun.Post(() =>
            {
                if (gen != generation) return;
                HasStarted = true;
                listener?.OnAnimationStart(this);
                AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
                if (RepeatCount == Infinite) return;   // runs until cleared
                long total = ComputeDurationHint();
                UiRun.Post(() => { if (gen == generation) End(); }, total - StartOffset);
            }, StartOffset);
        }

        internal void CancelOn(View v) { if (target == v) Cancel(); }

        void End()
        {
            HasEnded = true;
            var t = new Transformation();
            ApplyTransformation(Interpolator != null ? Interpolator.GetInterpolation(1f) : 1f, t);
            // All repeat callbacks fire together at the end, at most 100; Android raises each as a
            // cycle ends.
            for (int i = 0; i < System.Math.Min(RepeatCount, 100); i++) { listener?.OnAnimationRepeat(this); AnimationRepeat?.Invoke(this, new AnimationRepeatEventArgs(this)); }
            if (target != null && target.Animation == this) target.SetAnimationInternal(null);
            listener?.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public virtual long ComputeDurationHint() { return StartOffset + Duration * (RepeatCount > 0 ? (long)RepeatCount + 1 : 1); }
    }

    public class AlphaAnimation : Animation
    {
        public float FromAlpha { get; }
        public float ToAlpha { get; }
        public AlphaAnimation(float fromAlpha, float toAlpha) { FromAlpha = fromAlpha; ToAlpha = toAlpha; }
        public AlphaAnimation(Context c, IAttributeSet a) : base(c, a) { ToAlpha = 1f; }
        public override bool WillChangeBounds() { return false; }
        protected override void ApplyTransformation(float t, Transformation tr) { tr.SetAlpha(FromAlpha + (ToAlpha - FromAlpha) * t); }
    }

    public class TranslateAnimation : Animation
    {
        public float FromX { get; } public float ToX { get; } public float FromY { get; } public float ToY { get; }
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { FromX = fromXDelta; ToX = toXDelta; FromY = fromYDelta; ToY = toYDelta; }
        /// <summary>
        /// The Dimension types are ignored; Android resolves relative values against the view or
        /// parent size.
        /// </summary>
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue)
        { FromX = fromXValue; ToX = toXValue; FromY = fromYValue; ToY = toYValue; }
        public TranslateAnimation(Context c, IAttributeSet a) : base(c, a) { }
    }

    public class ScaleAnimation : Animation
    {
        /// <summary>
        /// The arguments are dropped, so these animations change nothing, unlike Android's, which
        /// scale or rotate the view.
        /// </summary>
        public ScaleAnimation(float fromX, float toX, float fromY, float toY) { }
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, float pivotX, float pivotY) { }
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
        public ScaleAnimation(Context c, IAttributeSet a) : base(c, a) { }
    }

    public class RotateAnimation : Animation
    {
        public RotateAnimation(float fromDegrees, float toDegrees) { }
        public RotateAnimation(float fromDegrees, float toDegrees, float pivotX, float pivotY) { }
        public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
        public RotateAnimation(Context c, IAttributeSet a) : base(c, a) { }
    }

    public class AnimationSet : Animation
    {
        readonly List<Animation> animations = new List<Animation>();
        public AnimationSet(bool shareInterpolator) { }
        public AnimationSet(Context c, IAttributeSet a) : base(c, a) { }
        public void AddAnimation(Animation a) { animations.Add(a); }
        public IList<Animation> Animations { get { return animations; } }
        public override long Duration
        {
            get { return base.Duration > 0 ? base.Duration : animations.Count == 0 ? 0 : animations.Max(a => a.StartOffset + a.Duration * (a.RepeatCount > 0 ? a.RepeatCount + 1 : 1)); }
            set { base.Duration = value; }
        }
        public override long ComputeDurationHint() { return StartOffset + Duration; }
        public override void Initialize(int w, int h, int pw, int ph) { base.Initialize(w, h, pw, ph); foreach (var a in animations) a.Initialize(w, h, pw, ph); }
        protected override void ApplyTransformation(float t, Transformation tr) { foreach (var a in animations) a.ApplyEndTransformation(tr); }
    }

    public partial class Animation
    {
        internal void ApplyEndTransformation(Transformation t) { ApplyTransformation(1f, t); }
    }

    /// <summary>Loads res/anim XML (set, alpha, translate, scale, rotate) into animations.</summary>
    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            var res = Android.Content.Res.Resources.Current;
            string kind, name;
            if (!res.TryName(id, out kind, out name)) throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            var doc = res.OpenXml(kind, name);
            if (doc == null) throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " (" + kind + "/" + name + ")");
            return Build(doc.Root);
        }

        static string A(System.Xml.Linq.XElement e, string n) { return e.Attributes().FirstOrDefault(a => a.Name.LocalName == n)?.Value; }
        static float F(System.Xml.Linq.XElement e, string n, float d)
        {
            var v = A(e, n);
            if (v == null) return d;
            // A trailing "%" or "%p" is dropped and the number used as pixels, unlike Android,
            // which scales it by the view's or parent's size.
            v = v.TrimEnd('%', 'p');
            float f;
            return float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : d;
        }

        static Animation Build(System.Xml.Linq.XElement e)
        {
            Animation a;
            switch (e.Name.LocalName)
            {
                case "set":
                    var s = new AnimationSet(true);
                    foreach (var c in e.Elements()) s.AddAnimation(Build(c));
                    a = s; break;
                case "alpha": a = new AlphaAnimation(F(e, "fromAlpha", 1f), F(e, "toAlpha", 1f)); break;
                case "translate": a = new TranslateAnimation(F(e, "fromXDelta", 0), F(e, "toXDelta", 0), F(e, "fromYDelta", 0), F(e, "toYDelta", 0)); break;
                case "scale": a = new ScaleAnimation(F(e, "fromXScale", 1), F(e, "toXScale", 1), F(e, "fromYScale", 1), F(e, "toYScale", 1)); break;
                case "rotate": a = new RotateAnimation(F(e, "fromDegrees", 0), F(e, "toDegrees", 0)); break;
                default: throw new Java.Lang.RuntimeException("Unknown animation name: " + e.Name.LocalName);
            }
            a.Duration = (long)F(e, "duration", a.Duration);
            a.StartOffset = (long)F(e, "startOffset", 0);
            a.RepeatCount = (int)F(e, "repeatCount", 0);
            if (A(e, "repeatMode") == "reverse") a.RepeatMode = RepeatMode.Reverse;
            a.FillAfter = A(e, "fillAfter") == "true";
            return a;
        }
        /// <summary>
        /// Always linear whatever the resource, unlike Android, which loads the named interpolator.
        /// </summary>
        public static IInterpolator LoadInterpolator(Context context, int id) { return new LinearInterpolator(); }
        public static long CurrentAnimationTimeMillis() { return Android.OS.SystemClock.UptimeMillis(); }
    }
}

namespace Android.Views
{
    public partial class View
    {
        internal void SetAnimationInternal(Android.Views.Animations.Animation a) { SetAnimation(a); }
    }
}
