// Stand-in for Com.Tomergoldst.Tooltips (the Xamarin binding of the android-tooltips library):
// ToolTip with its Builder, ToolTipsManager and its ITipListener. A shown tip is a real TextView
// added to the given root ViewGroup next to the anchor view; tapping it dismisses it (byUser), and
// FindAndDismiss removes it; both tell the listener.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace Com.Tomergoldst.Tooltips
{
    /// <summary>One tooltip's settings, made by ToolTip.Builder.</summary>
    public class ToolTip : Java.Lang.Object
    {
        public const int PositionAbove = 0;
        public const int PositionBelow = 1;
        public const int PositionLeftTo = 3;
        public const int PositionRightTo = 4;

        public const int AlignCenter = 0;
        public const int AlignLeft = 1;
        public const int AlignRight = 2;

        public const int GravityCenter = 0;
        public const int GravityLeft = 1;
        public const int GravityRight = 2;

        ToolTip(Builder b)
        {
            Context = b.context;
            AnchorView = b.anchorView;
            RootView = b.rootView;
            Message = b.message;
            Position = b.position;
            Align = b.align;
            TextGravity = b.gravity;
            BackgroundColor = b.backgroundColor;
            TextColor = b.textColor;
            TextSize = b.textSize;
        }

        public Context Context { get; }
        public View AnchorView { get; }
        public ViewGroup RootView { get; }
        public Java.Lang.ICharSequence Message { get; }
        public int Position { get; }
        public int Align { get; }
        public int TextGravity { get; }
        public int BackgroundColor { get; }
        public int TextColor { get; }
        public int TextSize { get; }

        public bool PositionedAbove => Position == PositionAbove;
        public bool PositionedBelow => Position == PositionBelow;
        public bool PositionedLeftTo => Position == PositionLeftTo;
        public bool PositionedRightTo => Position == PositionRightTo;

        /// <summary>ToolTip.Builder.</summary>
        public class Builder : Java.Lang.Object
        {
            internal readonly Context context;
            internal readonly View anchorView;
            internal readonly ViewGroup rootView;
            internal readonly Java.Lang.ICharSequence message;
            internal readonly int position;
            internal int align = AlignCenter;
            internal int gravity = GravityCenter;
            internal int backgroundColor = unchecked((int)0xFF666666);
            internal int textColor = unchecked((int)0xFFFFFFFF);
            internal int textSize = 14;

            public Builder(Context context, View anchorView, ViewGroup root, string message, int position)
                : this(context, anchorView, root, new Java.Lang.String(message ?? ""), position) { }

            public Builder(Context context, View anchorView, ViewGroup root, ISpannable message, int position)
                : this(context, anchorView, root, (Java.Lang.ICharSequence)message, position) { }

            public Builder(Context context, View anchorView, ViewGroup root, Java.Lang.ICharSequence message, int position)
            {
                this.context = context;
                this.anchorView = anchorView;
                rootView = root;
                this.message = message;
                this.position = position;
            }

            public virtual Builder SetAlign(int align) { this.align = align; return this; }
            public virtual Builder SetGravity(int gravity) { this.gravity = gravity; return this; }
            public virtual Builder SetBackgroundColor(int color) { backgroundColor = color; return this; }
            public virtual Builder SetTextColor(int color) { textColor = color; return this; }
            public virtual Builder SetTextSize(int sizeSp) { textSize = sizeSp; return this; }

            public virtual ToolTip Build() => new ToolTip(this);
        }
    }

    /// <summary>Shows and dismisses tooltips; one tip per anchor view.</summary>
    public class ToolTipsManager : Java.Lang.Object
    {
        /// <summary>ToolTipsManager.TipListener.</summary>
        public interface ITipListener : IJavaObject, IDisposable
        {
            void OnTipDismissed(View view, int anchorViewId, bool byUser);
        }

        readonly ITipListener listener;
        readonly Dictionary<int, View> tips = new Dictionary<int, View>();

        public ToolTipsManager() { }

        public ToolTipsManager(ITipListener listener) { this.listener = listener; }

        /// <summary>Shows the tip in its root view; null when the anchor already has one shown.</summary>
        public virtual View Show(ToolTip toolTip)
        {
            if (toolTip?.RootView == null || toolTip.AnchorView == null) return null;
            int anchorId = toolTip.AnchorView.Id;
            if (tips.ContainsKey(anchorId)) return null;

            var tip = new TextView(toolTip.Context);
            tip.TextFormatted = toolTip.Message;
            tip.SetTextColor(new Color(toolTip.TextColor));
            tip.SetBackgroundColor(new Color(toolTip.BackgroundColor));
            tip.SetTextSize(Android.Util.ComplexUnitType.Sp, toolTip.TextSize);
            tip.Gravity = toolTip.TextGravity == ToolTip.GravityLeft ? GravityFlags.Left | GravityFlags.CenterVertical
                : toolTip.TextGravity == ToolTip.GravityRight ? GravityFlags.Right | GravityFlags.CenterVertical
                : GravityFlags.Center;
            Place(tip, toolTip);
            tip.Click += (s, e) => Dismiss(anchorId, true);

            toolTip.RootView.AddView(tip, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            tips[anchorId] = tip;
            return tip;
        }

        /// <summary>Puts the tip next to the anchor, inside the root (both in window coordinates).</summary>
        static void Place(View tip, ToolTip t)
        {
            int[] anchor = new int[2], root = new int[2];
            t.AnchorView.GetLocationInWindow(anchor);
            t.RootView.GetLocationInWindow(root);
            float x = anchor[0] - root[0], y = anchor[1] - root[1];
            int aw = t.AnchorView.Width, ah = t.AnchorView.Height;
            // Only the tip's top-left corner is moved to an anchor edge here. Above and left-to
            // leave it on the anchor's own top-left, and centring adds half the anchor width
            // without taking off half the tip's. The library instead offsets by the tip's measured
            // size so the tip sits beside the anchor.
            switch (t.Position)
            {
                case ToolTip.PositionBelow: y += ah; break;
                case ToolTip.PositionRightTo: x += aw; break;
                case ToolTip.PositionLeftTo: break;
                default: break;
            }
            if (t.Position == ToolTip.PositionAbove || t.Position == ToolTip.PositionBelow)
            {
                if (t.Align == ToolTip.AlignCenter) x += aw / 2f;
                else if (t.Align == ToolTip.AlignRight) x += aw;
            }
            tip.SetX(x);
            tip.SetY(y);
        }

        public virtual bool IsVisible(View anchorView) => anchorView != null && tips.ContainsKey(anchorView.Id);

        /// <summary>Removes the tip of this anchor, if any; true when one was shown.</summary>
        public virtual bool FindAndDismiss(View anchorView) => anchorView != null && Dismiss(anchorView.Id, false);

        public virtual bool Dismiss(View tipView, bool byUser)
        {
            foreach (var kv in tips)
                if (kv.Value == tipView) return Dismiss(kv.Key, byUser);
            return false;
        }

        public virtual void DismissAll()
        {
            foreach (var id in new List<int>(tips.Keys)) Dismiss(id, false);
        }

        bool Dismiss(int anchorId, bool byUser)
        {
            if (!tips.TryGetValue(anchorId, out var tip)) return false;
            tips.Remove(anchorId);
            (tip.Parent as ViewGroup)?.RemoveView(tip);
            listener?.OnTipDismissed(tip, anchorId, byUser);
            return true;
        }
    }
}
