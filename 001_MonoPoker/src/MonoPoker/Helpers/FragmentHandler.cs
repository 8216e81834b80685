/*
 * Keeps one app-wide back stack of fragments in a static list. addFragment pushes a fragment
 * unless one with the same Java class is already there, removeFragment pops the newest (doing
 * nothing when empty), and getCurrentFragment reads it. All callers share the list, and it has no
 * locking.
 */
using Android.App;
using Java.Lang;
using System.Collections.Generic;

namespace MonoPoker.Helpers
{
    class FragmentHandler
    {
        static List<Fragment> listFragment = new List<Fragment>();

        public static void addFragment(Fragment f)
        {
            if (!existFragment(f))
            {
                listFragment.Add(f);
            }
        }

        private static bool existFragment(Fragment f)
        {
            var flag = false;
            foreach (Fragment fg in listFragment)
            {
                if (fg.Class == f.Class)
                {
                    flag = true;
                }
            }
            return flag;
        }

        public static void removeFragment()
        {
            if (listFragment.Count > 0)
            {
                listFragment.RemoveAt(listFragment.Count - 1);
            }
        }

        public static Fragment getCurrentFragment()
        {
            // Throws ArgumentOutOfRangeException when the stack is empty, so check sizeFragments
            // first.
            return listFragment[listFragment.Count - 1];
        }

        public static int sizeFragments()
        {
            return listFragment.Count;
        }

    }
}
