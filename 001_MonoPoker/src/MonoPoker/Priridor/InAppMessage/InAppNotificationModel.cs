/*
 * Plain data shapes for an in-app notification: InAppNotificationModel is the root and nests a
 * LayoutAttributes, a Config and a list of Action records. None of them has behaviour, and each
 * member keeps its language default (false, 0 or null) until something assigns it. Consumers
 * therefore check the nested objects and the actions list for null before reading them.
 */
using System;
using System.Collections.Generic;

namespace MonoPoker.Priridor.InAppMessage
{
    /// <summary>
    /// Inside this namespace the name Action refers to this class, not to System.Action from the
    /// using directive, because types in the current namespace win over imported ones; write
    /// System.Action in full to reach the delegate here.
    /// </summary>
    public class Action
    {
        public string actionText { get; set; }
        public string actionEId { get; set; }
        public string actionTarget { get; set; }
        public string type { get; set; }
        public string actionLink { get; set; }
        public bool isPrime { get; set; }
        public string actionCategory { get; set; }
    }

    public class Config
    {
        public string titleColor { get; set; }
        public string c2aBackgroundColor { get; set; }
        public string c2aTextFont { get; set; }
        public string titleFont { get; set; }
        public string c2aTextColor { get; set; }
        public bool hideLogo { get; set; }
    }

    public class InAppNotificationModel
    {
        public bool canClose { get; set; }
        public LayoutAttributes layoutAttributes { get; set; }
        public bool showTitle { get; set; }
        public string notificationEncId { get; set; }
        /// <summary>
        /// Typed as object rather than string, so it holds whatever value populated it; test its
        /// runtime type before casting or displaying it.
        /// </summary>
        public object description { get; set; }
        public bool canMinimize { get; set; }
        public string id { get; set; }
        public bool isActive { get; set; }
        public string title { get; set; }
        public List<Action> actions { get; set; }
        public Config config { get; set; }
        public string direction { get; set; }
    }

    public class LayoutAttributes
    {
        public int posX { get; set; }
        public int posY { get; set; }
        public string TITLE_ALIGN { get; set; }
        public string image_url { get; set; }
        public bool TITLE_WRAP { get; set; }
        public int wvWidth { get; set; }
        public string type { get; set; }
        public int wvHeight { get; set; }
        public bool fullScreen { get; set; }
        public int animDuration { get; set; }
    }
}
