/*
 * A pager adapter that holds one GameFragment per open room, keyed by room name. AddFragment
 * creates a fragment, appends it, refreshes the pager and moves to a page. RemoveFragment drops a
 * room and moves to a neighbouring page. The lookup methods find a room's fragment by name, by a
 * numeric id inside the name, or by index. GetItemPosition always answers PositionNone, so every
 * NotifyDataSetChanged makes the pager rebuild its pages from the list, and SaveState returns null
 * so no page state is saved through the adapter.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Utilities;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MonoPoker.Adapters
{
    public class ViewPagerAdapter : FragmentStatePagerAdapter
    {
        private readonly Context _context;
        private readonly ViewPager _viewPager;
        /// <summary>
        /// The ordered pages: an entry's index in this list is its pager position.
        /// </summary>
        private readonly List<ViewPagerItem> _fragments = new List<ViewPagerItem>();

        /// <summary>
        /// Constructor used by the Xamarin runtime to wrap an existing Java object. _fragments is
        /// still created by its initialiser, but _context and _viewPager stay null, so AddFragment
        /// does nothing on such an instance.
        /// </summary>
        public ViewPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ViewPagerAdapter(Context context, ViewPager pager, FragmentManager fm) : base(fm)
        {
            _context = context;
            _viewPager = pager;
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            // The cached fragment is returned rather than a new one, so a room keeps the same
            // GameFragment instance for as long as it stays in the list.
            if (_fragments != null)
                return _fragments[position].CachedFragment;
            else
                return null;
        }

        public override int Count
        {
            get
            {
                if (_fragments != null)
                    return _fragments.Count;
                else
                    return 0;
            }
        }

        public object Loggin
        {
            get;
            private set;
        }

        public void AddFragment(Type fragType, string roomName, int currentIndex, int position = -1, bool isWaiting = false, bool isAntiBumHunting = false)
        {
            if (_viewPager != null)
            {
                try
                {
                    // A negative position means the end of the list: 0 when it is empty, otherwise
                    // the current count. Example: with 3 pages, -1 becomes 3, the index the new
                    // page receives.
                    if (position < 0 && _fragments.Count == 0)
                    {
                        position = 0;
                    }
                    else if (position < 0 && _fragments.Count > 0)
                    {
                        position = _fragments.Count;
                    }
                        // ViewPagerItem does not override Equals, so Contains compares references
                        // and the fresh item is always appended. position does not choose where
                        // the item goes; it only chooses which entry is retained and shown.
                        var fragment = new ViewPagerItem { Type = fragType, CachedFragment = new GameFragment(roomName), RoomName = roomName };
                        if (!_fragments.Contains(fragment))
                        {
                            _fragments.Add(fragment);
                        }
                        // RetainInstance keeps that fragment instance across configuration changes
                        // of its host activity.
                        _fragments[position].CachedFragment.RetainInstance = true;
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "AddFragment", "Refreshing NotifyDataSetChanged", "GameFragmentAdapter");
                    NotifyDataSetChanged();
                    if (_viewPager != null)
                    {
                        // The pager stays on currentIndex instead of jumping to the new page when
                        // all of these hold: the game area is already open, the cash filter's lvs
                        // flag or isAntiBumHunting is set, and isWaiting is true.
                        if ((GlobalApp.Current.isGameAreaOpenedAlready && (GlobalApp.Current.lobbyfilter.cashFilter.lvs || isAntiBumHunting)) && isWaiting)
                        {
                            _viewPager.SetCurrentItem(currentIndex, false);
                        }
                        else
                        {
                            _viewPager.SetCurrentItem(position, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "AddFragment");
                }
            }
        }

        public void RemoveFragment(string roomName)
        {
            try
            {
                // Only the first page with this name is removed.
                if (_fragments.Exists(a => a.RoomName == roomName))
                {
                    var index = _fragments.FindIndex(a => a.RoomName == roomName);
                    if (index >= 0)
                    {
                        _fragments.RemoveAt(index);
                        LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RemoveFragment", "Refreshing NotifyDataSetChanged", "GameFragmentAdapter");
                        NotifyDataSetChanged();
                        if (_fragments.Count > 0 && _viewPager != null)
                        {
                            // After removal the pager moves from index 0 to 1, and from any other
                            // index to index - 1. Example: removing B from A,B,C shows A at 0;
                            // removing A shows index 1 of B,C, which is C.
                            if (index == 0)
                            {
                                _viewPager.SetCurrentItem(index + 1, false);
                            }
                            else
                            {
                                _viewPager.SetCurrentItem(index - 1, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "RemoveFragment");
                // The pager is refreshed even after a failure, so it matches whatever the list now
                // holds.
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Lower-cases only the namespace. Example: namespace MonoPoker.Fragments and type
        /// GameFragment give "monopoker.fragments.GameFragment"; a type with no namespace gives
        /// just its name.
        /// </summary>
        protected virtual String FragmentJavaName(Type fragmentType)
        {
            var name = fragmentType.Namespace ?? "";
            if (name.Length > 0)
            {
                name = name.ToLowerInvariant() + ".";
            }
            return name + fragmentType.Name;
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            return (int)PositionNone;
        }

        public Android.Support.V4.App.Fragment GetFragment(string roomName)
        {
            GameFragment frag = null;
            try
            {
                // A null or empty name returns null without searching.
                if (!string.IsNullOrEmpty(roomName))
                {
                    if (_fragments.Exists(a => a.RoomName == roomName))
                    {
                        frag = _fragments.Find(a => a.RoomName == roomName).CachedFragment;
                    }
                    else
                    {
                        frag = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "GetFragment");
            }
            return frag;
        }

        /// <summary>
        /// Matches the id as a whole number within the room name, so id 1 does not match a room
        /// named with 12 or 21; the first such room wins.
        /// </summary>
        public Android.Support.V4.App.Fragment GetFragmentById(int roomId)
        {
            GameFragment frag = null;
            try
            {
                if (roomId > 0)
                {
                    // Example: roomId 7 gives (?<!\d)7(?!\d), which matches "Table 7" but not
                    // "Table 17". A roomId of zero or less returns null.
                    var idPattern = "(?<!\\d)" + roomId.ToString() + "(?!\\d)";
                    if (_fragments.Exists(a => Regex.IsMatch(a.RoomName, idPattern)))
                    {
                        frag = _fragments.Find(a => Regex.IsMatch(a.RoomName, idPattern)).CachedFragment;
                    }
                    else
                    {
                        frag = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "GetFragment RoomId");
            }
            return frag;
        }

        public int GetRoomIndex(string roomName)
        {
            if (_fragments != null)
            {
                // -1 when no room has this name.
                return _fragments.FindIndex(a => a.RoomName == roomName);
            }
            else
            {
                return -1;
            }
        }

        public Android.Support.V4.App.Fragment GetFragment(int position)
        {
            // Indexes the list directly, like GetItem, so an out-of-range position throws.
            if (_fragments != null)
                return _fragments[position].CachedFragment;
            else
                return null;
        }

        public List<GameFragment> GetActiveGameFragments()
        {
            List<GameFragment> listFragments = new List<GameFragment>();
            try
            {
                if (_fragments != null)
                {
                    foreach (ViewPagerItem item in _fragments)
                    {
                        // A fragment already collected is skipped, so each instance appears once,
                        // in page order.
                        if (!listFragments.Contains(item.CachedFragment))
                        {
                            listFragments.Add(item.CachedFragment);
                        }                        
                    }                   
                    
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "GetActiveGameFragments");
            }
            return listFragments;
        }

        public override IParcelable SaveState()
        {
            return null;
        }

        /// <summary>
        /// One page entry: the fragment type, the fragment created for it, and the room name every
        /// lookup uses.
        /// </summary>
        private class ViewPagerItem
        {
            public Type Type { get; set; }
            public GameFragment CachedFragment { get; set; }
            public string RoomName { get; set; }
        }
    }
}
